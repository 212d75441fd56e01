/*
 * Each time the object is enabled, it resets loader_bar to zero width and loads scene 1 in the
 * background. When the load is done it sets GPlaySkripta.mozeDisable and disables itself, so a
 * later enable starts a fresh load.
 */
using UnityEngine;
using System.Collections;

public class LoaderGlavna : MonoBehaviour {

	public Transform loader_bar;

	public GameObject Ugasi;

	private AsyncOperation async;
	float procenat;
	public bool Unity_pro = true; 
	int i_test = 1; 

	void OnEnable () {
		loader_bar.localScale = new Vector3(0, loader_bar.localScale.y, loader_bar.localScale.z);
		StartCoroutine ("OnEnableKorutina");
	}

	IEnumerator OnEnableKorutina () {

		async = Application.LoadLevelAsync (1);
		if (Ugasi != null) {
			Ugasi.SetActive (false);
		}

		yield return async;
		Debug.Log("Loading complete");
		GPlaySkripta.mozeDisable = true;
		gameObject.SetActive (false);
	}
	
	void Update() {
		
		// Skips the bar while no load has been started.
		if (async != null) { 
			procenat = async.progress*4;

            Debug.Log(procenat + " %");
			loader_bar.localScale = new Vector3(procenat, loader_bar.localScale.y, loader_bar.localScale.z);
		}
	}
}//class
