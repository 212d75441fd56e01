/*
 * Localizes text meshes from an XML resource named after the saved jezik value, defaulting to
 * "Engleski". Each Tekstovi entry takes the text and uniform scale of one chosen child of the
 * first node. "Tajlandski" switches every entry to taiFont and taiMaterijal; any other language
 * restores the regular font and material.
 */
using UnityEngine;
using System.Xml;


public class XMLMini : MonoBehaviour
{
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	public TextMesh[] Tekstovi;
	/// <summary>
	/// Child indexes read in Tekstovi order, for example Tekstovi[4] reads child 7. Tekstovi needs
	/// at least as many entries as this array has, which is ten.
	/// </summary>
	private int[] brojkeZaTekstove = {0,1,2,3,7,26,27,28,29,34};
	private TextAsset aset;
	
	void Start()
	{
		PodesiJezik();
	}
	
	
	private void PodesiJezik()
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		
		float vel = 1;
		Vector3 SkaliranaVelicina = new Vector3(1,1,1);
		
		// Loads Lokalizacija/MiniIgrice/<jezik> from Resources as a TextAsset.
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
		XmlDocument xmldoc = new XmlDocument();
		// A null resolver keeps XmlDocument from fetching external DTDs or entities.
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(aset.ToString());
		// The loop indexes the children of this first node.
		XmlNode node = xmldoc.FirstChild;
		
		
		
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
			Tekstovi[i].text = node.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// The node's first attribute holds a uniform scale for that text, parsed in the
			// invariant culture.
			vel = float.Parse(node.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			// Example: an attribute of 0.8 scales that text to 0.8 on all three axes.
			SkaliranaVelicina.x = vel;
			SkaliranaVelicina.y = vel;
			SkaliranaVelicina.z = vel;
			Tekstovi[i].transform.localScale = SkaliranaVelicina;
		}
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
