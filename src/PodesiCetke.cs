using UnityEngine;

/// <summary>
/// Scrolls the makeup brush set.
/// </summary>
public class PodesiCetke : MonoBehaviour
{
    public void PomeriSveDesno()
    {
    }

    public void PomeriSveLevo()
    {
    }
}
