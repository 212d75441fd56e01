/*
 * Localizes the subscribe screen. On each enable it loads the XML text named after the saved
 * "jezik" language from Resources, switches the font between the Thai and regular one, copies
 * selected child nodes of the root into the TextMesh list and two input placeholders, and reshapes
 * Arabic text. Update returns to settings on the x button or Escape.
 */
using UnityEngine;
using System.Xml;
using UnityEngine.UI;
using ArabicSupport;

public class xmlParserSubscribe : MonoBehaviour {
	
	
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	
	
	public TextMesh[] Tekstovi;
	
	private TextAsset aset;
	
	
	public InputField nameTXT;
	public InputField emailTXT;
	
	
	
	/// <summary>
	/// Each entry is the root child index for the TextMesh at the same position, so Tekstovi needs
	/// at least 11 elements; 11 and 10 each appear twice, so two texts share a node.
	/// </summary>
	private int[] brojkeZaTekstove={9,11,11,4,12,14,6,5,15,10,10};
	
	private string[] ImenaLok={"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski"
		,"Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Farsi"};
	
	
	int brojPom;
	
	public Camera HudCamera;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	string pritisnut = string.Empty;
	
	// The x and Back return to the settings screen.
	void Update () {
		if (SettingsEkran.Klik(HudCamera, ref pritisnut) == "xDugmeSubscribe" || Input.GetKeyUp(KeyCode.Escape)) {
			kontrolaProtoka.UpaliSettings();
		}
	}
	
	void OnEnable () {
		
		PromeniJezikSubscribe();
		
	}
	
	public void PromeniJezikSubscribe(){
		string izdvojeniJezik=PlayerPrefs.GetString("jezik","Engleski");
		Debug.Log("*************************** Jezik je *************************** " +izdvojeniJezik);	
		
		
		float brojZaResize=1;
		Vector3 vektorSkala=new Vector3(1,1,1);
		
		
		// Needs a file named exactly as the stored language under
		// Resources/Lokalizacija/Subscription, with "Engleski" when nothing is saved.
		aset=(TextAsset) Resources.Load("Lokalizacija/Subscription/"+izdvojeniJezik);
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString()); 
		
		// Texts are read from this node's children by position, so each language file must keep
		// the same node order.
		XmlNode ikoNode=xmlDoc.FirstChild;
		
		
		if(izdvojeniJezik=="Tajlandski"){
			PromeniFontZaTai();
		}else if(izdvojeniJezik!="Tajlandski"){
			VartiObicanFont();
		}
		
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			Tekstovi[i].text=ikoNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
			if(i!=0){
				// Entry 0 keeps its scale; every other text takes the float in its node's first
				// attribute, parsed with invariant culture so "1.25" reads the same in any locale,
				// times 0.8, so 1.25 gives a scale of 1.0.
				brojZaResize=float.Parse(ikoNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				vektorSkala.x=brojZaResize;
				vektorSkala.y=brojZaResize;
				vektorSkala.z=brojZaResize;
				Tekstovi[i].transform.localScale=vektorSkala *.8f;
			}
			
		}
		
		// The placeholders read nodes 1 and 2 directly, outside brojkeZaTekstove, and keep their
		// own font.
		nameTXT.placeholder.GetComponent<Text>().text=ikoNode.ChildNodes[1].InnerText;
		emailTXT.placeholder.GetComponent<Text>().text=ikoNode.ChildNodes[2].InnerText;

		
		
		// Reshaping runs after every text is set and changes only the TextMesh list, not the
		// placeholders.
		if(izdvojeniJezik=="Arapski"){
			SrediArapskiObicni();
		}
	}
	
	
	void PromeniFontZaTai(){
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			Tekstovi[i].font=taiFont;
			Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;
		}
	}
	
	void VartiObicanFont(){
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			Tekstovi[i].font=ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material=ObicanFontMaterijal;
		}
	}
	
	
	void SrediArapskiObicni(){
		for(int i=0;i<brojkeZaTekstove.Length;i++){
			Tekstovi[i].text=ArabicFixer.Fix(Tekstovi[i].text);
		}
	}

}
