/*
 * While the piano room is active the panda and rug are placed, and every 15 seconds, first at 15,
 * a coin shows with a sound for 0.7 s, a star effect spawns and 5 coins are added. Leaving cancels
 * the repeat, hides the coin and adds 10 living-room energy.
 */
using UnityEngine;
using System.Collections;

public class SviranjeKlaviraSoba : MonoBehaviour {

	public Transform PandaModel;
	public KontrolaEnergija energije;
	public KontrolaZvuka kojiZvuk;
	public GameObject novcic;
	public GameObject zvezdiceEfekat;
	public Transform tepih;

	void OnEnable () {
		kojiZvuk.ZaustaviZvuk();
		PandaModel.localPosition = PozicijePandePoSobama.PozSviranjeSoba;
		PandaModel.eulerAngles = new Vector3(0f, 5f, 0f);
		InvokeRepeating("DodajNovcice", 15f, 15f);

		tepih.transform.localPosition = PozicijePandePoSobama.PozTepihaSviranjeSoba;
	}

	void OnDisable () {
		energije.DodajEnergijuDnevna(10);
		PandaModel.eulerAngles = new Vector3(0f, 0f, 0f);
		CancelInvoke("DodajNovcice");
		if(novcic != null){
			novcic.SetActive(false);
		}
	}

	void DodajNovcice(){
		StartCoroutine("DajNovcic", 0.7f);
	}

	IEnumerator DajNovcic(float time){
		novcic.SetActive(true);
		kojiZvuk.PustiZvuk(24);
		yield return new WaitForSeconds(time);
		GameObject zvez = Instantiate (zvezdiceEfekat) as GameObject;
		novcic.SetActive(false);
		novcic.transform.GetChild(0).position = new Vector3(100f, 0f, 0f);
		CoinsKontroler.brojKoina += 5;
	}
}
