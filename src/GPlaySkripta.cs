using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Google Play Games on the "GooglePlay" object: achievements, leaderboards and the cloud save.
/// </summary>
public class GPlaySkripta : MonoBehaviour
{
    /// <summary>
    /// Rooms save their state on disable only while this is set: while the main scene (1) is loaded.
    /// </summary>
    public static bool mozeDisable = false;

    /// <summary>
    /// Komunikacija's leaderboard numbers: 0 Smash, 1 Flappy, 2 Spikes, 3 Snakes, 4 WatchOut, 5 Jump, 6 Majmune.
    /// Achievements go by AchCounter's own numbers, which have no id list in the game.
    /// </summary>
    string[] tabele = { KljuceviNewDog.leaderboard_jelly_smash, KljuceviNewDog.leaderboard_flappy_puppy, KljuceviNewDog.leaderboard_puppy_vs_spikes,
        KljuceviNewDog.leaderboard_snake_game, KljuceviNewDog.leaderboard_puppy_vs_elly, KljuceviNewDog.leaderboard_jumping_puppy, KljuceviNewDog.leaderboard_banana_mania };

    void OnLevelWasLoaded(int level)
    {
        mozeDisable = level == 1;
    }

    public void PodesiProgress(int kolicina, int redBrojAch)
    {
        PlayGamesPlatform.Instance.IncrementAchievement("achievement_" + redBrojAch, kolicina, null);
    }

    public void OtkljucajAch(int red)
    {
        PlayGamesPlatform.Instance.ReportProgress("achievement_" + red, 100.0, null);
    }

    public void PublishScore(int tabela, int skor)
    {
        PlayGamesPlatform.Instance.ReportScore(skor, tabele[tabela], null);
    }

    public void LogujSeIzMiniGames(bool prikaziAchivmente)
    {
        PlayGamesPlatform.Instance.Authenticate(uspeo =>
        {
            if (uspeo && prikaziAchivmente)
            {
                PlayGamesPlatform.Instance.ShowAchievementsUI();
            }
        }, false);
    }

    public void PrikaziAchivmente()
    {
        LogujSeIzMiniGames(true);
    }

    /// <summary>
    /// Sent on each level up: the saved game names the level reached.
    /// </summary>
    public void AutoSave()
    {
        PlayGamesPlatform.Instance.SaveGame("AutoSave", "Level " + PlayerPrefs.GetInt("TrenutniLevel", 1), null);
    }
}
