/*
 * Runs the kitchen room's input handling. Each frame it raycasts the pointer through the HUD
 * camera and the main camera and keeps the names of the objects hit at press time. On release it
 * compares them with the names hit at release time, so HUD button taps, 3D taps, head taps and
 * quick horizontal swipes go to KontrolaProtokaKrozEkrane, KontrolaAnimacija or room changes. A
 * HUD object whose name contains "Hrana" can be dragged: it follows the pointer while both avatar
 * animators turn the head toward it. Dropping it near pozicijaUsta feeds the panda through
 * KontrolaEnergija, KontrolaHraneNova and sound, effect and achievement messages. OnEnable places
 * the model and mouth for the small or big panda and picks an opening animation, while OnDisable
 * undoes a drag in progress and hides room UI.
 */
using UnityEngine;

public class KuhinjaSoba : MonoBehaviour
{
    /// <summary>
    /// Turned on and moved to the food's starting position when an ordinary food, not a potion, is
    /// eaten.
    /// </summary>
    public GameObject efekatHrana;

    public KontrolaAnimacija animacije;
    public Transform Panda3DModel;
    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaEnergija energije;

    public KontrolaZvuka zvuci;
    public KontrolaHraneNova kontrolaHrane;
    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;

    /// <summary>
    /// Plate animators; the arrow buttons fire the same trigger on every one of them before
    /// KontrolaHraneNova shifts its food.
    /// </summary>
    public Animator[] tanjiriAnim;
    public GameObject AktivnoDugmeZaSobu;
    public GameObject baloncicKupatilo;

    /// <summary>
    /// Name of the HUD object hit at the last press, or an empty string if nothing was hit. It is
    /// kept until release so the release branch and the button animation use the press target.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;
    private bool PoceoSwipe;
    private bool PoceoGlava;

    /// <summary>
    /// Pointer position at press; ProveriObicanSvajp, ZavrshiSwipe and IspitivanjeSvajpa measure
    /// the drag from here.
    /// </summary>
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    private Vector3 PozicijaKlika;
    /// <summary>
    /// Screen width read once in Start; ZavrshiSwipe and IspitivanjeSvajpa use a fifth of it as
    /// their swipe threshold.
    /// </summary>
    private float Sirina;

    private bool drziPristisnuto;
    private bool poceoHrana;
    private Vector3 pocetnaPozHrana;
    /// <summary>
    /// Distance in the HUD camera's x/y plane between the pointer and the mouth, refreshed on every
    /// drag frame; ZavrshioJeHranu compares it with 0.85 on release.
    /// </summary>
    private float razdaljinaOdUsta;
    private Transform hranaJedna;
    public Transform pozicijaUsta;
    public Animator avatarAnim;
    public Animator avatarAnimMali;

    /// <summary>
    /// Set the first time a drag frame plays the refusal animation, so it does not restart every
    /// frame; ZavrshioJeHranu clears it at the end of each drop.
    /// </summary>
    private bool neceDaJede;
    private bool klikNahranu;
    private bool prekoGranice;
    private float brzinaKretanja;

    /// <summary>
    /// Set by a press on empty space; the release counts it as a swipe only if it comes within 0.5
    /// seconds of vremeSvajpa.
    /// </summary>
    private bool poceoObicanSwipe;
    private float vremeSvajpa;

    public PozicijePandePoSobama pozicijaPoSobama;
    public Transform velicinaMale;
    public GameObject efekatPotionHealth;
    public GameObject efekatPotionHungry;
    public GameObject efekatPotionSleep;
    public GameObject friziderDugme;
    public ScreenShotKontroler screen;
    private float granica = 1.0f;
    /// <summary>
    /// Name of the button pressed last; AnimacijaDugmeta clears the pressed state on this object at
    /// release.
    /// </summary>
    private string pom = string.Empty;


	void OnEnable () {
        // Two local mouth positions that differ only in y: index 0 is used when the small panda is
        // active, index 1 otherwise.
        Vector3[] Holderi = new Vector3[]{new Vector3(100f,-0.583f,-0.262f) ,new Vector3(100f,1f,-0.262f)};
        RenderSettings.ambientLight = Color.white;
        velicinaMale.localScale = new Vector3(1.4f,1.4f,1.4f);
        if(PozicijePandePoSobama.malaJeAktivna) {
            pozicijaUsta.localPosition = Holderi[0];
            Panda3DModel.position = new Vector3(0f, 0.027f, 0f);
        } else {
            pozicijaUsta.localPosition = Holderi[1];
            Panda3DModel.position = PozicijePandePoSobama.PozKuhinja;
        }
        AktivnoDugmeZaSobu.SetActive(true);
        // Plays the entry animation only after the model has been placed above.
        PustiAnimacijuAkojeEnergijaSobePuna();
    }

    /// <summary>
    /// Repeats OnEnable's scale and placement step without touching the ambient light, the room
    /// button or the animations, so size and mouth position can be reapplied while the room stays
    /// enabled.
    /// </summary>
    public void PromeniOpetVelicinu(){
     Vector3[] Holderi = new Vector3[]{new Vector3(100f,-0.583f,-0.262f) ,new Vector3(100f,1f,-0.262f)};
        velicinaMale.localScale = new Vector3(1.4f,1.4f,1.4f);
        if(PozicijePandePoSobama.malaJeAktivna) {
            pozicijaUsta.localPosition = Holderi[0];
            Panda3DModel.position = new Vector3(0f, 0.027f, 0f);
        } else {
            pozicijaUsta.localPosition = Holderi[1];
            Panda3DModel.position = PozicijePandePoSobama.PozKuhinja;
        }
    }

    void OnDisable() {
        // All cleanup depends on GPlaySkripta.mozeDisable; when it is false, disabling leaves drag
        // state, buttons and bubbles as they were.
        if(GPlaySkripta.mozeDisable) {
            pozicijaPoSobama.ZatvorenaKuhinja();
            // A drag still in progress would leave the food floating under the last pointer
            // position, so it is sent back to where it was picked up.
            if (poceoHrana)
            {
                poceoHrana = false;
                hranaJedna.position = pocetnaPozHrana;
            }
            // Flushes PlayerPrefs to disk when the room closes.
            PlayerPrefs.Save();
            // StopCoroutine with a string stops coroutines of that name that were started on this
            // component with the same string.
            StopCoroutine("ZvukNaHranu");
            StopCoroutine("IspitajDaLiJeKlik");
            if (AktivnoDugmeZaSobu != null)
            {
                if (AktivnoDugmeZaSobu.activeInHierarchy)
                {
                    AktivnoDugmeZaSobu.SetActive(false);
                }
            }

            if (baloncicKupatilo != null) {
                baloncicKupatilo.SetActive(false);
            }
        }
    }

    void Start ()
    {
        Sirina = Screen.width;
    }

    /// <summary>
    /// Checks the pending flags in priority order: clothing change, then decor change, then
    /// level-up, then full kitchen energy, else the default idle. Only the first matching flag is
    /// cleared and animated.
    /// </summary>
    private void PustiAnimacijuAkojeEnergijaSobePuna() {
        if(DressUpSoba.promenioOdecu) {
            Debug.Log("Promenio odecu$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
            DressUpSoba.promenioOdecu = false;
            animacije.PromenioOdecu();
        }else
        if(KontrolaAnimacija.promenioNestoUSobi) {
            KontrolaAnimacija.promenioNestoUSobi = false;
            animacije.PromenioDecorSoba();
        }else
        if(LevelUpEkran.dostigaoNoviNivo) {
            LevelUpEkran.dostigaoNoviNivo = false;
            animacije.LevelUpAnim();
        }else
        if( energije.VratiEnergijuKuhinja() == 100 ) {
            animacije.PustiIdle("promenaSobe");
        }else {
            animacije.PustiIdle("KuhinjaSoba - Idle");
        }
        // The level-up flag is cleared in every case. If promenioOdecu and dostigaoNoviNivo are
        // both set, only the clothing animation plays and the level-up is dropped.
        LevelUpEkran.dostigaoNoviNivo = false;
    }

	void Update ()
    {
        // Escape first sends SkloniChartboost to the Komunikacija object while
        // Komunikacija.Chartboost is set. Otherwise it opens the exit dialog only if no dialog is
        // active.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if(Komunikacija.Chartboost) {
                 GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            }else
            if(!KontrolaDijaloga.aktivanDijalog) {
                Debug.Log("ugasi igricu iz Kuhinje");
                kontrolaProtokaKrozEkrane.UpaliExitDijalog();
            }
        }
        // Press phase: stops the listening animation, stores the start point and raycasts both
        // cameras. A HUD hit takes precedence over anything behind it in 3D.
        if(Input.GetMouseButtonDown(0)) {
            animacije.UgasiSlushanje();
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            //Animacija dugmeta
            AnimacijaDugmeta(rez2dKamera, 0);
            // Head and swipe gestures start only when no HUD object was hit and the panda is not
            // sick; while it is sick, any press off the HUD plays the refusal instead.
            if(rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe) {
                if(rez3dKamera == "GlavaKol") {
                    //Pokretanje galva
                    PoceoGlava = true;
                }else if(rez3dKamera == string.Empty) {
                    Debug.Log("pocetak svajp");
                    poceoObicanSwipe = true;
                    vremeSvajpa = Time.time;
                }
            }else if (rez2dKamera == string.Empty && KontrolaEnergija.bolestanJe) {
                //"Da nahranim bolestnu Pandu"
                animacije.BolestanJeNece();
            }
            else if(rez2dKamera.Contains("Hrana")) {
                // Any HUD object whose name contains "Hrana" is treated as food. It is looked up
                // again by name, so the first object in the scene with that name is the one
                // dragged.
                PozicijaKlika = Input.mousePosition;
                hranaJedna = GameObject.Find(rez2dKamera).transform;
                pocetnaPozHrana = hranaJedna.position;
                poceoHrana = true;
                PoceoJeHranu();
            }
        }
        // Drag phase, every frame while food is held: the item is placed at the pointer, 10 units
        // in front of the HUD camera.
        if(poceoHrana) {
            Vector3 pomocni = hranaJedna.position;
            hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
            Vector2 pozUsta = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
            Vector3 temp = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 pozTrenutna = new Vector2(temp.x,temp.y);
            //animacija glave
            float razX = pozTrenutna.x - pozUsta.x;
            float razY = pozTrenutna.y - pozUsta.y;
            razdaljinaOdUsta = Vector2.Distance(pozUsta,pozTrenutna);
            avatarAnim.SetFloat("PozicijaGlaveVodoravno",razX/1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno",razY/1.5f);
            avatarAnimMali.SetFloat("PozicijaGlaveVodoravno",razX/1.5f);
            avatarAnimMali.SetFloat("PozicijaGlaveUspravno",razY/1.5f);
            
            // Refusal checks in order: kitchen energy at 100 or more, bathroom energy below 10
            // (which also shows the bathroom bubble), or sickness. Items named with "HranaPotions"
            // skip all three, and neceDaJede limits the refusal to once per drag.
            if( energije.VratiEnergijuKuhinja() >= 100 && !neceDaJede && !hranaJedna.name.Contains("HranaPotions") ) {
                //NE JEDE PISKI MU SE
                neceDaJede = true;
                animacije.NeceViseDajede();
            }
            else if ( energije.VratiEnergijuKupatilo() <10 && !neceDaJede && !hranaJedna.name.Contains("HranaPotions") ) {
                //Ubaci balonce za nedolazenje u kupatilo
                baloncicKupatilo.SetActive(true);
                neceDaJede = true;
                animacije.NeceViseDajede();
            }
            else if( KontrolaEnergija.bolestanJe && !neceDaJede && !hranaJedna.name.Contains("HranaPotions") ) {
                Debug.Log("Ubaci balonce za health potion");
                neceDaJede = true;
                animacije.NeceViseDajede();
            }
        }
        // Release phase: a second raycast gets the object under the release point, so a tap counts
        // only when press and release hit the same object.
        if(Input.GetMouseButtonUp(0)) {
            PozicijaMisKrajnja = Input.mousePosition;
            string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
            drziPristisnuto = false;
            // A food drag ends here before any button or gesture is checked.
            if(poceoHrana) {
                ZavrshioJeHranu();
                poceoHrana = false;
            }else if(rez2dKamera == string.Empty) {
                // A head press always calls Glava on release, wherever the pointer ends.
                if(PoceoGlava) {
                    Glava();
                }else 
                if(poceoObicanSwipe) {

                     poceoObicanSwipe = false;
                     Debug.Log("kraj svajp");
                    // Presses held 0.5 seconds or longer are ignored as swipes.
                    if (Time.time - vremeSvajpa < 0.5f)
                            ProveriObicanSvajp(PozicijaMisKrajnja);
                }
                else if(rez3dKamera == rez3dKamera2) {
                    // Only the ear collider reacts; other names are just logged.
                    KlikNa3DObjekat(rez3dKamera);
                }
            }else if(rez2dKamera == rez2dKamera2) {
                // Releasing on a different HUD object, or off the HUD, cancels the button action.
                KlikNa2DObjekat(rez2dKamera);
            }
            // Clears the pressed look on the button remembered at press time.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    /// <summary>
    /// Checks only the horizontal drag against a third of the width. With a width of 1080, a drag
    /// from 100 to 500 (+400) opens the living room, 600 to 150 (-450) opens the bathroom, and
    /// vertical movement is never checked.
    /// </summary>
    private void ProveriObicanSvajp(Vector3 krajPozicija) {
        float razlika = krajPozicija.x - PozicijaMisPocetna.x;
        Debug.Log("razlika " + razlika);
        if (razlika > Screen.width / 3f)
        {
            //SWIPE DESNO
            Debug.Log("swajp desno");
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }
        else if (razlika < -Screen.width / 3f)
        {
            //SWIPE LEVO
            Debug.Log("swajp levo");
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
    }

    /// <summary>
    /// Stops the waiting animation and sets BrojAnimacije to 37 on both avatar animators when a
    /// food drag starts.
    /// </summary>
    private void PoceoJeHranu(){
        animacije.ZaustaviCekanje(0);
        avatarAnim.SetInteger("BrojAnimacije",37);
        avatarAnimMali.SetInteger("BrojAnimacije", 37);
        Debug.Log("PoceoJeHranu " + GameObject.Find(rez2dKamera).gameObject.name);
        hranaJedna = GameObject.Find(rez2dKamera).transform;
        pocetnaPozHrana = hranaJedna.position;
    }

    /// <summary>
    /// Drop handling: only drops within 0.85 of the mouth count. Potions are always consumed.
    /// Ordinary food needs kitchen energy below 100, bathroom energy at 10 or more and no sickness.
    /// For example, kitchen 95 and bathroom 12 eats the food, calls DodajEnergijuKuhinja(10) and
    /// SmanjiEnergijuKupatilo(3).
    /// </summary>
    private void ZavrshioJeHranu() {
        Debug.Log("razdaljina je: " +razdaljinaOdUsta);
        if(razdaljinaOdUsta < 0.85f) {
            if(hranaJedna.name.Contains("HranaPotions")) {
                PojeoHranuSaImenom(hranaJedna.name);
                hranaJedna.position = pocetnaPozHrana;
                animacije.JedeKrace();
                Debug.Log("PojeoJeHranu generishi drugu ako ima");
                // The item is hidden before KontrolaHraneNova is told, by name, which item was
                // eaten.
                hranaJedna.gameObject.SetActive(false);
                kontrolaHrane.PojeoHranu( hranaJedna.name );
            }
            else
            if(energije.VratiEnergijuKuhinja() < 100 && energije.VratiEnergijuKupatilo() >= 10 && !KontrolaEnergija.bolestanJe ) {
                PojeoHranuSaImenom(hranaJedna.name);
                hranaJedna.position = pocetnaPozHrana;
                animacije.JedeKrace();
                Debug.Log("PojeoJeHranu generishi drugu ako ima");
                efekatHrana.SetActive(true);
                efekatHrana.transform.position = pocetnaPozHrana;
                hranaJedna.gameObject.SetActive(false);
                kontrolaHrane.PojeoHranu( hranaJedna.name );
                energije.DodajEnergijuKuhinja( 10 );
                // Potrosi malo energije iz kupatila
                energije.SmanjiEnergijuKupatilo(3);
            }
            else if(energije.VratiEnergijuKupatilo() < 10 ) {
                Debug.Log("NECE DA JEDE PISKI MU SE");
                if (baloncicKupatilo != null)
                {
                    baloncicKupatilo.SetActive(false);
                }
                animacije.PustiIdle("hrana");
                hranaJedna.position = pocetnaPozHrana;
            }else {
                Debug.Log("nije gladan");
                if(!neceDaJede) {
                    animacije.NeceViseDajede();
                }
                hranaJedna.position = pocetnaPozHrana;
            }
        }else {
            // A drop too far from the mouth returns the food and plays the idle with "hrana" and
            // then with "NijePojeoHranu".
            animacije.PustiIdle("hrana");
            hranaJedna.position = pocetnaPozHrana;
            Debug.Log("NijePojeoHranu");
            animacije.PustiIdle("NijePojeoHranu");
        }
        // Clears the once-per-drag refusal guard so the next drag starts fresh.
        neceDaJede = false;
    }

    /// <summary>
    /// Ordinary food, matched by category name part, plays sound 9. Eight exact item names also
    /// send PovecajAchZa1 with 10 to 17 to brojacAchivement, if that object exists. Potions are
    /// told apart by the digit after "HranaPotions".
    /// </summary>
    private void PojeoHranuSaImenom(string ime){
        if(ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") || ime.Contains("HranaMeals") || ime.Contains("HranaSweet") || ime.Contains("HranaVeggies")) {
            zvuci.PustiZvuk(9);
            if( ime == "HranaFast2") {
                if (GameObject.Find("brojacAchivement"))
                {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajAchZa1",10);
                }
            }else 
            if(ime == "HranaFruits3") {
                if (GameObject.Find("brojacAchivement"))
                {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajAchZa1",11);
                }
            }else
            if(ime == "HranaSweet0") {
                if (GameObject.Find("brojacAchivement"))
                {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajAchZa1",12);
                }
            }else
            if(ime == "HranaMeals1") {
                if (GameObject.Find("brojacAchivement"))
                {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajAchZa1",13);
                }
            }else
            if(ime == "HranaMeals4") {
                if (GameObject.Find("brojacAchivement"))
                {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajAchZa1",14);
                }
            }else
            if(ime == "HranaVeggies7") {
                if (GameObject.Find("brojacAchivement"))
                {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajAchZa1",15);
                }
            }else
            if(ime == "HranaDrinks1") {
                if (GameObject.Find("brojacAchivement"))
                {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajAchZa1",16);
                }
            }else
            if(ime == "HranaDrinks6") {
                if (GameObject.Find("brojacAchivement"))
                {
                    GameObject.Find("brojacAchivement").SendMessage("PovecajAchZa1",17);
                }
            }
        }
        else
        if(ime.Contains("HranaPotions0")){
            // Potion za dobri Sleep
            efekatPotionSleep.SetActive(true);
            // Each potion branch plays sound 59, sends a log message to Komunikacija and an
            // achievement message to brojacAchivement if they exist, and calls its
            // KontrolaEnergija method. The size potion has no effect object.
            zvuci.PustiZvuk(59);
            Debug.Log("pojeo sleep");
            if (GameObject.Find("Komunikacija"))
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Popio Energy Potion iz kuhinje");
            }
            if(GameObject.Find("brojacAchivement")) {
                GameObject.Find("brojacAchivement").SendMessage("PopioEnergyPotion");
            }
                energije.PopioPotionEnergijaSpavanje();
        }else 
        if(ime.Contains("HranaPotions1")) {
            efekatPotionHungry.SetActive(true);
            zvuci.PustiZvuk(59);
            if (GameObject.Find("Komunikacija"))
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Popio Hungry Potion iz kuhinje");
            }
            energije.PopioPotionHungry();
            if(GameObject.Find("brojacAchivement")) {
                GameObject.Find("brojacAchivement").SendMessage("PopioHungryPotion");
            }
        }else 
        if(ime.Contains("HranaPotions2")) {
            efekatPotionHealth.SetActive(true);
            zvuci.PustiZvuk(59);
            if (GameObject.Find("Komunikacija"))
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Popio Health Potion iz kuhinje");
            }
            energije.PopioPotionHealth();
            if(GameObject.Find("brojacAchivement")) {
                GameObject.Find("brojacAchivement").SendMessage("PopioHealthPotion");
            }
        }else 
        if(ime.Contains("HranaPotions3")) {
            zvuci.PustiZvuk(59);
            if (GameObject.Find("Komunikacija"))
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Popio Size Potion iz kuhinje");
            }
            if(GameObject.Find("brojacAchivement")) {
                GameObject.Find("brojacAchivement").SendMessage("BackToBabyAch");
            }
            energije.PopioPotionSize();
        }
        Debug.Log("PojeoHranuSaImenom " + ime);
    }

    private void KlikNa3DObjekat(string imeObjekta){

        Debug.Log("Kuhinja Soba klika na : " + imeObjekta);

        if(imeObjekta == "UvoColl") {
            //animacija da zvrci usima
            animacije.KlikNaUsi();
        }
    }

    /// <summary>
    /// Every button except the screenshot one plays click sound 0. Dispatch is by exact object
    /// name, so an unlisted name only plays the sound.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta){

        if(imeObjekta != "ScreenshotDugme") {
            zvuci.PustiZvuk(0);
        }
        if( imeObjekta == "DnevnaSobaDugme"){
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }else 
        if( imeObjekta == "KupatiloSobaDugme") {
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }else
        if( imeObjekta == "SpavacaSobaDugme") {
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }else
        if( imeObjekta == "LevelDugme" ) {
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }else
        if( imeObjekta == "ScreenshotDugme" ) {
            TakeScreenshot();
        }else
        if( imeObjekta == "SlikajSeDugme" ) {
            kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
        }else
        if( imeObjekta == "CoinsHolderDugme" ) {
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }else
        if(imeObjekta == "SettingsDugme") {
            kontrolaProtokaKrozEkrane.UpaliSettings();
        }else
        if (imeObjekta == "MiniGamesDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliMiniGames();
        }else
        if (imeObjekta == "DressUpDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
        }else
        if (imeObjekta == "DecorDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliDecorSobuKuhinju();
        }else
        if(imeObjekta == "WatchVideosDugme") {
            animacije.UgasiSlushanje();
        }else 
        if( imeObjekta == "BuyShopDugme" ) {
            Debug.Log("klik na hud: BuyShopDugme ");
            if (GameObject.Find("Komunikacija")) {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Kuhinja Soba klik na InApp Purchase");
            }
            kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
        }else if( imeObjekta == "FreeShopDugme" ) {
            Debug.Log("klik na hud: FreeShopDugme ");
            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }else 
        if( imeObjekta == "RecordVideosDugme" ) {
            Debug.Log("klik na hud: RecordVideosDugme ");
            GameObject.Find("EveryPlayKontrola").SendMessage("SnimanjeDugme");
        }else
        if( imeObjekta == "StrelicaLevoDugme" ) {
            PomeriLevo();
        }else
        if (imeObjekta == "StrelicaDesnoDugme")
        {
            PomeriDesno();
        }else
        if( imeObjekta == "PotionsDugme" ) {
            // Stops the fridge button's blinking before the fridge screen opens.
            friziderDugme.GetComponent<Animator>().SetBool("treperiDugme", false);
            kontrolaProtokaKrozEkrane.UpaliFrizider();
        }else if( imeObjekta == "DiscountDugme" ) {
            if(GameObject.Find("Komunikacija")) {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","Kuhinja Soba klik na Special Offer");
            }
            // The target is set on SpecialOfferDijalog before UpaliSpecialOffer opens the dialog.
            SpecialOfferDijalog.staOtvoriti = SpecialOfferDijalog.staDaOtvorimEnum.GlavneSobe;
            kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
        }

    }

    /// <summary>
    /// Fires the same trigger on every plate, then lets KontrolaHraneNova shift its food.
    /// </summary>
    private void PomeriLevo() {
        for (int i = 0; i < tanjiriAnim.Length; i++)
        {
            tanjiriAnim[i].SetTrigger("idiLevo");
        }
        kontrolaHrane.StrelicaLevo();
    }

    private void PomeriDesno() {
        for (int i = 0; i < tanjiriAnim.Length; i++)
        {
            tanjiriAnim[i].SetTrigger("idiDesno");
        }
        kontrolaHrane.StrelicaDesno();
    }

    private void TakeScreenshot(){
        screen.Slikaj();
    }

    /// <summary>
    /// Public; plays the head animation and ends the head gesture started at press.
    /// </summary>
    public void Glava (){
        animacije.KlikNaGlavu();
        PoceoGlava = false;
    }

    /// <summary>
    /// Uses a fifth of Sirina in both axes, so vertical swipes are also measured against width.
    /// With a width of 1000, a drag beyond 200 pixels counts, horizontal first. Only swipes that
    /// started on GlavaKol animate; the rest just log a message.
    /// </summary>
    public void ZavrshiSwipe (){
        PozicijaMisKrajnja = Input.mousePosition;
        PoceoSwipe = false;
        if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x  > Sirina/5 ) {
            if(rez3dKamera == "GlavaKol") {
                animacije.KlikNaGlavu();
            }else {
                Debug.Log("Animacija:SwipeLevo");
            }
        }else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < - Sirina/5 ) {
            if(rez3dKamera == "GlavaKol") {
                animacije.KlikNaGlavu();
            }else {
                Debug.Log("Animacija:SwipeDesno");
            }
        }else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5) {
            //svajp dole
            Debug.Log("SWIPE DOLE");
        }else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < - Sirina/5) {
            //svajp gore
            Debug.Log("SWIPE GORE");
        }
    }

    /// <summary>
    /// With on equal to 0, it remembers the name and sets dugmePritisnuto to true on that object's
    /// Animator. Any other value clears it on the remembered object. Objects without an Animator
    /// are skipped.
    /// </summary>
    private void AnimacijaDugmeta( string arg, int on) {
        if(on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        } else {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Casts from the HUD camera up to 30 units and returns the name of the first collider hit, or
    /// an empty string. The raycast uses no layer mask, so any collider in range can answer.
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach) {
        Ray ray;
        RaycastHit hit;
        ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );
        if (Physics.Raycast(ray, out hit, 30f)) {
            return hit.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Same as the HUD raycast but through MainCamera; its result is compared with names such as
    /// "GlavaKol" and "UvoColl".
    /// </summary>
    private string RaycastFunct3DCamera(Vector3 tach) {
        Ray ray;
        RaycastHit hit;
        ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f );
        
        if (Physics.Raycast(ray, out hit, 30f)) {
            return hit.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Uses the same thresholds as ZavrshiSwipe and returns true if the drag passes a fifth of the
    /// width on either axis.
    /// </summary>
    private bool IspitivanjeSvajpa () {
        if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x  > Sirina/5 ) {
            return true;
        }else if(PozicijaMisPocetna.x - PozicijaMisKrajnja.x < - Sirina/5 ) {
            return true;
        }else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5) {
            //svajp dole
            return true;
        }else if(PozicijaMisPocetna.y - PozicijaMisKrajnja.y < - Sirina/5) {
            //svajp gore
            return true;
        }
        return false;
    }
}
