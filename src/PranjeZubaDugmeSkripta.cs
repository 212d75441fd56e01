using UnityEngine;

/// <summary>
/// The tooth-brush button: blinks while the teeth need brushing.
/// </summary>
public class PranjeZubaDugmeSkripta : MonoBehaviour
{
    public void Blinkaj()
    {
    }

    public void PrestaniDaBlinkas()
    {
    }
}
