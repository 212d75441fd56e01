/*
 * On Start, activates the tipoviKontrola entry saved under tipKontrola, defaulting to 0, and
 * leaves the other entries as they are.
 */
using UnityEngine;

public class Upravljanjekontrola : MonoBehaviour {
	
	//0 Kontroler, 1 Strele, 2 Joystick
	public GameObject[] tipoviKontrola;
	
	void Start () {
		
		int a = PlayerPrefs.GetInt ("tipKontrola",0);
		tipoviKontrola[a].SetActive(true);
		
		
	}
}
