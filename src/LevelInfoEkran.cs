/*
 * Runs a character info screen. On enable it picks the small or large avatar and works out a
 * default name for the current language. It then shows the saved name, reshaped for Arabic script,
 * and the size text from Spisak_Tekstova. For levels above 100 it swaps one set of objects for
 * another. The name button opens the on-screen keyboard, and Update copies the keyboard text into
 * PlayerPrefs and the label each frame. Escape and the close button return to the previous room.
 */
using UnityEngine;
using ArabicSupport;
using System.Collections.Generic;

public class LevelInfoEkran : MonoBehaviour
{

    public GameObject avatarMali;
    public GameObject avatarVeliki;

    public Camera HudCamera;
    private string rez2dKamera;

    private int trenutniNivo;

    public GameObject[] zaGasenje;
    public GameObject upaliti;
    private TouchScreenKeyboard keyboard;
    public TextMesh ime_karaktera_tekst;
    private float Vreme;

    string ime_kar = " ";
    string temp = string.Empty;
    private string prethodnoIme;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public LevelKontroler levelKontroler; public KontrolaZvuka kojiZvuk;
    public TextMesh velicinaText;
    public Spisak_Tekstova spisak;

    private bool upaljenaTastatura;
    /// <summary>
    /// The localized default name, set per language in OnEnable and used as the fallback whenever
    /// "imePande" is read.
    /// </summary>
    string imeSlonaDaisyLokalizovano = "Daisy";

    static Dictionary<string, int> sd;

    // Use this for initialization
    void Start()
    {
    }

    void OnDisable()
    {
        // An empty saved name is replaced by the language's default, so the next enable shows a
        // name.
        string pomoc = PlayerPrefs.GetString("imePande", imeSlonaDaisyLokalizovano);
        if (pomoc.Length == 0)
        {
            PlayerPrefs.SetString("imePande", imeSlonaDaisyLokalizovano);
        }
        // Checked first because UgasiTastaturu uses keyboard without testing it.
        if (keyboard != null && keyboard.active)
        {
            UgasiTastaturu();
        }
    }

    /// <summary>
    /// Precondition: keyboard must already have been opened by UpaliTastaturu, or this line hits a
    /// null reference.
    /// </summary>
    public void UgasiTastaturu()
    {
        keyboard.active = false;
    }
    void OnEnable()
    {
        // Exactly one avatar is active, chosen by the static PozicijePandePoSobama.malaJeAktivna.
        if (PozicijePandePoSobama.malaJeAktivna)
        {
            avatarVeliki.SetActive(false);
            avatarMali.SetActive(true);
        }
        else
        {
            avatarVeliki.SetActive(true);
            avatarMali.SetActive(false);
        }

        // The cases are the names that JezikEkran stores from ImenaLok; an unknown key falls back
        // to "Daisy", as does a missing one through the "Engleski" default.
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

        // The saved name wins; the localized default is shown only when no "imePande" entry
        // exists.
        ime_kar = PlayerPrefs.GetString("imePande", imeSlonaDaisyLokalizovano);
        ime_karaktera_tekst.text = ime_kar;

        // Arabic-script text (Arabic and Farsi) is reshaped for display only; PlayerPrefs keeps
        // the unshaped name.
        if (ArapskoPismo())
        {
            ime_karaktera_tekst.text = ArabicFixer.Fix(ime_karaktera_tekst.text);
        }

        velicinaText.text = spisak.VratiVelicinu();

        PodesiEkran();
    }

    void PodesiEkran()
    {
        // Acts only above level 100: at level 101 every zaGasenje object is hidden and upaliti is
        // shown; at 100 or below nothing changes in either direction.
        if (LevelKontroler.level > 100)
        {
            Debug.Log("Podesi za velike Nivoe");
            for (int i = 0; i < zaGasenje.Length; i++)
            {
                zaGasenje[i].SetActive(false);
            }
            upaliti.SetActive(true);
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rezup = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rezup)
            {
                KlikNa2DObjekat(rezup);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }

        // Every frame while a keyboard exists, its text is taken only if it is 1–13 characters
        // long. An empty field or a 14th character leaves the last accepted name in place.
        if (TouchScreenKeyboard.isSupported)
        {
            if (keyboard != null)
            {
                if (keyboard.text.Length < 14 && keyboard.text.Length != 0)
                {
                    temp = keyboard.text;
                    ime_karaktera_tekst.text = temp;
                    // Written on every frame the text is in range, not only when editing ends.
                    PlayerPrefs.SetString("imePande", ime_karaktera_tekst.text);
                    if (ArapskoPismo())
                    {
                        ime_karaktera_tekst.text = ArabicFixer.Fix(ime_karaktera_tekst.text);
                    }
                }
            }
        }

    }

    private void UpaliTastaturu()
    {
        string imeSamo = PlayerPrefs.GetString("imePande", imeSlonaDaisyLokalizovano);
        // hideInput is set before Open so the keyboard opens without its extra input field,
        // pre-filled with the saved name; autocorrection, multiline and secure entry are off.
        TouchScreenKeyboard.hideInput = true;
        keyboard = TouchScreenKeyboard.Open(imeSamo, TouchScreenKeyboardType.Default, false, false, false, true);
    }

    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeLevelInfo")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
        else if (imeObjekta == "IzaberiImeDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // On platforms without a touch keyboard this button only plays its sound.
            if (TouchScreenKeyboard.isSupported)
            {
                UpaliTastaturu();
            }

        }
        else if (imeObjekta == "AchievementDugme")
        {
            kojiZvuk.PustiZvuk(0);
            // Achievements are requested only where a touch keyboard is supported and an object
            // named GooglePlay is active; otherwise only the sound plays.
            if (TouchScreenKeyboard.isSupported)
            {
                if (GameObject.Find("GooglePlay") != null)
                {
                    GameObject.Find("GooglePlay").SendMessage("PrikaziAchivmente");
                }
            }
        }
    }

    #region funkcije za dugmove playerName, velicina i achievment
    /// <summary>
    /// on == 0 remembers arg in pom and sets the pressed flag; other values clear it on the
    /// remembered object, whatever arg holds.
    /// </summary>
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    string pom = string.Empty;
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts 30 units from the HUD camera and returns the hit object's name, or an empty string
        // on a miss.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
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
    #endregion
}
