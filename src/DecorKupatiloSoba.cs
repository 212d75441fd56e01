using UnityEngine;

/// <summary>
/// The bathroom decoration room: tiling of each floor, tile, wall, carpet and curtain pattern.
/// </summary>
public class DecorKupatiloSoba : MonoBehaviour
{
    public static float[] TilingXPodovi = { 1f };
    public static float[] TilingXZidPlocice = { 1f };
    public static float[] TilingXZid = { 1f };
    public static float[] TilingXTepisi = { 1f };
    public static float[] TilingXZavese = { 1f };
    public static float[] OffsetXZavese = { 0f };

    public int PrebrojNotifKupatilo()
    {
        return 0;
    }
}
