/*
 * Fills a fixed set of TextMesh labels with strings from a per-language XML resource each time the
 * component is enabled, with the language taken from the "jezik" player preference. PromeniJezik
 * loads that file and gives every label either the Thai or the regular font and material. It then
 * copies each label's text and uniform scale from one indexed child node.
 */
using UnityEngine;

using System.Xml;

public class IksOksXML : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;

    public Font taiFont;
    public Material taiMaterijal;

    /// <summary>
    /// Must hold at least as many labels as brojkeZaTekstove has entries, because Tekstovi[i] is
    /// paired with child node brojkeZaTekstove[i].
    /// </summary>
    public TextMesh[] Tekstovi;

    /// <summary>
    /// Child-node indices, one per label. 22 and 24 each appear twice, so labels 4 and 5 show the
    /// same entry, and so do labels 6 and 7.
    /// </summary>
    private int[] brojkeZaTekstove = { 19,20,21,23,22,22,24,24,25 };

    private TextAsset aset;

    void OnEnable()
    {
        PromeniJezik();
    }

    private void PromeniJezik()
    {
        // Falls back to "Engleski" when no language has been saved. The value also names the
        // resource file that is loaded.
        string izabraniJezik = PlayerPrefs.GetString("jezik", "Engleski");
        float velicina = 1f;
        Vector3 velicinaZaPromenu = new Vector3(1f, 1f, 1f);

        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + izabraniJezik);

        XmlDocument dokumentAsset = new XmlDocument();

        dokumentAsset.LoadXml(aset.ToString());

        // The child nodes of this first node are what the indices pick from.
        XmlNode nodovi = dokumentAsset.FirstChild;

        if(izabraniJezik == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if(izabraniJezik != "Tajlandski")
        {
            VartiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

            Tekstovi[i].text = nodovi.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // The label's first attribute holds its uniform scale, parsed with the invariant
            // culture, so "1.5" gives a scale of (1.5, 1.5, 1.5) on every device locale.
            velicina = float.Parse(nodovi.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            velicinaZaPromenu.x = velicina;
            velicinaZaPromenu.y = velicina;
            velicinaZaPromenu.z = velicina;
            Tekstovi[i].transform.localScale = velicinaZaPromenu;
        }

        if(izabraniJezik == "Arapski")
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
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }

    private void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {

        }
    }
}
