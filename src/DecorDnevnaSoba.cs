using UnityEngine;

/// <summary>
/// The living-room decoration room: tiling of each carpet and floor pattern.
/// </summary>
public class DecorDnevnaSoba : MonoBehaviour
{
    public static float[] TilingXTepisi = { 1f };
    public static float[] TilingYTepisi = { 1f };
    public static float[] TilingXPodovi = { 1f };
    public static float[] TilingYPodovi = { 1f };

    public int PrebrojNotifDnevna()
    {
        return 0;
    }
}
