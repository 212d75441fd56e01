/*
 * Runs the pet-naming screen. On enable it picks a default name for the saved language, hides the
 * animation controller object and opens the touch keyboard, prefilled with the saved name or that
 * default. While the keyboard exists, Update copies its text to the label and to the imePande
 * preference every frame. A button click counts when press and release hit the same HUD collider,
 * and it is handled after a short delay. Leaving by Escape, OkDugme or xDugme can show the reward
 * dialog the first time, as marked by the PrikazaoReward key, and shows the loader otherwise.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Collections.Generic;

public class NameYourPat : MonoBehaviour {

    public Camera HudCamera;
    private string rez2dKamera;
    public GameObject kontrolaAnimacije;
    /// <summary>
    /// Current name. It starts as the English default and is replaced from PlayerPrefs in
    /// UpaliTastaturu.
    /// </summary>
    string imeSlona = "Daisy";
    TouchScreenKeyboard keyboard;
    public TextMesh imeSlonaTXT;
    public KontrolaZvuka zvuk;
    Komunikacija kom;
    public GameObject loader;
    public GameObject RewardDijalog;
    static Dictionary<string, int> si;
    /// <summary>
    /// Default name for the chosen language, used when nothing is saved or the keyboard text is
    /// empty.
    /// </summary>
    string imeSlonaDaisyLokalizovano = "Daisy";


    void OnEnable()
    {
        // Languages with no matching case fall to the default branch, and several languages share
        // the same name.
        switch (PlayerPrefs.GetString("jezik", "Engleski"))
        {
            case "Engleski":
                imeSlonaDaisyLokalizovano = "Daisy";
                break;
            case "Francuski":
                imeSlonaDaisyLokalizovano = "Lassie";
                break;
            case "Spanski":
                imeSlonaDaisyLokalizovano = "Camila";
                break;
            case "Ruski":
                imeSlonaDaisyLokalizovano = "Ася";
                break;
            case "Portugalski":
                imeSlonaDaisyLokalizovano = "Pantufa";
                break;
            case "Nemacki":
                imeSlonaDaisyLokalizovano = "Paula";
                break;
            case "Arapski":
                imeSlonaDaisyLokalizovano = "لوسي";
                break;
            case "Holandski":
                imeSlonaDaisyLokalizovano = "Molly";
                break;
            case "Turski":
                imeSlonaDaisyLokalizovano = "Leydi";
                break;
            case "Danski":
                imeSlonaDaisyLokalizovano = "Molly";
                break;
            case "Italijanski":
                imeSlonaDaisyLokalizovano = "Laika";
                break;
            case "Vijetnamski":
                imeSlonaDaisyLokalizovano = "Daisy";
                break;
            case "Malezijski":
                imeSlonaDaisyLokalizovano = "Daisy";
                break;
            case "Indonezanski":
                imeSlonaDaisyLokalizovano = "Daisy";
                break;
            case "Tajlandski":
                imeSlonaDaisyLokalizovano = "เดซี";
                break;
            case "Poljski":
                imeSlonaDaisyLokalizovano = "Kaja";
                break;
            case "Srpski":
                imeSlonaDaisyLokalizovano = "Luna";
                break;
            case "Hrvatski":
                imeSlonaDaisyLokalizovano = "Luna";
                break;
            case "Kineski":
                imeSlonaDaisyLokalizovano = "Daisy";
                break;
            case "Norveski":
                imeSlonaDaisyLokalizovano = "Freja";
                break;
            case "Farsi":
                imeSlonaDaisyLokalizovano = "لوسي";
                break;
            default:
                imeSlonaDaisyLokalizovano = "Daisy";
                break;
        }

        kontrolaAnimacije.SetActive(false);
        UpaliTastaturu();

    }

    void UpaliTastaturu()
    {

        // A saved name takes precedence over the localized default, so reopening the screen shows
        // the last name typed.
        imeSlona = PlayerPrefs.GetString("imePande", imeSlonaDaisyLokalizovano);
        imeSlonaTXT.text = imeSlona.ToString();

        if (ArapskoPismo())
        {
            // Arabic-script text (Arabic and Farsi) is passed through ArabicFixer only for display;
            // the stored name stays unchanged.
            imeSlonaTXT.text = ArabicFixer.Fix(imeSlonaTXT.text);
        }

        // hideInput hides the keyboard's own input field on platforms that support it, so the name
        // is seen in imeSlonaTXT.
        TouchScreenKeyboard.hideInput = true;
        // Opens with the current name as the starting text, with autocorrection, multiline and
        // secure input off and alert on.
        keyboard = TouchScreenKeyboard.Open(imeSlona, TouchScreenKeyboardType.Default, false, false, false, true);

        if (keyboard.active == false)
        {
            Debug.Log("aktivira keyboardddddddddddd");
            keyboard.active = true;
        }
    }
    public void UgasiTastaturu()
    {
        keyboard.active = false;
    }

    void Update()
    {
        // Escape closes an open keyboard, then leaves the screen as the buttons do, but without
        // logging and without checking skipovaoTut.
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            if (keyboard != null)
            {
                if(keyboard.active == true)
                {
                    UgasiTastaturu();
                }
            }

            if (!PlayerPrefs.HasKey("PrikazaoReward"))
            {
                // Only whether the PrikazaoReward key exists is checked, never its value.
                PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                this.RewardDijalog.SetActive(true);
                this.gameObject.SetActive(false);
            }
            else
            {
                loader.SetActive(true);
                this.gameObject.SetActive(false);
            }

            
        }

        // A press stores the HUD hit, and the release fires only on the same name, so dragging off
        // a button cancels it.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string izaKoga = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == izaKoga)
			{
				KlikNa2DObjekat (izaKoga);
			}
		}
		
        // Runs every frame while a keyboard exists, so the label and the saved name follow each
        // keystroke.
        if (TouchScreenKeyboard.isSupported && keyboard != null)
        {
            // A name of 1 to 13 characters is kept as typed; for example, "Bo" is shown and saved
            // as "Bo".
            if (keyboard.text.Length < 14 && keyboard.text.Length > 0)
            {
                imeSlonaTXT.text = keyboard.text;
                imeSlona = keyboard.text.ToString();
                PlayerPrefs.SetString("imePande", imeSlona);
                if (ArapskoPismo())
                {
                    imeSlonaTXT.text = ArabicFixer.Fix(imeSlonaTXT.text);
                }
            }
            else if (keyboard.text.Length > 0)
            {
                // 14 or more characters are cut to 13, shown and saved.
                imeSlona = keyboard.text.ToString().Substring(0, 13);
                imeSlonaTXT.text = imeSlona;
                PlayerPrefs.SetString("imePande", imeSlona);
                if (ArapskoPismo())
                {
                    imeSlonaTXT.text = ArabicFixer.Fix(imeSlonaTXT.text);
                }

            }
            else if (keyboard.text.Length <= 0)
            {
                imeSlonaTXT.text = imeSlonaDaisyLokalizovano;
                PlayerPrefs.SetString("imePande", imeSlonaDaisyLokalizovano);
                if (ArapskoPismo())
                {
                    imeSlonaTXT.text = ArabicFixer.Fix(imeSlonaTXT.text);
                }

            }

        }
    }

    void KlikNa2DObjekat(string imeObjekta)
	{  

        zvuk.PustiZvuk(0);

        // Started by name with the button name as its argument; the coroutine acts on it after 0.1
        // s.
        StartCoroutine("SacekajZbogZvukaDugmeta", imeObjekta);

    }
    IEnumerator SacekajZbogZvukaDugmeta(string imeObjekta)
    {
        yield return new WaitForSeconds(0.1f);
        // xDugme and OkDugme lead to the same places, but OkDugme closes the keyboard first. The
        // reward dialog appears only the first time and only when the tutorial was not skipped,
        // and each path logs its own event name.
        if(imeObjekta == "xDugme")
        {
            if (!PlayerPrefs.HasKey("PrikazaoReward") && !KontrolaProtokaKrozEkraneTut.skipovaoTut)
            {
                
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ZavrsioTutorijal");
                }
                PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                this.gameObject.SetActive(false);
                this.RewardDijalog.SetActive(true);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Skip Tutorial");
                }
                loader.SetActive(true);
                this.gameObject.SetActive(false);
            }
        }
        else if (imeObjekta == "OkDugme")
        {
            UgasiTastaturu();
            if (!PlayerPrefs.HasKey("PrikazaoReward") && !KontrolaProtokaKrozEkraneTut.skipovaoTut)
            {
                
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ZavrsioTutorijal");
                }
                Debug.Log("pri put presao tut");
                PlayerPrefs.SetString("PrikazaoReward", "sadsa");
                this.gameObject.SetActive(false);
                this.RewardDijalog.SetActive(true);
            }
            else
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Skip Tutorial");
                }
                Debug.Log("prelazio pre tut");
                loader.SetActive(true);
                this.gameObject.SetActive(false);
            }
        }
        else if (imeObjekta == "EditDugme")
        {
            // EditDugme reopens the keyboard, which also reloads the saved name into the label.
            if (TouchScreenKeyboard.isSupported)
            {
                
                UpaliTastaturu();
            }
        }
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Same hit test as in the bathroom screen: it returns the name of the first collider
        // within 30 units, or an empty string.
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    /// <summary>Arabic and Farsi are written in Arabic script, which ArabicFixer shapes for display.</summary>
    bool ArapskoPismo()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        return jezik == "Arapski" || jezik == "Farsi";
    }
}
