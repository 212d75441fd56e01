/*
 * Shows the tutorial's level-up screen. Each time it is enabled, it adds 100 coins to the saved
 * count, plays sound 17 after 0.2 s and ignores clicks for 4 s. The first click after that plays
 * the click sound, logs the tutorial finish through Komunikacija if that object is found, shows
 * the loader and hides this screen.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkranTut : MonoBehaviour {

    private bool mozeKlik;
    public GameObject lodaer;
    Komunikacija kom;
    public KontrolaZvuka kojiZvuk;

    void OnEnable()
    {
        // With no saved value the count starts at 500, so the first enable stores 600; every later
        // enable adds another 100.
        int koiniProveri = PlayerPrefs.GetInt("brojKoina", 500);
        int koiniDodaj = koiniProveri + 100;
        PlayerPrefs.SetInt("brojKoina", koiniDodaj);

        if (kom == null)
        {
            GameObject komunikacijaObjekat = GameObject.Find("Komunikacija");
            if (komunikacijaObjekat != null)
            {
                kom = komunikacijaObjekat.GetComponent<Komunikacija>();
            }
        }

        StartCoroutine("PustiZvuk");
        mozeKlik = false;
        Invoke("OmoguciKlik", 4.0f);
    }
    IEnumerator PustiZvuk()
    {
        yield return new WaitForSeconds(0.2f);
        kojiZvuk.PustiZvuk(17);
        
    }
    void OmoguciKlik()
    {
        Debug.Log("sad moze");
        mozeKlik = true;
    }
    void Update()
    {
        if (Input.GetMouseButtonUp(0) && mozeKlik)
        {
            kojiZvuk.PustiZvuk(0);

            if (kom != null)
            {
                kom.LogujFlurryDogadjaj("Tutorijal: ZavrsioTutorijal");
            }

            lodaer.SetActive(true);

            this.gameObject.SetActive(false);
        }
        }

    }
