/*
 * Cycles the saved UI language from the keyboard. J steps forward and K steps back through
 * ImenaLok, wrapping at both ends; each step writes the name to the PlayerPrefs key "jezik" and
 * asks Spisak_Tekstova to refresh.
 */
using UnityEngine;

public class PromenaJezika : MonoBehaviour {
	
	public Spisak_Tekstova spisak;
	
	private string[] ImenaLok={"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski"
		,"Danski","Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Farsi"};
	
	/// <summary>
	/// Starts at 0 on every load and is not read back from the saved preference, so the first J
	/// press always selects index 1, "Francuski".
	/// </summary>
	private int brojkaJezika;

		
	void Start () {
		
	}
	

	void Update () {
		if(Input.GetKeyUp(KeyCode.J)){
			Promeni();
		}
		if(Input.GetKeyUp(KeyCode.K)){
			PromeniNazad();
		}
	}
	
	
	void Promeni(){
		
		brojkaJezika++;
		// With 21 names, index 20 plus one gives 21, which wraps to 0.
		if(brojkaJezika==ImenaLok.Length){
			brojkaJezika=0;
		}

		PlayerPrefs.SetString("jezik",ImenaLok[brojkaJezika]);
		spisak.OsveziJezik();
		Debug.Log ("menja jezik na: "+ImenaLok[brojkaJezika]);
	}
	
	void PromeniNazad(){

		brojkaJezika--;
		// Index 0 minus one gives -1, which wraps to 20, the last name.
		if(brojkaJezika<0){
			brojkaJezika=ImenaLok.Length-1;
		}
		
		PlayerPrefs.SetString("jezik",ImenaLok[brojkaJezika]);
		spisak.OsveziJezik();
		Debug.Log ("menja jezik na: "+ImenaLok[brojkaJezika]);
	}
	
}
