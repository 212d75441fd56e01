using UnityEngine;

/// <summary>
/// Scrolls the makeup brush set: every brush moves one slot, and the last slot wraps to the first.
/// </summary>
public class PodesiCetke : MonoBehaviour
{
    public CetkaSenka[] cetke;

    public void PomeriSveDesno()
    {
        for (int i = 0; i < cetke.Length; i++)
        {
            cetke[i].PromeniStanje((cetke[i].stanjeCetke + 1) % cetke.Length);
        }
    }

    public void PomeriSveLevo()
    {
        for (int i = 0; i < cetke.Length; i++)
        {
            cetke[i].PromeniStanje((cetke[i].stanjeCetke + cetke.Length - 1) % cetke.Length);
        }
    }
}
