/*
 * Runs the living-room screen of the character. On each enable it places the 3D model, picks an
 * entry animation from flags left by other screens, refreshes the potion counts and starts
 * checking for the video-reward chest. Update raycasts each press against the HUD camera first and
 * the main camera second, keeps what was pressed, and on release either sends a button or
 * 3D-object click or finishes a gesture. Coroutines started on press wait briefly, then decide
 * whether the press became a swipe, a held stroke of belly or head, or head-following. Most
 * actions go through kontrolaProtokaKrozEkrane, animacije, zvuci and energije, or through
 * SendMessage to named scene objects.
 */
using System.Collections;
using UnityEngine;

public class DnevnaSoba : MonoBehaviour
{
    /// <summary>
    /// Local anchor near the mouth; OnEnable moves it for the small or large model, and
    /// head-following measures the finger's offset from it.
    /// </summary>
    public Transform pozicijaUsta;
    public Transform Panda3DModel;
    public Camera HudCamera;
    public Camera MainCamera;
    public Animator avatarAnim;
    public Animator avatarAnimMali;

    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    public KontrolaEnergija energije;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka zvuci;

    /// <summary>
    /// Room button shown in OnEnable and hidden in OnDisable when the room becomes inactive.
    /// </summary>
    public GameObject AktivnoDugmeZaSobu;

    /// <summary>
    /// Set by the piano button and by AktivirajSargarepu; cleared in OnEnable and, for the carrot,
    /// by SargarepaAktivna. While it is true, the press branch in Update is skipped and on release
    /// only the screenshot button reacts.
    /// </summary>
    private bool OnemoguciKlik;//da se ne moze klikati dok nije zavrsen pokret izabranog ekrana

    /// <summary>
    /// True from a press on belly, head or empty space until release. The press coroutines read it
    /// after their delay, so a press released early is treated as a tap, not a hold.
    /// </summary>
    private bool drziPristisnuto;

    //mazenje stomaka
    private bool PoceoStomak;
    /// <summary>
    /// Static, so other classes can see whether stroking is in progress; reset in Start,
    /// ZavrsiStomakGolicanje and PrekiniMazenjeZbogLevelUp.
    /// </summary>
    public static bool mazisGa = false;

    //za polaznu poziciju misa
    private Vector3 PozicijaMisPocetna;
    /// <summary>
    /// Release point, or the point sampled by a coroutine after its wait; IspitivanjeSvajpa
    /// compares it against PozicijaMisPocetna.
    /// </summary>
    private Vector3 PozicijaMisKrajnja;
    //pogodak na 2d i 3d kameri
    private string rez2dKamera;
    /// <summary>
    /// Names hit on press are kept so the release can check it ended on the same object; an empty
    /// string means the ray hit nothing.
    /// </summary>
    private string rez3dKamera;
    //širina ekrana
    private float Sirina;
    //obican swipe
    private bool poceoObicanSwipe;
    //vreme
    private float vremeSvajpa;
    //prazan prostor
    private bool PoceoSwipePrazno;

    /// <summary>
    /// While true, Update turns the head toward the finger every frame; it is set by
    /// ProveriSwipePrazno and cleared on release.
    /// </summary>
    private bool pratiGlavom;

    /// <summary>
    /// Static count read by ProveriBrojPrikazanihKovcega; at 2 or more the chest is hidden without
    /// checking for video ads.
    /// </summary>
    public static int brojOdgledanihVidea;

    public GameObject kovcegCeo;
    public GameObject kovceg2;

    //klavr
    public GameObject klavir;
    public GameObject klavir2;

    //skrinsot kontroler
    public ScreenShotKontroler screen;

    //potions
    public TextMesh sleepPotionsDugmeText;
    public TextMesh sickPotionsDugmeText;
    public GameObject SleepButton;
    public GameObject SickButton;
    public GameObject EfekatSleep;
    public GameObject EfekatSick;
    /// <summary>
    /// Four stored potion counts; this screen uses index 0 for the sleep potion and index 2 for the
    /// health potion.
    /// </summary>
    private int[] kolicinaNamirnicaPotions = new int[4];
    /// <summary>
    /// Name of the HUD object pressed last, so the release can reset the same button's pressed
    /// animation.
    /// </summary>
    private string pom = string.Empty;

    // Use this for initialization
    void Start ()
	{
		// Screen width is cached once; every swipe threshold in IspitivanjeSvajpa,
		// ZavrsiSwipePrazno and ProveriSwipeGlave is a fifth of it.
		Sirina = Screen.width;
        mazisGa = false;
	}

    void OnEnable()
    {
        // Restarts the chest check each time the room is shown, so the chest can appear or hide on
        // its own later.
        ProveriBrojPrikazanihKovcega();

        //pozicije za usta za male i velike ljude
        Vector3[] PozicijeNaMalom = {new Vector3(100, -0.583f, -0.262f), new Vector3(100, 1, -0.262f)};
        // Index 0 of PozicijeNaMalom is used for the small model and index 1 for the large one;
        // only the local y of the mouth anchor differs.
        if (PozicijePandePoSobama.malaJeAktivna)
        {
            pozicijaUsta.localPosition = PozicijeNaMalom[0];
            Panda3DModel.position = new Vector3(0,0.027f,0);
        }
        else
        {
            pozicijaUsta.localPosition = PozicijeNaMalom[1];
            Panda3DModel.position = PozicijePandePoSobama.PozKuhinja;
        }

        //klavir sakrij
        klavir.SetActive(false);
        klavir2.SetActive(false);

        // Clears any click lock left by the piano or carrot, so the room accepts input again after
        // returning to it.
        OnemoguciKlik = false;

        //posebna svetlost
	    RenderSettings.ambientLight = Color.white;

        // Places the 3D model at the shared living-room position stored in PozicijePandePoSobama.
        Panda3DModel.position = PozicijePandePoSobama.PozDnevnaSoba;

        AktivnoDugmeZaSobu.SetActive(true);

        // Choose the entry animation before the potions are set up; both read static state set by
        // other screens.
        PustiAnimacijuAkojeEnergijaSobePuna();

        PodesiPotions();
    }

    void OnDisable()
    {
        // Saving and hiding the room button only happen when GPlaySkripta.mozeDisable allows it.
        if (GPlaySkripta.mozeDisable)
        {
            //sacuvaj progres
            PlayerPrefs.Save();

            //za skrivanje dugmeta
            if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
            {
                AktivnoDugmeZaSobu.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Picks one entry animation by priority: clothes changed, then room decor changed, then level
    /// reached, then full living-room energy, then the default idle. Each one-shot flag is cleared
    /// when it is used, so its reaction plays once.
    /// </summary>
    private void PustiAnimacijuAkojeEnergijaSobePuna()
    {
        if (DressUpSoba.promenioOdecu)
        {
            Debug.Log("Promenio odecu$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
            DressUpSoba.promenioOdecu = false;

            animacije.PromenioOdecu();
        }
        else if (KontrolaAnimacija.promenioNestoUSobi)
        {
            KontrolaAnimacija.promenioNestoUSobi = false;

            animacije.PromenioDecorSoba();
        }
        else if (LevelUpEkran.dostigaoNoviNivo)
        {
            Debug.Log("level up anim");

            LevelUpEkran.dostigaoNoviNivo = false;

            animacije.LevelUpAnim();
        }
        else if (energije.VratiEnergijuDnevna() == 100)
        {
            animacije.PustiIdle("promenaSobe");
        }
        else
        {
            animacije.PustiIdle("DnevnaSobaPuna");
        }

        // Cleared after every branch, so a level-up flag pending when a higher-priority reaction
        // played is dropped rather than kept for the next visit.
        LevelUpEkran.dostigaoNoviNivo = false;
    }

    // Update is called once per frame
    void Update ()
    { if (Input.GetKeyUp(KeyCode.Escape))
        {//UGASI IGRICU!!
            // Back key: when the static Komunikacija.Chartboost flag is set, a message goes to the
            // Komunikacija object instead of opening the exit dialog.
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!KontrolaDijaloga.aktivanDijalog)
            {
                Debug.Log("ugasi igricu iz Dnevne Sobe");
                kontrolaProtokaKrozEkrane.UpaliExitDijalog();
            }
        }

        // Press: the HUD ray is tested first, and a HUD hit blocks any 3D handling for this press.
        if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
        {
            // Any new press stops the listening state before the press is handled.
            animacije.UgasiSlushanje();

            PozicijaMisPocetna = Input.mousePosition;
            
            //ubacili smo i kameru
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            // Only with no HUD hit does the 3D hit choose a gesture. Belly and head start delayed
            // checks while the character is not sick; when sick they play the refusal animation.
            // An empty hit starts the empty-space check; other 3D names wait for the release.
            if (rez2dKamera == string.Empty)
            {
                if (rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe)
                {
                    StartCoroutine("ProveriSwipeStomaka");

                    drziPristisnuto = true;
                }
                else if (rez3dKamera == "StomakKol" && KontrolaEnergija.bolestanJe)
                {
                    Debug.Log("bolestan stomak");
                    animacije.BolestanJeNece();
                }
                else if (rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe)
                {
                    StartCoroutine("ProveriSwipeGlave");
                    drziPristisnuto = true;
                }
                else if (rez3dKamera == "GlavaKol" && KontrolaEnergija.bolestanJe)
                {
                    Debug.Log("bolestan glava");
                    animacije.BolestanJeNece();
                }
                else if (rez3dKamera == string.Empty)
                {
                    StartCoroutine("ProveriSwipePrazno");

                    drziPristisnuto = true;
                }
            }
            else
            {
                // A pressed HUD button plays its pressed animation; mode 0 also remembers its name
                // for the release.
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
        {
            drziPristisnuto = false;

            //izlazna pozicija misa
            PozicijaMisKrajnja = Input.mousePosition;

            //ubacili smo i kameru
            string rez32dKamera = RaycastFunct2DCamera(Input.mousePosition);
            string rez33dKamera = RaycastFunct3DCamera(Input.mousePosition);


            if (rez2dKamera == string.Empty)
            {
                // A running gesture is closed first, in this order: stroking, empty-space swipe,
                // head-following, plain swipe; only if none is running is it a click.
                if (PoceoStomak)
                {
                    ZavrsiStomakGolicanje();
                }
                else if (PoceoSwipePrazno)
                {
                    ZavrsiSwipePrazno();
                }
                else if (pratiGlavom)
                {
                    pratiGlavom = false;

                    animacije.PustiIdle("DnevnaSoba");
                }
                else if (poceoObicanSwipe)
                {
                    poceoObicanSwipe = false;

                    Debug.Log("kraj svajp");

                    // A plain swipe counts only when released less than half a second after
                    // vremeSvajpa.
                    if (Time.time - vremeSvajpa < .5f)
                    {
                        ProveriObicanSvajp(PozicijaMisKrajnja);
                    }
                }
                else if (rez3dKamera == rez33dKamera)
                {
                    KlikNa3DObjekat(rez33dKamera);
                }               
            }
            else
            {
                // A HUD click fires only when press and release are on the same button, but the
                // button's pressed animation is reset either way.
                if (rez2dKamera == rez32dKamera)
                { 
                    KlikNa2DObjekat(rez32dKamera);
                }

                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            drziPristisnuto = false;

            //izlazna pozicija misa
            PozicijaMisKrajnja = Input.mousePosition;

            //ubacili smo i kameru
            string rez32dKamera = RaycastFunct2DCamera(Input.mousePosition);
            string rez33dKamera = RaycastFunct3DCamera(Input.mousePosition);

            //brzi klik
            if (rez32dKamera == "ScreenshotDugme")
            {
                TakeScreenshot();
            }
        }

        // Head-following: the finger offset from the mouth anchor in HUD world space is divided by
        // 1.5 and sent to the active model's animator. For example an offset of 0.9 right and 0.3
        // up gives 0.6 and 0.2.
        if (pratiGlavom)
        {
            Vector2 glava = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);

            Vector3 prstPoz = HudCamera.ScreenToWorldPoint(Input.mousePosition);

            Vector2 prst = new Vector2(prstPoz.x, prstPoz.y);

            float vodoravno = prst.x - glava.x;

            float uspravno = prst.y - glava.y;

            if (PozicijePandePoSobama.malaJeAktivna)
            {
                avatarAnimMali.SetFloat("PozicijaGlaveVodoravno", vodoravno/1.5f);
                avatarAnimMali.SetFloat("PozicijaGlaveUspravno", uspravno/1.5f);
            }
            else
            {
                avatarAnim.SetFloat("PozicijaGlaveVodoravno", vodoravno/1.5f);
                avatarAnim.SetFloat("PozicijaGlaveUspravno", uspravno/1.5f);
            }
        }
    }

    /// <summary>
    /// Press on empty space: after 0.3 s a swipe changes room; a press still held while not sick
    /// starts head-following; otherwise the room's ambient loop plays.
    /// </summary>
    IEnumerator ProveriSwipePrazno()
    {
        Debug.Log("klik u prazno");

        yield return new WaitForSeconds(0.3f);

        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
            ZavrsiSwipePrazno();
        }
        else if (drziPristisnuto && !KontrolaEnergija.bolestanJe)
        {
            pratiGlavom = true;
            animacije.ZaustaviCekanje(0);

            // Both animators get the same animation number, so whichever model is shown follows
            // the head.
            avatarAnim.SetInteger("BrojAnimacije",72);
            avatarAnimMali.SetInteger("BrojAnimacije", 72);

            Debug.Log("Drzi Pritisnuto na Prazno");
        }
		else
        {
			UpaliZvuk();
		}
    }

    /// <summary>
    /// The loop index is 73 plus the selected living-room wall, default 0; wall 0 gives 73 and wall
    /// 3 gives 76.
    /// </summary>
    private void UpaliZvuk()
    {
        int zidDnevna = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);

        int zvuciKrugSobe = 73 + zidDnevna;

        zvuci.PustiLoop(zvuciKrugSobe);
    }

    /// <summary>
    /// Samples the finger again and changes room only for horizontal swipes. With Sirina 1000 the
    /// threshold is 200: start x 800, end x 500 gives 300, which goes to the kitchen; a vertical
    /// swipe passes IspitivanjeSvajpa but matches neither branch, so nothing happens.
    /// </summary>
    private void ZavrsiSwipePrazno()
    {
        PoceoSwipePrazno = false;
        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
            //swipe levo
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5.0f))
            {
                kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
            }

                //swipe desno
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5.0f))
            {
                kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
            }
        }
    }

    /// <summary>
    /// Public so level-up code can end stroking; resets the same state as ZavrsiStomakGolicanje but
    /// plays the level-up variant of the end animation.
    /// </summary>
    public void PrekiniMazenjeZbogLevelUp()
    {
        mazisGa = false;

        Debug.Log("Zavrshio stomak PREDE zbog level up");

        PoceoStomak = false;

        animacije.ZavrshioGolicanjeIzLevelUp();
    }

    //OBICAN SWAJP
    private void ProveriObicanSvajp(Vector3 krajPozicija)
    {
        float razlika = krajPozicija.x - PozicijaMisPocetna.x;

        Debug.Log("razlika "+razlika);

        if (razlika > Screen.width/3.0f)
        {
            Debug.Log("swajp desno");
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (razlika < -(Screen.width / 3.0f))
        {
            Debug.Log("swajp levo");
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
    }

    /// <summary>
    /// Belly press: after 0.6 s a swipe does nothing here. A press still held while neither tired
    /// nor sick starts stroking; a press released earlier is handled as a belly click on release.
    /// </summary>
    IEnumerator ProveriSwipeStomaka()
    {
        yield return new WaitForSeconds(0.6f);

        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
            //NE RADI NISTA U NEKOM DELU SCENE
        }
        else if (drziPristisnuto && !KontrolaEnergija.umoranJe && !KontrolaEnergija.bolestanJe)
        {
            PoceoStomakGolicanje();
        }
    }
    /// <summary>
    /// Head press: after 0.1 s a horizontal swipe either way plays the head-hit animation. A press
    /// already released also counts as a hit, and a press still held while neither tired nor sick
    /// starts stroking.
    /// </summary>
    IEnumerator ProveriSwipeGlave()
    {
        yield return new WaitForSeconds(0.1f);

        PozicijaMisKrajnja = Input.mousePosition;

        if (IspitivanjeSvajpa())
        {
            //swipe levo
            if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5.0f))
            {
                Debug.Log("Swipe SAMAR LEVO");

                animacije.KlikNaGlavu();
            }

            //swipe desno
            else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5.0f))
            {
                Debug.Log("Swipe SAMAR DESNO");

                animacije.KlikNaGlavu();
            }
        }
        else if (!drziPristisnuto)
        {
            Debug.Log("Udarac");

            animacije.KlikNaGlavu();

            StopCoroutine("ProveriSwipeGlave");
        }
        else if (drziPristisnuto && !KontrolaEnergija.umoranJe && !KontrolaEnergija.bolestanJe)
        {
            PoceoStomakGolicanje();
        }
    }

    //STOMAK ILI GLAVA MAZENJE
    //POCELI MAZENJE
    private void PoceoStomakGolicanje()
    {
        mazisGa = true;

        Debug.Log("Poceo stomak ili glava mazenje");

        PoceoStomak = true;

        animacije.PoceoGolicanje();
    }
    //ZAVRSI MAZENJE
    private void ZavrsiStomakGolicanje()
    {
        mazisGa = false;

        Debug.Log("Zavrshio stomak ili glava mazenje");

        PoceoStomak = false;

        animacije.ZavrshioGolicanje();
    }

    /// <summary>
    /// Ignores every 3D click while KontrolaAnimacija.zabranaKlika is set. Body-part colliders play
    /// their reaction, or the refusal animation when the character is sick.
    /// </summary>
    private void KlikNa3DObjekat(string imeObjekta)
    {
        if (!KontrolaAnimacija.zabranaKlika)
        {//za stomak

            if (imeObjekta == "StomakKol")
            {
                if (!drziPristisnuto && !KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaStomak();
                }
                else if (KontrolaEnergija.bolestanJe)
                {
                    animacije.BolestanJeNece();
                }
            }
            else if (imeObjekta == "RukaLevaKol")
            {
                if (!KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaLevuRuku();
                }
                else
                {
                    animacije.BolestanJeNece();
                }
            }
            else if (imeObjekta == "RukaDesnaKol")
            {
                if (!KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaDesnuRuku();
                }
                else
                {
                    animacije.BolestanJeNece();
                }
            }
            else if (imeObjekta == "NogaDesnaKol")
            {
                if (!KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaDesnuNogu();
                }
                else
                {
                    animacije.BolestanJeNece();
                }
            }
            else if (imeObjekta == "NogaLevaKol")
            {
                if (!KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaLevuNogu();
                }
                else
                {
                    animacije.BolestanJeNece();
                }
            }
            else if (imeObjekta == "UvoColl")
            {
                if (!KontrolaEnergija.bolestanJe)
                {
                    animacije.KlikNaUsi();
                }
                else
                {
                    animacije.BolestanJeNece();
                }
            }
            else if (imeObjekta == "kokoska-telo")
            {
                Debug.Log("kokoska");
            }
            else if (imeObjekta.Contains("muzickakonzola"))
            {
                zvuci.PustiZvuk(0);

                //ukljuci music hall
                if (!KontrolaEnergija.bolestanJe)
                {
                    // The music console opens the sick dialog when sick and the tired dialog when
                    // tired; muzickaKonzola is set first so that dialog knows it came from the
                    // console.
                    if (!KontrolaEnergija.umoranJe)
                    {
                        Debug.Log("klik na hud: SlusanjeMuzDugme ");
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulazi u slusanje muzike");
                        }
                        kontrolaProtokaKrozEkrane.UpaliSlushanjeMuzikeSobu();
                    }
                    else
                    {
                        //dijalog na konzoli
                        ToTiredDijalog.muzickaKonzola = true;

                        kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
                    }
                }
                else
                {
                    kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
                }
            }
            else if (imeObjekta.Contains("minigameskonzola"))
            {
                zvuci.PustiZvuk(0);

                //ukljuci mini games
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulazi u Mini Games sa mini games konzole");
                }
                kontrolaProtokaKrozEkrane.UpaliMiniGames();
            }
        }
    }

    /// <summary>
    /// Routes a HUD click by the hit object's name; every button except the screenshot plays click
    /// sound 0 first.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta != "ScreenshotDugme")
        {
            zvuci.PustiZvuk(0);
        }

        if (imeObjekta == "KuhinjaSobaDugme")
        {
            Debug.Log("klik na hud: KuhinjaSobaDugme ");
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {//kupatilo soba
            Debug.Log("klik na hud: KupatiloSobaDugme ");
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {//spavaca soba
            Debug.Log("klik na hud: SpavacaSobaDugme ");
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "LevelDugme")
        {//level dugme
            Debug.Log("klik na hud: LevelDugme ");
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {//skrinsotDugme
            Debug.Log("klik na hud: ScreenshotDugme ");
            TakeScreenshot();
        }
        else if (imeObjekta == "SlikajSeDugme")
        {//slikanjeDugmeSoba
            Debug.Log("klik na hud: SlikajSeDugme ");
            kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {//coins holder
            Debug.Log("klik na hud: CoinsHolderDugme ");
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "SettingsDugme")
        {//settingsDugme
            Debug.Log("klik na hud: SettingsDugme ");
            kontrolaProtokaKrozEkrane.UpaliSettings();
        }
        else if (imeObjekta == "MiniGamesDugme")
        {//MINIGAME
            Debug.Log("klik na hud: MiniGamesDugme ");

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulazi u Mini Games sa dugmeta");
            }
            kontrolaProtokaKrozEkrane.UpaliMiniGames();
        }
        else if (imeObjekta == "DressUpDugme")
        {//DressUpDugme
            Debug.Log("klik na hud: DressUpDugme ");
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
        }
        else if (imeObjekta == "DecorDugme")
        {//DecorDugme
            Debug.Log("klik na hud: DecorDugme ");
            kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
        }
        else if (imeObjekta == "WatchVideosDugme")
        {
            Debug.Log("klik na hud: WatchVideosDugme ");

            animacije.UgasiSlushanje();
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            Debug.Log("klik na hud: RecordVideosDugme ");

            GameObject.Find("EveryPlayKontrola").SendMessage("SnimanjeDugme");
        }
        else if (imeObjekta == "BuyShopDugme")
        {
            Debug.Log("klik na hud: BuyShopDugme ");

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Dnevna Soba klik na InApp Purchase");
            }

            kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
        }
        else if (imeObjekta == "FreeShopDugme")
        {
            Debug.Log("klik na hud: FreeShopDugme ");
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        //Cheat buttons
        else if (imeObjekta == "Cheat1Dugme")
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecajLevel");
        }
        else if (imeObjekta == "Cheat2Dugme")
        {
            GameObject.Find("CoinsKontroler").SendMessage("PovecajBrojKoina", 500);
        }
        //klavir dugme
        else if (imeObjekta == "KlavirDugme")
        {
            if (!KontrolaEnergija.bolestanJe)
            {
                if (!KontrolaEnergija.umoranJe)
                {

                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        GameObject.Find("brojacAchivement").SendMessage("SviraoKlavir");
                    }

                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulaz u klavir");
                    }
                    Debug.Log("klik na hud: KlavirDugme ");
                    OnemoguciKlik = true;
                    animacije.SviranjeDolazak();

                    StartCoroutine("PokreniSviranje");
                }
                else
                {
                    kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
                }
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
        }
        //dugme za slusanje  muzike
        else if (imeObjekta == "SlusanjeMuzDugme")
        {
            if (!KontrolaEnergija.bolestanJe)
            {
                if (!KontrolaEnergija.umoranJe)
                {
                    Debug.Log("klik na hud: SlusanjeMuzDugme ");
                    kontrolaProtokaKrozEkrane.UpaliSlushanjeMuzikeSobu();
                }
                else
                {
                    kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
                }
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
        }
        //PKM dugme
        else if (imeObjekta == "PKMDugme")
        {
            Debug.Log("klik na hud: PKMDugme ");
            kontrolaProtokaKrozEkrane.UpaliPKMSobu();
        }
        //SARGAREPA dugme
        else if (imeObjekta == "SargarepaDugme")
        {
            if (!KontrolaEnergija.bolestanJe)
            {
                if (!KontrolaEnergija.umoranJe)
                {
                    if (PlayerPrefs.HasKey("SargarepaDijalog"))
                    {
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Pojeo Magicnu Sargarepu");
                        }

                        AktivirajSargarepu();
                    }
                    else
                    {
                        PlayerPrefs.SetInt("SargarepaDijalog", 1);
                        AktivirajDijalogSargarepa();

                    }
                }
                else
                {
                    kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
                }
            }
            else
            {
                kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
            }
        }
        //Kovceg
        else if (imeObjekta == "KovcegCeoDugme")
        {
            animacije.PustiIdle("everyPlayRecord");

            if (kovceg2.activeInHierarchy && GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Klik na poklon");
            }

            kontrolaProtokaKrozEkrane.UpaliWatchVideoDijalog();
        }
        //special offer
        else if (imeObjekta == "DiscountDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Dnevna Soba klik na Special Offer");
            }

            // Set before opening, so the special-offer dialog knows it was opened from the main
            // rooms.
            SpecialOfferDijalog.staOtvoriti = SpecialOfferDijalog.staDaOtvorimEnum.GlavneSobe;

            kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
        }
        //POTIONS
        else if (imeObjekta == "SleepDnevnaSobaPotionsDugme")
        {
            KliknutoSleepPotionsDugme();
        }
        else if (imeObjekta == "HealthDnevnaSobaPotionsDugme")
        {
            KliknutoHealthPotionsDugme();
        }
    }

    /// <summary>
    /// Public entry for eating the carrot after a short wait; stopping the coroutine by name first
    /// means repeated calls restart the 0.1 s wait instead of stacking.
    /// </summary>
    public void AktivirajSargarepuSaCekanjem()
    {
        if (GameObject.Find("brojacAchivement") != null)
        {
            GameObject.Find("brojacAchivement").SendMessage("PojeoMagicnuSargarepu");
        }

        StopCoroutine("CekanjeNaSargarepu");
        StartCoroutine("CekanjeNaSargarepu");
    }

    IEnumerator CekanjeNaSargarepu()
    {
        yield return new WaitForSeconds(0.1f);

        AktivirajSargarepu();
    }

    /// <summary>
    /// Locks clicks for the carrot animation; SargarepaAktivna unlocks them 10.6 s later.
    /// </summary>
    public void AktivirajSargarepu()
    {
        OnemoguciKlik = true;
        animacije.PustiSargarepu();

       StartCoroutine("SargarepaAktivna");
    }

    public void AktivirajDijalogSargarepa()
    {
        kontrolaProtokaKrozEkrane.UpaliSargarepaDijalog();
    }

    IEnumerator SargarepaAktivna()
    {
        yield return new WaitForSeconds(10.6f);

        OnemoguciKlik = false;
    }

    /// <summary>
    /// The piano objects appear 0.1 s after the walk-in starts and the piano screen opens 4.5 s
    /// after that, 4.6 s in total.
    /// </summary>
    IEnumerator PokreniSviranje()
    {
        yield return new WaitForSeconds(0.1f);
        
        klavir.SetActive(true);
        klavir2.SetActive(true);

        yield return new WaitForSeconds(4.5f);

        kontrolaProtokaKrozEkrane.UpaliSviranjeKlaviraSobu();
    }

    private void TakeScreenshot()
    {
        screen.Slikaj();
    }

	/// <summary>
	/// Stopped by name first so re-enabling the room never runs two checks at once.
	/// </summary>
	private void ProveriBrojPrikazanihKovcega()
	{
		StopCoroutine("ProveriZaKovceg");
		if (brojOdgledanihVidea < 2)
		{
			StartCoroutine("ProveriZaKovceg");
		}
		else
		{
			kovcegCeo.SetActive(false);
		}
	}

	/// <summary>
	/// Asks Komunikacija for video ads three times. Each time it waits one second before reading
	/// the static flags, so the checks fall at about 2, 5 and 8 s after start. The chest is shown
	/// only while nothing is bought and ads are available, and hidden otherwise.
	/// </summary>
	IEnumerator ProveriZaKovceg()
	{
		yield return new WaitForSeconds(1.0f);

		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
		}

		yield return new WaitForSeconds(1.0f);

		if (!Komunikacija.kupljeno && Komunikacija.imaVideoReklame)
		{
			kovcegCeo.SetActive(true);
			kovceg2.SetActive(true);
		}
		else
		{
			kovcegCeo.SetActive(false);
		}

		yield return new WaitForSeconds(2.0f);

		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
		}

		yield return new WaitForSeconds(1.0f);

		if (!Komunikacija.kupljeno && Komunikacija.imaVideoReklame)
		{
			kovcegCeo.SetActive(true);
			kovceg2.SetActive(true);
		}
		else
		{
			kovcegCeo.SetActive(false);
		}

		yield return new WaitForSeconds(2.0f);

		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "ostalo");
		}

		yield return new WaitForSeconds(1.0f);

		if (!Komunikacija.kupljeno && Komunikacija.imaVideoReklame)
		{
			kovcegCeo.SetActive(true);
			kovceg2.SetActive(true);
		}
		else
		{
			kovcegCeo.SetActive(false);
		}
	}

    //POTIONS
    private void PodesiPotions()
    {
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);

        sleepPotionsDugmeText.text = kolicinaNamirnicaPotions[0].ToString();
        sickPotionsDugmeText.text = kolicinaNamirnicaPotions[2].ToString();

        PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

        if (KontrolaEnergija.bolestanJe)
        {
            SickButton.SetActive(true);
            SleepButton.SetActive(false);
        }
        else
        {
            SickButton.SetActive(false);
            SleepButton.SetActive(true);
        }
    }

    /// <summary>
    /// With at least one sleep potion it plays sound 59 and decrements and saves the count before
    /// applying the effect; at zero it plays the click sound and opens the fridge screen. Either
    /// way PodesiPotions refreshes the label and buttons.
    /// </summary>
    private void KliknutoSleepPotionsDugme()
    {
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
        if (kolicinaNamirnicaPotions[0] > 0)
        {
            zvuci.PustiZvuk(59);

            Debug.Log("popij");

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Popio potion iz spavace sobe");
            }

            //smanji broj obroka
            kolicinaNamirnicaPotions[0]--;
            //cuvamo stanje
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

            //achivements
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("PopioEnergyPotion");
            }

            energije.PopioPotionEnergijaSpavanje();
            
            EfekatSleep.SetActive(true);
        }
        else
        {
            zvuci.PustiZvuk(0);
            //inapp
            kontrolaProtokaKrozEkrane.UpaliFrizider();
        }

        PodesiPotions();
    }
    /// <summary>
    /// Same flow as the sleep potion but for slot 2 and the health effect; the count is saved
    /// before energije applies it.
    /// </summary>
    private void KliknutoHealthPotionsDugme()
    {
        kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
        if (kolicinaNamirnicaPotions[2] > 0)
        {
            zvuci.PustiZvuk(59);

            Debug.Log("popij");

            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Popio potion iz spavace sobe");
            }

            //smanji broj obroka
            kolicinaNamirnicaPotions[2]--;
            //cuvamo stanje
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
            energije.PopioPotionHealth();

            //achivements
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("PopioHealthPotion");
            }

            EfekatSick.SetActive(true);
        }
        else
        {
            zvuci.PustiZvuk(0);
            //inapp
            kontrolaProtokaKrozEkrane.UpaliFrizider();
        }
        PodesiPotions();
    }

    //OSTALO
    void OnApplicationPause(bool arg)
    {
        if (arg)
        {
        }

        if (!arg)
        {
        }
    }

    //da li je bio svajp
    private bool IspitivanjeSvajpa()
    {
        //swipe levo
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5.0f))
        {
            return true;
        }

        //swipe desno
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5.0f))
        {
            return true;
        }

        //swipe dole
        if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina / 5.0f))
        {
            return true;
        }

        //swipe gore
        if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -(Sirina / 5.0f))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Mode 0 stores the pressed name in pom and sets "dugmePritisnuto"; any other mode clears it
    /// on the object named in pom, ignoring arg, so the button pressed is the one released even if
    /// the finger moved.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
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

    //flipUI
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }

        return string.Empty;

    }

    //flipUI
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30.0f))
        {

            return hit.transform.name;
        }

        return string.Empty;

    }
}
