using UnityEngine;

/// <summary>
/// Paints the makeup onto the face textures where the dragged brush touches the face.
/// </summary>
public class TexturePainter : MonoBehaviour
{
    public static bool farbanjeAktivno = false;
    public static bool tribalAktivno = false;
    public static bool puderAktivan = false;

    public void UzetaCetka(string imeCetke)
    {
    }

    public void SacuvajNaKraju()
    {
    }
}
