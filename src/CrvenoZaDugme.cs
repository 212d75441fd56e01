/*
 * Plays a fade-out animation once, then deactivates its object 3.2 seconds later. The flag blocks
 * repeat calls until OnEnable resets it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrvenoZaDugme : MonoBehaviour {
bool ugasiSe=false;
	void OnEnable(){
		ugasiSe = false;
	}
	public void UgasiSe(){
		if (ugasiSe == false) {
				ugasiSe = true;
		StartCoroutine ("Gashenje");
		}
	}
	IEnumerator Gashenje(){
		GetComponent<Animator> ().SetTrigger ("UgasiSe");
		yield return new WaitForSeconds (3.20f);
		gameObject.SetActive (false);
	}

}
