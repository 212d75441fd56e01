/*
 * Hides Ugasi, stores 10 in PomocnaScena.kojuScenuDaUcita before the background load of scene 13
 * starts, and widens loader_bar with the progress.
 */
using UnityEngine;
using System.Collections;

public class LoaderKaSminkanje : MonoBehaviour {

	public Transform loader_bar;

	public GameObject Ugasi;

	private AsyncOperation async;
	float procenat;
	public bool Unity_pro = true; 
	int i_test = 1; 
	IEnumerator Start () {
		if (Ugasi != null) {
			Ugasi.SetActive (false);
		}
		PomocnaScena.kojuScenuDaUcita = 10;

		async = Application.LoadLevelAsync (13);
		yield return async;
		Debug.Log("Loading complete");
	}
	
	void Update() {
		
		// Progress 0.75 gives an x scale of 3.
		procenat = async.progress*4;

		loader_bar.localScale = new Vector3(procenat, loader_bar.localScale.y, loader_bar.localScale.z);
	}
}//class
