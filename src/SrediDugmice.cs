/*
 * Lays out the active bottom share buttons in an evenly spaced row. OnEnable shows or hides
 * DugmiciDole[1] to [4] by PlayerPrefs keys and counts the shown ones, plus two more.
 * DodajDugmiceUNiz gathers the active entries, and PodesiDugmice spaces them across the screen
 * width, or across a centered band one screen height wide in landscape.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {

	private int brojDugmica = 0;
	private Transform[] nizDugmica;
	public Transform[] DugmiciDole;
	public Camera HudCamera;
	
	private void PodesiDugmice()
	{
		float x1,x2;
		if (Screen.width > Screen.height)
		{
			x1 = HudCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2)-(Screen.height / 2),0,0)).x;
			x2 = HudCamera.ScreenToWorldPoint(new Vector3((Screen.width / 2)+(Screen.height / 2),0,0)).x;
		}
		else{
			x1 = HudCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
			x2 = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
		}
		// Each button gets an equal slot and sits at its center. A span of 6 units with 4 buttons
		// gives 1.5-unit slots centered at x1+0.75, 2.25, 3.75 and 5.25.
		float razMeduDugmicima = (x2 - x1)/nizDugmica.Length;
		for (int i = 0; i < nizDugmica.Length; i++)
		{
			nizDugmica[i].position = new Vector3(x1+(razMeduDugmicima/2)+(i*razMeduDugmicima), nizDugmica[i].position.y, nizDugmica[i].position.z);
		}
	}
	
	private void DodajDugmiceUNiz()
	{
		// The number of active DugmiciDole entries must equal brojDugmica; otherwise the fill runs
		// past the array or leaves null slots.
		nizDugmica = new Transform[brojDugmica];
		int red = 0;
		for (int i = 0; i < DugmiciDole.Length; i++)
		{
			if (DugmiciDole[i].gameObject.activeInHierarchy)
			{
				nizDugmica[red] = DugmiciDole[i];
				red = red + 1;
			}
		}
		PodesiDugmice();
	}


	void OnEnable () {
		brojDugmica = 0;
		if (PlayerPrefs.HasKey("ImaInstagram"))
		{
			brojDugmica = brojDugmica + 1;
			DugmiciDole[1].gameObject.SetActive(true);
		}
		else{
			DugmiciDole[1].gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("ImaTwitter"))
		{
			brojDugmica = brojDugmica + 1;
			DugmiciDole[2].gameObject.SetActive(true);
		}
		else{
			DugmiciDole[2].gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("ImaFacebook"))
		{
			brojDugmica = brojDugmica + 1;
			DugmiciDole[3].gameObject.SetActive(true);
		}
		else{
			DugmiciDole[3].gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("ImaTumblr"))
		{
			brojDugmica = brojDugmica + 1;
			DugmiciDole[4].gameObject.SetActive(true);
		}
		else{
			DugmiciDole[4].gameObject.SetActive(false);
		}
		// Counts two buttons that this method neither shows nor hides.
		brojDugmica = brojDugmica + 2;

		DodajDugmiceUNiz();
	}
}
