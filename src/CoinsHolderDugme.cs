/*
 * Resizes a coin counter button to fit the number of digits in the coin total. It shows one of
 * five background graphics and shifts the text to match. It reads the saved total on enable, then
 * polls the static CoinsKontroler.brojKoina each frame and redraws only when it changes.
 */
using UnityEngine;

public class CoinsHolderDugme : MonoBehaviour {
public TextMesh brojCoinaTxt;
public GameObject grafika1, grafika2, grafika3, grafika4, grafika5;
int trenutnibrojCoina=0;
	void OnEnable(){
		// The saved total defaults to 500 on first run. The first Update redraws again if the
		// static counter holds a different value.
		int novi = PlayerPrefs.GetInt ("brojKoina",500);
		PodesiVelicinuDugmeta (novi);
		trenutnibrojCoina = novi;
	}
	/// <summary>
	/// All five graphics are hidden first, so exactly one band ends up visible. Example: 1234 falls
	/// in 1000–9999, which shows grafika3 with the text at x 0.14. The 10000–999999 band covers
	/// both five and six digits. Negative values and values above 100000000 leave every graphic
	/// hidden and the text where it was.
	/// </summary>
	public void PodesiVelicinuDugmeta(int duzina){
		grafika1.SetActive (false);
		grafika2.SetActive (false);
		grafika3.SetActive (false);
		grafika4.SetActive (false);
		grafika5.SetActive (false);
		if (duzina >= 0 && duzina < 100) {
			grafika1.SetActive (true);
			brojCoinaTxt.transform.localPosition = new Vector3 (0.057f, 0f, 0f);
		}
        else if (duzina > 99 && duzina < 1000) {
			grafika2.SetActive (true);
			brojCoinaTxt.transform.localPosition = new Vector3 (0.086f, 0f, 0f);
		}
        else if (duzina > 999 && duzina < 10000) {
            grafika3.SetActive (true);
			brojCoinaTxt.transform.localPosition = new Vector3 (0.14f, 0f, 0f);
        }
        else if (duzina > 9999 && duzina < 1000000) {
			grafika4.SetActive (true);
			brojCoinaTxt.transform.localPosition = new Vector3 (0.236f, 0f, 0f);
		}
        else if (duzina > 999999 && duzina <= 100000000) {
            grafika5.SetActive (true);
            brojCoinaTxt.transform.localPosition = new Vector3(0.424f, 0f, 0f);
        }
    }
	void Update () {
        if (trenutnibrojCoina!= CoinsKontroler.brojKoina){
			
			trenutnibrojCoina=CoinsKontroler.brojKoina;
			PodesiVelicinuDugmeta (CoinsKontroler.brojKoina);
		}
	}
}
