/*
 * Runs the kitchen step of the tutorial. Enabling it moves the tutorial to the kitchen, places the
 * pet and its mouth target, shows the room button and picks an idle animation. Each frame, presses
 * are raycast through the HUD and main cameras; pressing an object whose name contains Hrana
 * starts a drag in which the food follows the pointer and the pet's head tracks it. Dropping the
 * food near the mouth feeds the pet and completes the step through
 * KontrolaEnergijaTut.ZavrsioKuhinju, while pressing and releasing the same non-food object counts
 * as a button click.
 */
using UnityEngine;

public class KuhinjaSobaTut : MonoBehaviour
{

    public GameObject efekatHrana;
    public KontrolaAnimacijaTut animacije;
    public Transform Panda3DModel;

    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaEnergijaTut energije;
    float granica = 1.0f;

    string pom = string.Empty;
    public KontrolaZvuka zvuci;
    public KontrolaHraneNova kontrolaHrane;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;

    /// <summary>
    /// Names hit at the last press; on release the 2D name is compared with the new hit to decide
    /// whether a click happened.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;

    bool PoceoSwipe;
    public Animator[] tanjiriAnim;

    bool PoceoGlava;
    Vector3 PozicijaMisPocetna;
    Vector3 PozicijaMisKrajnja;

    Vector3 PozicijaKlika;
    float Sirina;
    bool drziPristisnuto;



    bool poceoHrana;
    Vector3 pocetnaPozHrana;
    float razdaljinaOdUsta;
    Transform hranaJedna;
    public Transform pozicijaUsta;
    public Animator avatarAnimMali;
    bool neceDaJede;
    bool klikNahranu;

    bool prekoGranice;
    float brzinaKretanja;
    public GameObject AktivnoDugmeZaSobu;

    bool poceoObicanSwipe;
    float vremeSvajpa;
    public Transform velicinaMale;
    /// <summary>
    /// Set after the first successful meal and not cleared in this class, so every later drop falls
    /// to the not-eaten branch.
    /// </summary>
    bool pojeoJe;
    private void OnEnable()
    {

        energije.PresaoUKuhinju();

        Vector3[] pozicijaGlave = new Vector3[2];
        pozicijaGlave[0] = new Vector3(100, -0.583f, -0.262f);
        pozicijaGlave[1] = new Vector3(100, 1f, -0.262f);

        RenderSettings.ambientLight = Color.white;
        velicinaMale.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        pozicijaUsta.localPosition = pozicijaGlave[0];


        Panda3DModel.position = new Vector3(0.0f, 0.027f, 0.0f);

        AktivnoDugmeZaSobu.SetActive(true);
        
        PustiAnimacijuAkojeEnergijaSobePuna();
    }

    /// <summary>
    /// If disabled mid-drag, the food returns to where it was picked up; PlayerPrefs are flushed
    /// and the room button is hidden if it is still active.
    /// </summary>
    void OnDisable()
    {
        if (poceoHrana)
        {
            poceoHrana = false;
            hranaJedna.position = pocetnaPozHrana;
        }


        PlayerPrefs.Save();
        StopCoroutine("ZvukNaHranu");
        StopCoroutine("IspitajDaLiJeKlik");
        if (AktivnoDugmeZaSobu != null)
        {
            if (AktivnoDugmeZaSobu.activeInHierarchy)
            {

                AktivnoDugmeZaSobu.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Screen width, the base of the swipe threshold in IspitivanjeSvajpa.
    /// </summary>
    void Start()
    {
        Sirina = Screen.width;
    }



    /// <summary>
    /// The level-up flag is always cleared. After that at most one case applies, in order: a
    /// clothes-change or room-change flag is just consumed, otherwise a full kitchen (100) plays
    /// promenaSobe and anything lower plays the kitchen idle.
    /// </summary>
    void PustiAnimacijuAkojeEnergijaSobePuna()
    {
        if (LevelUpEkran.dostigaoNoviNivo)
        {
            LevelUpEkran.dostigaoNoviNivo = false;
        }

        if (DressUpSoba.promenioOdecu)
        {
            Debug.Log("Promenio odecu$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
            DressUpSoba.promenioOdecu = false;
        }
        else if (KontrolaAnimacija.promenioNestoUSobi)
        {
            KontrolaAnimacija.promenioNestoUSobi = false;

        }
        else if (energije.VratiEnergijuKuhinja() == 100)
        {
            animacije.PustiIdle("promenaSobe");
        }
        else
        {
            animacije.PustiIdle("KuhinjaSoba - Idle");
        }
    }



    void Update()
    {


        // When Komunikacija.Chartboost is set, Escape asks the Komunikacija object to dismiss it;
        // otherwise it only logs, and only when no dialog is active.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }
            else
            {
                if (!KontrolaDijaloga.aktivanDijalog)
                {
                    Debug.Log("ugasi igricu iz Kuhinje");
                }
            }
        }
        // Both cameras are raycast on every press; the 2D name then drives the button animation,
        // food pickup and the later click test.
        if (Input.GetMouseButtonDown(0))
        {
            animacije.UgasiSlushanje();
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            AnimacijaDugmeta(rez2dKamera, 0);

            // Food is recognised by name alone, so any hit object whose name contains Hrana can be
            // dragged.
            if (rez2dKamera != string.Empty)
            {
                if (rez2dKamera.Contains("Hrana"))
                {
                    PozicijaKlika = Input.mousePosition;

                    hranaJedna = GameObject.Find(rez2dKamera).transform;
                    pocetnaPozHrana = hranaJedna.position;
                    poceoHrana = true;

                    PoceoJeHranu();
                }
            }
        }

        // While dragging, the food sits 10 units in front of the HUD camera under the pointer. The
        // pointer's offset from the mouth, divided by 1.5, drives the head blend parameters, and
        // razdaljinaOdUsta keeps the latest distance for the drop test.
        if (poceoHrana)
        {
            Vector3 presek = hranaJedna.position;

            hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));


            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
            Vector3 tackaKlika3d = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 tackaKlika2d = new Vector2(tackaKlika3d.x, tackaKlika3d.y);

            float razdaljinaHorizontalno = tackaKlika2d.x - pozUsta.x;
            float razdaljinaVertikalno = tackaKlika2d.y - pozUsta.y;
            razdaljinaOdUsta = Vector2.Distance(pozUsta, tackaKlika2d);
            avatarAnimMali.SetFloat("PozicijaGlaveVodoravno", razdaljinaHorizontalno / 1.5f);
            avatarAnimMali.SetFloat("PozicijaGlaveUspravno", razdaljinaVertikalno / 1.5f);
            // With a full kitchen the pet refuses once per drag unless the item's name contains
            // HranaPotions; neceDaJede is reset on release.
            if (energije.VratiEnergijuKuhinja() >= 100 && !neceDaJede)
            {
                if(!hranaJedna.name.Contains("HranaPotions"))
                {
                    neceDaJede = true;
                    animacije.NeceViseDajede();
                }
            }
        }

        // On release, an active drag is always finished as a drop; a click is considered only
        // without a drag, and only when press and release hit the same named object.
        if (Input.GetMouseButtonUp(0))
        {
            PozicijaMisKrajnja = Input.mousePosition;
            string rez2dKameraPusten = RaycastFunct2DCamera(Input.mousePosition);

            string rez3dKameraPusten = RaycastFunct3DCamera(Input.mousePosition);
            drziPristisnuto = false;

            if (poceoHrana)
            {
                ZavrshioJeHranu();
                poceoHrana = false;
            }
            else
            {

                if (rez2dKamera != string.Empty)
                {
                    if (rez2dKamera == rez2dKameraPusten)
                    {
                        KlikNa2DObjekat(rez2dKameraPusten);
                    }
                }
            }

            // Releases the button animation using the name stored at press time.
            AnimacijaDugmeta(rez2dKamera, 1);
        }

    }

    /// <summary>
    /// Looks the food up again by the pressed name, so the object must still be active.
    /// </summary>
    void PoceoJeHranu()
    {
        animacije.ZaustaviCekanje(0);
        avatarAnimMali.SetInteger("BrojAnimacije", 37);
        Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
        hranaJedna = GameObject.Find(rez2dKamera).transform;
        pocetnaPozHrana = hranaJedna.position;
    }

    /// <summary>
    /// A drop counts as eating only when the pointer was within 0.85 of the mouth, no meal has been
    /// eaten yet and the kitchen is below 100; for example, at distance 0.5 with the kitchen at 0,
    /// the food is hidden and the tutorial moves on. With a full kitchen the food just snaps back;
    /// if it was too far away or a meal was already eaten, the hrana idle plays and the food snaps
    /// back.
    /// </summary>
    void ZavrshioJeHranu()
    {
        Debug.Log("razdaljina je: " + razdaljinaOdUsta);
        if(razdaljinaOdUsta < 0.85f && !pojeoJe)
        {
            if (energije.VratiEnergijuKuhinja() < 100)
            {
                pojeoJe = true;
                animacije.JedeKrace();
                Debug.Log("PojeoJeHranu generishi drugu ako ima");
                hranaJedna.gameObject.SetActive(false);
                            
                energije.ZavrsioKuhinju();
            }
            else
            {
                hranaJedna.position = pocetnaPozHrana;
            }
        }
        else
        {
            
            animacije.PustiIdle("hrana");


            hranaJedna.position = pocetnaPozHrana;
            Debug.Log("NijePojeoHranu");
        }
        neceDaJede = false;

    }
        
    void PojeoHranuSaImenom(string ime)
    {
        if (ime.Contains("HranaDrinks"))
        {
        }
        else if (ime.Contains("HranaFast"))
        {
        }
        else if (ime.Contains("HranaFruits"))
        {
        }
        else if (ime.Contains("HranaMeals"))
        {
        }
        else if (ime.Contains("HranaSweet"))
        {
        }
        else if (ime.Contains("HranaVeggies"))
        {
        }
    }
        
    /// <summary>
    /// Every click plays sound 0; only the bathroom and skip buttons do more, and skipping marks
    /// the tutorial as skipped before the energy controller hands off to naming.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        zvuci.PustiZvuk(0);

        if (imeObjekta == "KupatiloSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }else if(imeObjekta == "SkipDugme")
        {
            KontrolaProtokaKrozEkraneTut.skipovaoTut = true;
            energije.UpaliNameYourPet();
        }
    }


    /// <summary>
    /// On press (on == 0) the name is kept in pom; on release arg is ignored and pom is used, so
    /// the same button is released even if the pointer moved off it. Names with no active object
    /// are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {

        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {

                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Casts up to 30 units from the HUD camera and returns the hit object's name, or an empty
    /// string when nothing is hit; the next method does the same through the main camera.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {


        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay((tach + Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {


        RaycastHit hit;

        Ray ray = MainCamera.ScreenPointToRay((tach + Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {

            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Reports a swipe when the movement from press to release on either axis is more than one
    /// fifth of the screen width, vertical included; on a screen 1080 pixels wide that is 216
    /// pixels.
    /// </summary>
    bool IspitivanjeSvajpa()
    {
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5.0f)
        {
            return true;
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5.0f)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5.0f)
        {
            return true;
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5.0f)
        {
            return true;
        }


        return false;
    }
}
