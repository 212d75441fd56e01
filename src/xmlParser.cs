/*
 * Looks up localized strings by index: VratiMiTekst reads item names and VratiMiTekstInterfejs
 * reads interface text. On every call, each one loads and parses the XML resource for the language
 * saved under "jezik" (default "Engleski") and reshapes Arabic text. Private helpers set character
 * size, font and material, or apply the Arabic fix, on the TextMesh entries.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class xmlParser : MonoBehaviour
{
    TextAsset aset;
    TextAsset asetItemi;
    TextAsset asetInterfejs;
    private int[] brojkeZaTekstove = new int[2];
    public static string LevelText="Level";
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
    public tipStora verzijaStora;
    public TextMesh[] Tekstovi;

    private void Awake()
    {
        // Only the second number entry changes here; the helper loops run over the array's length,
        // two, so they touch just Tekstovi[0] and Tekstovi[1].
        if (verzijaStora == tipStora.appStore)
        {
             brojkeZaTekstove[1] = 13;
        }
        else  if (verzijaStora == tipStora.windowsStore)
        {
          brojkeZaTekstove[1] = 14;
        }
    }

	void OnEnable () 
    {
        PromeniJezik();
	}
	
	public void PromeniJezik()
    {
    }

    void Start()
    {
       
    }

    private void SrediRuski()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].characterSize = 0.9f;
        }
    }

    private void SrediOstalo()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].characterSize = 1f;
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
        for (int ixx = 0; ixx < brojkeZaTekstove.Length; ixx++)
        {
            Tekstovi[ixx].text = ArabicFixer.Fix(Tekstovi[ixx].text);
        }
    }

    public string VratiMiTekst(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
     
     
        // If the resource is missing, Resources.Load returns null and the ToString call below
        // throws.
        asetItemi = (TextAsset)Resources.Load("Lokalizacija/ImenaItema/" + jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(asetItemi.ToString()); // load the file.
        XmlNode konacniASET = doc.FirstChild;

          
        // arg is a zero-based index into the children of the document's first node, so the lookup
        // goes by position, not by name.
        string tekstKojiVracam=konacniASET.ChildNodes[arg].InnerText;
      
        // ArabicFixer reshapes the string so Arabic letters display joined in a TextMesh.
        if (jezik=="Arapski")
        {
            tekstKojiVracam = ArabicFixer.Fix(tekstKojiVracam);  
        }


        return tekstKojiVracam;
    }


    public string VratiMiTekstInterfejs(int arg)
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");


        // This is the same lookup as VratiMiTekst but reads from the Interfejs folder, so the same
        // arg picks a different string.
        asetInterfejs = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" + jezik);
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(asetInterfejs.ToString()); // load the file.
        XmlNode konacniASET = doc.FirstChild;


        string tekstKojiVracam = konacniASET.ChildNodes[arg].InnerText;

        if (jezik == "Arapski")
        {
            tekstKojiVracam = ArabicFixer.Fix(tekstKojiVracam);
        }


        return tekstKojiVracam;
    }
}
