/*
 * Localizes on-screen text from per-language XML assets under Resources/Lokalizacija/Interfejs.
 * Each child of the document's first node supplies a string, and its first attribute supplies a
 * scale factor. Promeni_Jezik applies these to every registered TextMesh and sets the font and
 * material for the language. It then refreshes the static notification strings. The chosen
 * language name is stored in the "jezik" player pref, with "Engleski" as the default. The lookup
 * helpers re-read that pref and reparse the XML on each call.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class Spisak_Tekstova : MonoBehaviour {
	[System.Serializable]
	public class Specijalni_Tekstovi{
		public Transform transform_teksta;
		public int[]redni_brojevi_u_xml_u;
		[HideInInspector]public float [] velicina_teksta_tj_skala;
		[HideInInspector]public Vector3[] osnovna_skala_;
		[HideInInspector]public Vector3[] osnovna_pozicija;
		public string opis_teksta=string.Empty;
	}
	/// <summary>
	/// One localized TextMesh. redni_broj_u_xml_u indexes the children of the XML's first node. The
	/// scale factor read from that child multiplies osnovna_skala_.
	/// </summary>
	[System.Serializable]
	public class Tekstovi{
		public Transform transform_teksta;
		public int redni_broj_u_xml_u;
		public string opis_teksta=string.Empty;
		[HideInInspector]public float velicina_teksta_tj_skala=1;
		[HideInInspector]public Vector3 osnovna_skala_=new Vector3(1,1,1);
		[HideInInspector]public Vector3 osnovna_pozicija=new Vector3(0,0,0);
	}
	public Tekstovi[] tekstovi;
	[Header("OstaleStvari")]
	public Specijalni_Tekstovi[] specijalni_tekstovi;
	
	int brojac=0;
	/// <summary>
	/// Base scales are captured only on the first language change, so later changes scale from the
	/// original size instead of compounding.
	/// </summary>
	bool setovane_osnovne_pozicije_i_skale;
	
	/// <summary>
	/// Thai assets are used for "Tajlandski", the Ruski pair for "Ruski" or "Grcki", and the
	/// Normalan pair for every other language.
	/// </summary>
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;

	public Font Ruski;
	public Material RuskiMat;

	/// <summary>
	/// Its trenutnaVelicina offsets the size lookups, which start at XML entry 150.
	/// </summary>
	public PozicijePandePoSobama pozicije;

	/// <summary>
	/// These receive only a font and material, never text, and only in scene build index 1.
	/// </summary>
	public TextMesh[] textovi_koji_se_citaju_iz_statickih_stringova;
	public TextMesh[] dodati_tekstovi_nelokalizovani;

	/// <summary>
	/// Order matters: Promeni_Jezik_Po_Indeksu maps an index straight into this array, so
	/// reordering it changes which language an index selects. It is not in the same order as
	/// ImenaJezika.
	/// </summary>
	string[] jezici = new string[]{ "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski","Norveski", "Farsi"};
    /// <summary>
    /// The values shown here last only until the first Promeni_Jezik, which overwrites them with
    /// XML entries 15–19.
    /// </summary>
    public static string[] niz_tekstova_za_notifikacije = new string[] { "15", "16", "17", "18", "19" };

    /// <summary>
    /// This holds 19 names against jezici's 21, so an index valid for jezici is not necessarily
    /// valid here.
    /// </summary>
    public static string[] ImenaJezika = new string[] { "ENGLISH", "FRANÇAIS", "ESPAÑOL", "PУССКИЙ", "PORTUGUÊS", "DEUTSCH", "ITALIANO", "العربية", "INDONESIA", "MELAYU", "ภาษาไทย", "TÜRK", "POLSKI", "NEDERLANDS", "DANSKE", "VIỆT", "SRPSKI", "HRVATSKI", "FARSI" };
    void Start(){
		OsveziJezik ();
	}
	public void OsveziJezik(){
		Promeni_Jezik (PlayerPrefs.GetString ("jezik", "Engleski"));
	}
	void Update(){
		return;
	}
	/// <summary>
	/// The lookup happens before saving, so an index outside 0–20 throws before anything is stored.
	/// </summary>
	public void Promeni_Jezik_Po_Indeksu(int indeks){
		PlayerPrefs.SetString ("jezik", jezici[indeks]);
		Promeni_Jezik (jezici[indeks]);
	}
	/// <summary>
	/// This acts only once per install, because the "jezik_eclipse" flag is set before the search.
	/// An unknown name falls back to index 0 ("Engleski"). Example: "Kineski" matches index 18.
	/// </summary>
	public void PromeniJezikECL(string ime_jezika){
		if (!PlayerPrefs.HasKey ("jezik_eclipse")){
			bool promenio=false;
			PlayerPrefs.SetInt ("jezik_eclipse", 1); 
			for(int i=0;i<jezici.Length;i++){
				if (jezici[i]==ime_jezika){
					Promeni_Jezik_Po_Indeksu (i);
					promenio=true;
					break;
				}
			}

			if (!promenio){
				Promeni_Jezik_Po_Indeksu (0);
			}
		}
	}

	/// <summary>
	/// Example: trenutnaVelicina 2 returns the text of child 152.
	/// </summary>
	public string VratiVelicinu(){
		int indeks = pozicije.trenutnaVelicina;
		TextAsset xmlText;
		string Jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		xmlText = (TextAsset)Resources.Load ("Lokalizacija/Interfejs/" + Jezik);
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.LoadXml (xmlText.ToString ());
		XmlNode enumerator = xmlDoc.FirstChild;
		return enumerator.ChildNodes [150+indeks].InnerText;
	}

	/// <summary>
	/// Returns the entry one before VratiVelicinu's. With trenutnaVelicina 0 it reads child 149.
	/// </summary>
	public string VratiPrethodnuVelicinu(){
		int indeks = pozicije.trenutnaVelicina;
		TextAsset xmlText;
		string Jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		xmlText = (TextAsset)Resources.Load ("Lokalizacija/Interfejs/" + Jezik);
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.LoadXml (xmlText.ToString ());
		XmlNode enumerator = xmlDoc.FirstChild;
		return enumerator.ChildNodes [150+indeks-1].InnerText;
	}

	/// <summary>
	/// Returns the raw child text, without the Arabic shaping that Promeni_Jezik applies.
	/// </summary>
	public string VratiMiTekst2(int index){
		TextAsset xmlText;
		string Jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		xmlText = (TextAsset)Resources.Load ("Lokalizacija/Interfejs/" + Jezik);
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.LoadXml (xmlText.ToString ());
		XmlNode enumerator = xmlDoc.FirstChild;
		return enumerator.ChildNodes [index].InnerText;
	}
	
	/// <summary>
	/// ime_jezika must name an asset under Resources/Lokalizacija/Interfejs.
	/// </summary>
	public void Promeni_Jezik(string ime_jezika){

		Debug.Log ("Jezik je : " + ime_jezika);


		TextAsset xmlText = (TextAsset)Resources.Load ("Lokalizacija/Interfejs/" + ime_jezika);
		XmlDocument xmlDoc = new XmlDocument ();
		xmlDoc.LoadXml (xmlText.ToString ());

		XmlNode enumerator = xmlDoc.FirstChild;
		
		string [] niz = new string [xmlDoc.FirstChild.ChildNodes.Count];
		float [] nizVelicina=new float [xmlDoc.FirstChild.ChildNodes.Count];
       

		for(int i=0;i<tekstovi.Length;i++){
			if (tekstovi[i].transform_teksta!=null){
				tekstovi[i].osnovna_pozicija=tekstovi[i].transform_teksta.localPosition;
			}
		}
		// Capturing the scale again would compound: a base of 1 with factor 0.8 becomes 0.8, and a
		// second pass would give 0.64.
		if (setovane_osnovne_pozicije_i_skale==false){
			for (int i=0;i<tekstovi.Length;i++)
			{
				
				if (tekstovi[i].transform_teksta!=null){
					tekstovi[i].osnovna_skala_=tekstovi[i].transform_teksta.localScale;
				}
			}
			setovane_osnovne_pozicije_i_skale=true;
		}
		// Every child needs a first attribute that parses as a float in invariant culture, for
		// example "0.85".
		for(int i=0;i<niz.Length;i++){
			niz[i]=enumerator.ChildNodes[i].InnerText;
			nizVelicina[i]=float.Parse(enumerator.ChildNodes[i].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		for(int i=0;i<tekstovi.Length;i++){
			if (tekstovi[i].transform_teksta!=null){
				if (ime_jezika=="Tajlandski"){
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().font=thaiFont;
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material=ThaiMat;
				}else if (ime_jezika=="Ruski"||ime_jezika=="Grcki"){
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().font=Ruski;
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material=RuskiMat;
				}
				else {
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().font=Normalan;
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().GetComponent<Renderer>().material=NormalanMat;
				}
				// redni_broj_u_xml_u must be below the child count of the XML's first node.
				tekstovi[i].transform_teksta.GetComponent<TextMesh>().text=niz[tekstovi[i].redni_broj_u_xml_u];
				tekstovi[i].velicina_teksta_tj_skala=nizVelicina[tekstovi[i].redni_broj_u_xml_u];
				tekstovi[i].transform_teksta.localScale=new Vector3(tekstovi[i].osnovna_skala_.x*tekstovi[i].velicina_teksta_tj_skala,tekstovi[i].osnovna_skala_.y*tekstovi[i].velicina_teksta_tj_skala,tekstovi[i].osnovna_skala_.z*tekstovi[i].velicina_teksta_tj_skala);
				// Arabic shaping is applied to the text just assigned, after the font and scale
				// have been set.
				if(ime_jezika=="Arapski"){
					tekstovi[i].transform_teksta.GetComponent<TextMesh>().text=ArabicFixer.Fix(tekstovi[i].transform_teksta.GetComponent<TextMesh>().text);
				}
			}
		}
		if (Application.loadedLevel==1){
			if (ime_jezika=="Tajlandski"){
				for (int i=0;i<textovi_koji_se_citaju_iz_statickih_stringova.Length;i++){
                    textovi_koji_se_citaju_iz_statickih_stringova[i].font = thaiFont;
					textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material=ThaiMat;
				}
			}else if (ime_jezika=="Ruski"||ime_jezika=="Grcki"){
				for (int i=0;i<textovi_koji_se_citaju_iz_statickih_stringova.Length;i++){
                    textovi_koji_se_citaju_iz_statickih_stringova[i].font = Ruski;
					textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material=RuskiMat;
				}
			}
			else {
				for (int i=0;i<textovi_koji_se_citaju_iz_statickih_stringova.Length;i++){
                    textovi_koji_se_citaju_iz_statickih_stringova[i]. font = Normalan;
					textovi_koji_se_citaju_iz_statickih_stringova[i].GetComponent<Renderer>().material=NormalanMat;
				}
			}
		}
        // Copies entries 15–19 into the five static slots, so every language file needs at least
        // 20 entries.
        int[] brojevi = new int[] { 15, 16, 17, 18, 19 };
        for (int i = 0; i < brojevi.Length; i++)
        {
            niz_tekstova_za_notifikacije[i] = niz[brojevi[i]];
        }
    }
}
