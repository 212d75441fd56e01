/*
 * Fills TextMesh labels with localized strings from an XML resource named after the saved
 * language, and switches font and material for Tajlandski. Start runs PromeniJezik once, and it
 * can be called again after the saved language changes.
 */
using UnityEngine;
using System.Xml;

public class xmlSnake : MonoBehaviour
{
	public Font ObicanFont, taiFont;

	public Material ObicanFontMaterijal, taiMaterijal;
    public TextMesh[] Tekstovi;
    TextAsset aset;
    /// <summary>
    /// Maps each Tekstovi slot to a child index of the XML's first node, e.g. Tekstovi[5] gets
    /// child 1. Tekstovi needs at least ten entries, and the font loops change only those ten.
    /// </summary>
    private int[] brojkeZaTekstove = new int[] { 26, 27, 28, 29, 30, 1, 2, 3, 0, 8 };


	void Start()
	{
        PromeniJezik();
    }

    public void PromeniJezik()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        aset = Resources.Load<TextAsset>("Lokalizacija/MiniIgrice/" + jezik) as TextAsset;


        var document = new XmlDocument();
        // A null resolver stops external entities and DTDs from being fetched while parsing.
        document.XmlResolver = null;
        document.LoadXml(aset.ToString());
        var node = document.FirstChild;
        if(jezik=="Tajlandski")
        {
            PromeniFontZaTai();
        }
        else
        {
            VartiObicanFont();
        }
        for(int i=0;i<brojkeZaTekstove.Length;i++)
        {
            Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText;
        }

        // Language fixups run after the text is set; Arapski also falls into the else branch
        // below, so it gets SrediOstalo as well.
        if (jezik == "Arapski")
        {
            SrediArapskiObicni();
        }
        if (jezik == "Ruski")
        {
            SrediRuski();
        }
        else
        {
            SrediOstalo();
        }


    }
    private void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font =taiFont;
            Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;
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
    private void SrediRuski()
    {
        

    }
    private void SrediOstalo()
    {
       

    }
}
