/*
 * Hides Ugasi, stores 14 in PomocnaScena.kojuScenuDaUcita and loads scene 13 through SceneManager,
 * the same scene Loader loads after storing 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoaderKaPranje : MonoBehaviour {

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
			PomocnaScena.kojuScenuDaUcita = 14;
		
		async = SceneManager.LoadSceneAsync (13);

		yield return async;
	}
	
	void Update() {
		
		// The bar is left untouched until the load reports some progress.
		if (async.progress > 0){
			procenat = async.progress*4;

			loader_bar.localScale = new Vector3(procenat, loader_bar.localScale.y, loader_bar.localScale.z);
		}
	}
}//class
