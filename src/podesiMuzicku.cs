/*
 * On each enable, hides every ikoniceMiniGamesDugme entry, then shows only the one indexed by the
 * saved SelektovanaMuzickaKonzolaDnevna value, which defaults to 0.
 */
using UnityEngine;

public class podesiMuzicku : MonoBehaviour {

	public GameObject[] ikoniceMiniGamesDugme;
	void OnEnable () 
	{
		PodesiIkoniceZaMiniGamesDugme();
	}
	
	public void PodesiIkoniceZaMiniGamesDugme() 
	{
		int gid = PlayerPrefs.GetInt("SelektovanaMuzickaKonzolaDnevna",0);
		for(int i=0;i<ikoniceMiniGamesDugme.Length;i++)
		{
			ikoniceMiniGamesDugme[i].SetActive(false);
		}
		ikoniceMiniGamesDugme[gid].SetActive(true);
	}

}
