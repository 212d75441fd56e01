/*
 * Drives a room button's energy display from a 0–100 value: a percentage label, a
 * gradient-coloured bar moved vertically, and a red overlay shown below 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DugmeSoba : MonoBehaviour {
public TextMesh energijaText;
public GameObject particle, crvenoSve;
public Gradient gradColor;
public Transform progressGame;
public SpriteRenderer bojaProgress1, bojaProgress2;
	void Start () {
	}
	public void PodesiProgress(float prog){
		// Below 3 the red overlay replaces the particle. Once the value reaches 3, the overlay
		// gets UgasiSe so it fades out rather than vanishing.
		if (prog<3){
			if (crvenoSve.activeInHierarchy==false){
				crvenoSve.SetActive(true);
				particle.SetActive(false);
			}
		}else{
			if (crvenoSve.activeInHierarchy==true){
				crvenoSve.SendMessage ("UgasiSe");
				particle.SetActive(true);
			}
		}
		int prikazZivota=Mathf.Clamp (Mathf.RoundToInt(prog),0,100);
		if (energijaText.text!=prikazZivota.ToString()+"%"){
			energijaText.text=prikazZivota.ToString()+"%";
		}
		// The bar moves linearly from y -0.836 at 0 to y -0.068 at 100.
		float Yvrednost = 0.00768f * prog - 0.836f; 
		bojaProgress1.color=gradColor.Evaluate (prog/100);
		bojaProgress2.color=gradColor.Evaluate (prog/100);
		progressGame.localPosition = new Vector3 (0, Yvrednost, 0);
	}
}
