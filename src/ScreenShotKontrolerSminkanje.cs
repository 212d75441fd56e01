using UnityEngine;

/// <summary>
/// The makeup scene's photo button.
/// </summary>
public class ScreenShotKontrolerSminkanje : MonoBehaviour
{
    public static float odnosShareSlika = 0;

    public void Slikaj()
    {
    }
}
