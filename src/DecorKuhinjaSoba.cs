using UnityEngine;

/// <summary>
/// The kitchen decoration room: tiling of each tablecloth and wall pattern.
/// </summary>
public class DecorKuhinjaSoba : MonoBehaviour
{
    public static float[] TilingXSto = { 1f };
    public static float[] TilingYSto = { 1f };
    public static float[] TilingXZid = { 1f };
    public static float[] TilingYZid = { 1f };

    public int PrebrojNotifKuhinja()
    {
        return 0;
    }
}
