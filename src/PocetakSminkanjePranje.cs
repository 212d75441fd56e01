using UnityEngine;

/// <summary>
/// Set before the makeup scene is loaded from the bathroom.
/// </summary>
public class PocetakSminkanjePranje : MonoBehaviour
{
    public static bool sminkanjeAktivno = false;
}
