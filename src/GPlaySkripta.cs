using UnityEngine;

/// <summary>
/// Google Play Games on the "GooglePlay" object: achievements, leaderboards and the cloud save.
/// </summary>
public class GPlaySkripta : MonoBehaviour
{
    /// <summary>
    /// Rooms save their state on disable only while this is set: while the main scene (1) is loaded.
    /// </summary>
    public static bool mozeDisable = false;

    void OnLevelWasLoaded(int level)
    {
        mozeDisable = level == 1;
    }

    public void PodesiProgress(int kolicina, int redBrojAch)
    {
    }

    public void OtkljucajAch(int red)
    {
    }

    public void PublishScore(int tabela, int skor)
    {
    }
}
