using UnityEngine;

/// <summary>
/// The bedroom decoration room: tiling of each wall, bedding, floor and carpet pattern.
/// </summary>
public class DecorSpavacaSoba : MonoBehaviour
{
    public static float[] TilingXZid = { 1f };
    public static float[] OffsetPoXZid = { 0f };
    public static float[] TilingXPosteljine = { 1f };
    public static float[] TilingXPod = { 1f };
    public static float[] TilingXTepih = { 1f };

    public int PrebrojNotifSpavaca()
    {
        return 0;
    }
}
