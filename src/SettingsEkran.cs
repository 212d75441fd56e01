using UnityEngine;

/// <summary>
/// The settings screen (ekran.Settings).
/// </summary>
public class SettingsEkran : MonoBehaviour
{
    public static bool muzika = true;
}
