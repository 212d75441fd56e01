using UnityEngine;

/// <summary>
/// The tooth-brush button: blinks while the teeth need brushing, through the button animator's
/// "treperiDugme" flag, as the buy buttons do.
/// </summary>
public class PranjeZubaDugmeSkripta : MonoBehaviour
{
    public void Blinkaj()
    {
        GetComponent<Animator>().SetBool("treperiDugme", true);
    }

    public void PrestaniDaBlinkas()
    {
        GetComponent<Animator>().SetBool("treperiDugme", false);
    }
}
