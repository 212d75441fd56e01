using UnityEngine;
using System.IO;

/// <summary>
/// Paints the makeup onto the face textures where the dragged brush touches the face.
/// </summary>
public class TexturePainter : MonoBehaviour
{
    public static bool farbanjeAktivno = false;
    public static bool tribalAktivno = false;
    public static bool puderAktivan = false;

    public Collider lice;
    public GameObject Loader;
    public int velicinaCetke = 64;
    public Painter_BrushMode mod;
    Transform cetka;
    Color boja;
    Komunikacija komunikacija;

    void Start()
    {
        komunikacija = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
    }

    /// <summary>
    /// The brush's colour comes from its renderer.
    /// </summary>
    public void UzetaCetka(string imeCetke)
    {
        cetka = GameObject.Find(imeCetke).transform;
        boja = cetka.GetComponentInChildren<Renderer>().material.color;
    }

    void Update()
    {
        RaycastHit hit;
        // Tribal brushes stamp their colour as a decal, the others blend it in.
        mod = tribalAktivno ? Painter_BrushMode.DECAL : Painter_BrushMode.PAINT;
        // The taken brush's ray goes forward onto the face (tooth brushing leaves farbanjeAktivno set, with no brush
        // taken here). Powder goes into the glitter texture.
        if ((farbanjeAktivno || tribalAktivno || puderAktivan) && cetka != null && Physics.Raycast(cetka.position, Vector3.forward, out hit, Mathf.Infinity, 1) && hit.collider == lice)
        {
            Farbaj(puderAktivan ? komunikacija.novaTeksturaGlitter : komunikacija.novaTekstura, hit.point);
        }
    }

    /// <summary>
    /// The hit point's place across the face box gives the pixel; a disc of velicinaCetke pixels is
    /// painted around it.
    /// </summary>
    void Farbaj(Texture2D tekstura, Vector3 tacka)
    {
        Vector3 velicina = Vector3.Scale(lice.transform.lossyScale, ((BoxCollider)lice).size);
        Vector3 dole = lice.transform.position + Vector3.Scale(lice.transform.lossyScale, ((BoxCollider)lice).center) - velicina / 2f;
        int px = (int)((tacka.x - dole.x) / velicina.x * tekstura.width);
        int py = (int)((tacka.y - dole.y) / velicina.y * tekstura.height);
        float jacina = mod == Painter_BrushMode.DECAL ? 1f : 0.3f;
        for (int y = -velicinaCetke; y <= velicinaCetke; y++)
        {
            for (int x = -velicinaCetke; x <= velicinaCetke; x++)
            {
                if (x * x + y * y <= velicinaCetke * velicinaCetke)
                {
                    tekstura.SetPixel(px + x, py + y, Color.Lerp(tekstura.GetPixel(px + x, py + y), boja, jacina));
                }
            }
        }
        tekstura.Apply();
    }

    /// <summary>
    /// Saves both face textures where Komunikacija loads them on the next start, then goes back to
    /// the main scene.
    /// </summary>
    public void SacuvajNaKraju()
    {
        File.WriteAllBytes(Application.persistentDataPath + "/Slike/tempPhoto.png", komunikacija.novaTekstura.EncodeToPNG());
        File.WriteAllBytes(Application.persistentDataPath + "/Slike/tempPhotoGlitter.png", komunikacija.novaTeksturaGlitter.EncodeToPNG());
        Loader.SetActive(true);
    }
}
