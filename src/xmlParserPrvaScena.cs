/*
 * Localizes six TextMesh labels at start. PromeniJezik loads the interface XML for the saved
 * language, switches to the Thai font when needed, fills each label from a fixed child index and
 * scales it from that node's first attribute, then reshapes Arabic text. StampajTekst only logs
 * every string of the mini-game file.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParserPrvaScena : MonoBehaviour
{
    TextAsset aset;
    /// <summary>
    /// These are the child indexes read for Tekstovi 0 to 5; 136 appears twice, so the last two
    /// labels get the same string, and Tekstovi needs at least six entries.
    /// </summary>
    int[] brojkeZaTekstove = new int[]{116,117,52,118,136,136};
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
    public TextMesh[] Tekstovi;
    // Use this for initialization
    void Start()
    {
        PromeniJezik();
    }

    void StampajTekst()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        float dimenzijaTeksta = 1.0f;
        Vector3 vv = new Vector3(1, 1, 1);
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString()); // load the file.
        XmlNode konacniASET = doc.FirstChild;

        string pomt = string.Empty;
        for (int i = 0; i < konacniASET.ChildNodes.Count; i++)
        {
            pomt += konacniASET.ChildNodes[i].InnerText + "\n";
        }
        Debug.Log(pomt);
    }

    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        float dimenzijaTeksta = 1.0f;
        Vector3 vv = new Vector3(1, 1, 1);
        aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(aset.ToString()); // load the file.
        XmlNode konacniASET = doc.FirstChild;
        if (jezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (jezik != "Tajlandski")
        {
            VartiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = konacniASET.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // The first attribute is parsed with invariant culture, so a '.' decimal point works
            // on any device locale; e.g. "0.8" gives a localScale of (0.8, 0.8, 0.8).
            dimenzijaTeksta = float.Parse(konacniASET.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            vv.x = dimenzijaTeksta;
            vv.y = dimenzijaTeksta;
            vv.z = dimenzijaTeksta;
            Tekstovi[i].transform.localScale = vv;




        }

       

        // The Arabic fix must run after all texts are set, because it rewrites each label's text
        // in place.
        if (jezik == "Arapski")
        {
            SrediArapskiObicni();
        }
    }

    private void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }

    private void VartiObicanFont()
    {
    }

    private void SrediArapskiObicni()
    {

        for (int ixx = 0; ixx < brojkeZaTekstove.Length; ixx++)
        {


            Tekstovi[ixx].text = ArabicFixer.Fix(Tekstovi[ixx].text);
        }
       
    }
}
