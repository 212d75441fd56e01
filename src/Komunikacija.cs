/*
 * Bridges the Unity game and its host Android activity, and keeps the shared start-up and purchase
 * state in PlayerPrefs and static fields. Outgoing requests go through PozoviEclipse,
 * RazneFunkcije and the share methods, which call a named method on the current activity. Replies
 * come back into the public string-argument methods. Those methods set static flags that other
 * scripts read, update PlayerPrefs, or forward a message to a named scene object with SendMessage.
 * Start runs once, keeps this object across scene loads, restores saved textures and purchase
 * state, and arms the resume checks in OnApplicationPause. UpaliIgru runs PodesiNaPocetku before
 * it reads the session counter that this method updates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Komunikacija : MonoBehaviour
{
    public GameObject mikrofonEkran;
    bool upaliMikrofon;
    /// <summary>
    /// Static, so scene scripts can read it without a reference to this object;
    /// PrikaziMicGlavnaScena sets it to true only for the argument "prikazi".
    /// </summary>
    public static bool upaliMikrofonGlavnaScena;
    /// <summary>
    /// Becomes true when Start finds KupioIgru equal to 1 or when a purchase callback arrives;
    /// while true, Reklame and ProveriVideoReklame send nothing to the activity.
    /// </summary>
    public static bool kupljeno;
    public static bool prikaziSpecial;
    public static bool Chartboost;
    /// <summary>
    /// Holds the last answer from ProverioVideoReklame: true only for the reply "ima".
    /// </summary>
    public static bool imaVideoReklame;
    public static bool upaliVolumeEkran;
    /// <summary>
    /// PustiVideoReklame and UgasiZvukZaVideoReklame set this to true; UpaliZvukZaVideoReklame and
    /// OdgledaoVideoReklame clear it.
    /// </summary>
    public static bool blokirajSlusanjeZbogVidea;
    public GameObject xmlObjekat;
    public GameObject loader;
    public GameObject loaderKaIntro;
    /// <summary>
    /// Set by UpaliIgru, PodesiJezik and both PrikaziMic methods; once it is true,
    /// UcitajGlavnuScenuIzUnity does nothing, so the scene is started only once.
    /// </summary>
    bool poceoUcitavanjeScene;
    /// <summary>
    /// These two price texts are shown until the activity answers ProveriCene through
    /// CenaFullGameText and CenaSpecial.
    /// </summary>
    public static string CenaFullGame = "$4.99";
    public static string CenaSpecialOffer = "$2.99";
    public static bool kasvetanUredjaj = true;
    /// <summary>
    /// Starts as true, so Reklame may ask for ads before the first ProverioNet reply has come in.
    /// </summary>
    public static bool ImaNet = true;
    public static bool notifDozvojene = true;
    /// <summary>
    /// Cleared just before control passes to native screens (ads, shares, video, RazneFunkcije);
    /// set back to true by UpaliIgru and on every resume in OnApplicationPause.
    /// </summary>
    public static bool moguNotifikacije = true;
    public static int dobitakVideo = 100;
    /// <summary>
    /// The native calls in PozoviEclipse, RazneFunkcije and LogujFlurryDogadjaj run only while this
    /// is false.
    /// </summary>
    bool izunity;

    public static bool test;

    /// <summary>
    /// Set to true in Start with even odds; no method in this class clears it.
    /// </summary>
    public static bool aktivirajPrviKovceg;

    /// <summary>
    /// Mirrors the last value passed to OnReadyForRecording.
    /// </summary>
    public static bool everyPlaySpreman;

    /// <summary>
    /// Start fills this texture from tempPhoto.png when that file exists, and OcistiSminku resets
    /// it to opaque white.
    /// </summary>
    public Texture2D novaTekstura;
    public Texture2D novaTeksturaGlitter;
    /// <summary>
    /// Holds the session count that PodesiNaPocetku writes back to PlayerPrefs.
    /// </summary>
    int pom;
    public GPlaySkripta saljiSkor;
    KontrolaZvuka zvuci;

    /// <summary>
    /// Subscribed to Everyplay.ReadyForRecording in Start. On true it records readiness and asks
    /// the EveryPlayKontrola object, if one is in the scene, to refresh its state; on false it only
    /// clears the flag.
    /// </summary>
    public void OnReadyForRecording(bool enabled)
    {
        if (enabled)
        {
            everyPlaySpreman = true;
            // DontRequireReceiver keeps SendMessage from logging an error when the found object
            // has no OsveziStanjeEveryPlay method.
            if (GameObject.Find("EveryPlayKontrola") != null)
            {
                GameObject.Find("EveryPlayKontrola").SendMessage("OsveziStanjeEveryPlay", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            everyPlaySpreman = false;
        }
    }
    /// <summary>
    /// Deletes both saved temp images and fills both live textures with white. The next Start
    /// therefore finds no file to load and keeps whatever the textures hold.
    /// </summary>
    void OcistiSminku()
    {
        Debug.Log("-------- OCISTI SMINKU ---------");
        string fileName = Application.persistentDataPath + "/Slike/tempPhoto.png";
        if (System.IO.File.Exists(fileName))
        {
            System.IO.File.Delete(fileName);
        }
        // 1024*1024 = 1,048,576 entries. SetPixels32 needs an array as long as the texture's pixel
        // count, so both textures are expected to be 1024 by 1024.
        Color32[] resetColorArray = new Color32[1024*1024];

        // All four channels are 255, so every pixel becomes opaque white.
        byte resetAlpha = 255;


        for (int i = 0; i < resetColorArray.Length; i++)
        {
            resetColorArray[i] = new Color32(resetAlpha, resetAlpha, resetAlpha, resetAlpha);
        }

        // Apply uploads the changed pixels to the GPU; until it runs, the reset is not visible on
        // screen.
        novaTekstura.SetPixels32(resetColorArray);
        novaTekstura.Apply();
        string fileNameGlitter = Application.persistentDataPath + "/Slike/tempPhotoGlitter.png";
        if (System.IO.File.Exists(fileNameGlitter))
        {
            System.IO.File.Delete(fileNameGlitter);
        }
        novaTeksturaGlitter.SetPixels32(resetColorArray);
        novaTeksturaGlitter.Apply();
    }

    /// <summary>
    /// Unity calls this after each scene load. Only scene index 1 reports "OtvorioGlavnuScenu" to
    /// the activity.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level == 1)
        {
            Debug.LogWarning("OtvorioGlavnuScenu");
            PozoviEclipse("OtvorioGlavnuScenu","aaa");
        }
    }
    /// <summary>
    /// Order matters here. The Everyplay handler is subscribed first, textures are restored before
    /// anything can draw them, DontDestroyOnLoad keeps this bridge alive for later scenes, and
    /// pauza is set last.
    /// </summary>
    void Start()
    {
        Application.targetFrameRate = 300;

        Everyplay.ReadyForRecording += OnReadyForRecording;

        // Random.Range with int arguments excludes the upper bound, so it yields 0 to 99; values 0
        // to 49 set the flag, which gives 50 in 100 odds.
        if (Random.Range(0, 100) < 50)
        {
            aktivirajPrviKovceg = true;
        }

        // The Slike folder must exist before the temp images can be written into it or read from
        // it.
        if (!System.IO.Directory.Exists(Application.persistentDataPath + "/Slike"))
        {
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/Slike");
        }

        string fileName = Application.persistentDataPath + "/Slike/tempPhoto.png";
        if (System.IO.File.Exists(fileName))
        {
            byte[] bytes = System.IO.File.ReadAllBytes(fileName);
            // LoadImage decodes the PNG and replaces the texture's contents and size with those of
            // the decoded image.
            novaTekstura.LoadImage(bytes);
        }

        string fileNameGlitter = Application.persistentDataPath + "/Slike/tempPhotoGlitter.png";
        if (System.IO.File.Exists(fileNameGlitter))
        {
            byte[] bytesGlitter = System.IO.File.ReadAllBytes(fileNameGlitter);
            novaTeksturaGlitter.LoadImage(bytesGlitter);
        }

        OtkaziNotifikacije();

        // Keeps the screen from dimming or locking while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Without this, the next scene load would destroy the bridge, and OnLevelWasLoaded, the
        // pause checks and the native replies would have no receiver.
        DontDestroyOnLoad(this.gameObject);

        // Restores the purchase flag on every launch, so ads stay off without waiting for a
        // purchase callback.
        if (PlayerPrefs.GetInt("KupioIgru", 0) == 1)
        {
            kupljeno = true;
        }

        // Reports to the activity that Unity has started, sending the stored language along; this
        // also clears moguNotifikacije.
        RazneFunkcije("UnityPokrenut");
        // Set once at start, so the resume checks in OnApplicationPause run only after Start.
        pauza = true;
    }
    public void OtkaziNotifikacije()
    {
    }
    /// <summary>
    /// Maps the stored language name to a locale code and asks the activity to open the FAQ in that
    /// locale. For example, the stored value "Nemacki" sends "de_DE".
    /// </summary>
    public void OtvoriFAQ()
    {
        string abc = string.Empty;
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        switch (jezik)
        {
            case "Engleski":
                abc = "en_US";
                break;
            case "Francuski":
                abc = "fr_FR";
                break;
            case "Spanski":

                abc = "es_ES";
                break;
            case "Ruski":
                abc = "ru_RU";
                break;
            case "Portugalski":
                abc = "pt_PT";
                break;
            case "Nemacki":
                abc = "de_DE";
                break;
            case "Arapski":
                abc = "ar_SA";
                break;
            case "Holandski":
                abc = "nl_NL";
                break;
            case "Turski":
                abc = "tr_TR";
                break;
            case "Danski":
                abc = "da_DK";
                break;

            case "Italijanski":
                abc = "it_IT";
                break;
            case "Vijetnamski":
                abc = "vi_VN";
                break;
            case "Malezijski":
                abc = "ms_MY";
                break;
            case "Indonezanski":
                abc = "id_ID";
                break;
            case "Tajlandski":
                abc = "th_TH";
                break;
            case "Poljski":
                abc = "pl_PL";
                break;
            case "Srpski":
                abc = "sr_RS";
                break;
            case "Hrvatski":
                abc = "hr_HR";
                break;
            case "Kineski":
                abc = "zh_CN";
                break;
            case "Norveski":
                abc = "no_NO";
                break;
            // Farsi has no locale of its own here and falls back to the same code as English.
            case "Farsi":
                abc = "en_US";
                break;
            // Any stored name not listed above, including a misspelled one, also gets "en_US".
            default:
                abc = "en_US";
                break;
        }
        PozoviEclipse("OtvoriFAQ", abc);
    }
    /// <summary>
    /// Starts the game from the Unity side when no native callback has yet set
    /// poceoUcitavanjeScene. If no language is stored, it saves "Engleski" first, so the XML object
    /// that gets activated has a value to read.
    /// </summary>
    void UcitajGlavnuScenuIzUnity()
    {
        if (!poceoUcitavanjeScene)
        {
            Debug.Log("***************** Ucitavam scenu iz Unity *************** ");
            if (!PlayerPrefs.HasKey("jezik"))
            {
                PlayerPrefs.SetString("jezik", "Engleski");
            }
            xmlObjekat.SetActive(true);
            // The argument is not "pali", so UpaliIgru leaves the volume screen off on this path.
            UpaliIgru("aaaa");
        }
    }
    public void CallGoogleInvite(string pom)
    {
        PozoviEclipse("CallGoogleInvite","aaaa");
    }

    /// <summary>
    /// Forwards the invite result and then a button refresh to the coins shop screen, each only if
    /// that object is present in the current scene.
    /// </summary>
    public void GoogleInviteSuccess(string pom)
    {
        if (GameObject.Find("6ShopZaCoinsEkran") != null)
        {
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("GoogleInviteSuccess");
        }
        if (GameObject.Find("6ShopZaCoinsEkran") != null)
        {
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
        }
    }

    /// <summary>
    /// Logs the event and starts the matching native purchase. Any argument other than the two
    /// product names is only logged, with no purchase started.
    /// </summary>
    public void InAppKupovina(string arg)
    {
        Debug.Log("krece kupovina: "+arg);
        if (arg == "InAppFullGame")
        {
            LogujFlurryDogadjaj("Krece Kupovina InAppFullGame");
            Debug.Log("Pocinje Kupovina Unity " + arg);
            PozoviEclipse("KupiFullGame","inapp1");
        }
        else if (arg == "InAppSpecialOffer")
        {
            LogujFlurryDogadjaj("Krece Kupovina InAppSpecialOffer");
            Debug.Log("Pocinje Kupovina Unity " + arg);
            PozoviEclipse("KupiSpecialGame","inapp2");
        }
    }

    public void InAppKupovinaSpecial(string arg)
    {
      
        PozoviEclipse("KupiSpecialGame","inapp2");
        Debug.Log("OVDE DODAJ POZIV ZA INAPP SPECIAL");
    }
    public void RestorePurchase(string arg)
    {
        
    }
    /// <summary>
    /// Purchase-success callback. The potion bonus is granted only on the first purchase, guarded
    /// by KupioIgru, and the coin bonus only once, guarded by the DodaoNovciceNaInApp key. A
    /// repeated callback therefore only sets the flag again and refreshes the screens.
    /// </summary>
    public void Kupljeno(string s)
    {
        kupljeno = true;
        if (PlayerPrefs.GetInt("KupioIgru", 0) != 1)
        {
            PlayerPrefs.SetInt("KupioIgru", 1);

            // Reads the potion array from PlayerPrefs using the default 0 and size 4 arguments,
            // adds 200 to the first entry and saves the array back.
            kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            kolicinaNamirnicaPotions[0] += 200;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
        }
        // Example: a player who has no brojKoina key yet gets 500 + 5000 = 5500 coins.
        // PodesiNaPocetku runs the same guarded grant, so the 5000 is added only once across all
        // three places.
        if (!PlayerPrefs.HasKey("DodaoNovciceNaInApp") && PlayerPrefs.GetInt("KupioIgru", 0) == 1)
        {
            PlayerPrefs.SetString("DodaoNovciceNaInApp", "aaa");
            int coins = PlayerPrefs.GetInt("brojKoina", 500);
            coins += 5000;
            PlayerPrefs.SetInt("brojKoina", coins);
        }
        // Lets the screen-flow object refresh its UI after the purchase, when it exists in the
        // loaded scene.
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine");
        }
    }

    /// <summary>
    /// Runs the same steps as Kupljeno, so either callback name grants the rewards, and each reward
    /// is still guarded so it is added only once.
    /// </summary>
    public void KupioInApp(string s)
    {
        kupljeno = true;
        if (PlayerPrefs.GetInt("KupioIgru", 0) != 1)
        {
            PlayerPrefs.SetInt("KupioIgru", 1);

            kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            kolicinaNamirnicaPotions[0] += 200;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
        }
        if (!PlayerPrefs.HasKey("DodaoNovciceNaInApp") && PlayerPrefs.GetInt("KupioIgru", 0) == 1)
        {
            PlayerPrefs.SetString("DodaoNovciceNaInApp", "aaa");
            int coins = PlayerPrefs.GetInt("brojKoina", 500);
            coins += 5000;
            PlayerPrefs.SetInt("brojKoina", coins);
        }
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("OsveziPosleKupovine");
        }
    }

    /// <summary>
    /// Marks loading as started, updates the session counter through PodesiNaPocetku, decides
    /// whether the volume screen shows, and activates one of the two loaders.
    /// </summary>
    public void UpaliIgru(string pom)
    {
        poceoUcitavanjeScene = true;
        moguNotifikacije = true;
        // Must run before the Sesija read below, because PodesiNaPocetku increments it.
        PodesiNaPocetku();
        upaliVolumeEkran = false;
        // Example: on the first launch with "pali", Sesija goes from 0 to 1, so the volume screen
        // stays off; on the second launch Sesija becomes 2 and the screen is shown.
        if (pom == "pali")
        {
            if (PlayerPrefs.GetInt("Sesija") != 1)
            {
                upaliVolumeEkran = true;
            }
            else
            {
                upaliVolumeEkran = false;
            }
        }
        else
        {
            upaliVolumeEkran = false;
        }
        // The intro loader is shown only the first time, because the PokazaoNekadIntro key is
        // written right away; every later launch uses the normal loader.
        if (!PlayerPrefs.HasKey("PokazaoNekadIntro"))
        {
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            loaderKaIntro.SetActive(true);
        }
        else
        {
            Debug.Log("***************** PALIM LOADER ***************");
            loader.SetActive(true);
        }
    }
    /// <summary>
    /// Per-launch setup. It advances the session counter, seeds the defaults on the very first run,
    /// grants any missing purchase coins, and then starts the native checks for internet, prices
    /// and installed apps.
    /// </summary>
    void PodesiNaPocetku()
    {
        Debug.Log("***************** PODESSAVAM NA POCETKU ***************");
        int sesija = PlayerPrefs.GetInt("Sesija", 0);
        pom = sesija;
        // The counter stops at 4: a stored 0 becomes 1, 3 becomes 4, and 4 stays 4.
        if (sesija != 4)
        {
            pom = sesija + 1;
        }
        PlayerPrefs.SetInt("Sesija", pom);

        // The PrviPut key marks that first-run setup is done. Until it exists, this block adds one
        // potion and seeds level, size, notification and timing defaults.
        if (!PlayerPrefs.HasKey("PrviPut"))
        {
            kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
            kolicinaNamirnicaPotions[0]++;
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);

            PlayerPrefs.SetString("PrviPut", "sad");
            PlayerPrefs.SetInt("trenutnaVelicina", 0);
            PlayerPrefs.SetInt("TrenutniLevel", 1);
            // If a purchase was already recorded, the coin total is not reset to 500, so the
            // purchase bonus is kept.
            if (PlayerPrefs.GetInt("KupioIgru",0)!=1)
            {
                PlayerPrefs.SetInt("brojKoina", 500);
            }

            PlayerPrefs.SetInt("NotificationOn", 1);

            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            // Stores the current local time as the string form of DateTime.ToBinary, which
            // DateTime.FromBinary can turn back into a DateTime.
            PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        }

        // Covers a purchase whose coin bonus was not granted in the purchase callbacks; the
        // DodaoNovciceNaInApp key keeps it to a single 5000 grant.
        if (!PlayerPrefs.HasKey("DodaoNovciceNaInApp") && PlayerPrefs.GetInt("KupioIgru", 0) == 1)
        {
            PlayerPrefs.SetString("DodaoNovciceNaInApp", "aaa");
            int coins = PlayerPrefs.GetInt("brojKoina",500);
            coins += 5000;
            PlayerPrefs.SetInt("brojKoina", coins);

        }

       
        // ProveraDozvola applies the stored music and widget settings right away; the three native
        // requests are answered later through ProverioNet, the price setters and the installed-app
        // callbacks.
        ProveraInterneta();
        ProveraDozvola();
        ProveriCene("sss");
        PozoviEclipse("ProveriInstaliraneAplikacije", "sss");
    }

  

    public void ProveriCene(string pom)
    {
        PozoviEclipse("ProveriCene",pom);
    }
    /// <summary>
    /// Reply from the activity to ProveriCene; the string is stored as shown, with no parsing.
    /// </summary>
    public void CenaFullGameText(string cena)
    {
        CenaFullGame = cena;
    }

    public void CenaSpecial(string cena)
    {
        CenaSpecialOffer = cena;
    }

    /// <summary>
    /// Called from the activity with its chosen language. An existing stored language is kept, so a
    /// choice the player already made wins over the device value.
    /// </summary>
    public void PodesiJezik(string jezik)
    {
        poceoUcitavanjeScene = true;
        Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " + jezik);
        // Only the first value is saved; later calls still activate the XML object but leave the
        // stored language unchanged.
        if (!PlayerPrefs.HasKey("jezik"))
        {
            PlayerPrefs.SetString("jezik", jezik);
        }
            xmlObjekat.SetActive(true);
      
    }

    /// <summary>
    /// Any argument other than "prikazi" hides the microphone; the call also marks loading as
    /// started.
    /// </summary>
    public void PrikaziMic(string arg)
    {
        poceoUcitavanjeScene = true;
        if (arg=="prikazi")
        {
            upaliMikrofon = true;
        }
        else
        {
            upaliMikrofon = false;
        }
    }
    public void PrikaziMicGlavnaScena(string arg)
    {
        poceoUcitavanjeScene = true;
        if (arg == "prikazi")
        {
            upaliMikrofonGlavnaScena = true;
        }
        else
        {
            upaliMikrofonGlavnaScena = false;
        }
    }
    /// <summary>
    /// Both times come from Time.realtimeSinceStartup, which keeps counting while the app is
    /// paused, so their difference is the real time away.
    /// </summary>
    float vremeIzlaska;
    float vremeVracanja;
    /// <summary>
    /// False until Start ends, so pause events that arrive before Start do nothing.
    /// </summary>
    bool pauza;
    /// <summary>
    /// On pause, stores the leaving time. On resume, it repeats the internet and installed-app
    /// checks, allows notifications again, and requests an ad if the app was away for more than 600
    /// seconds.
    /// </summary>
    void OnApplicationPause(bool arg)
    {
        if (pauza)
        {
            if (arg)
            {
                vremeIzlaska = Time.realtimeSinceStartup;
            }

            if (!arg)
            {
                ProveraInterneta();
                PodesiShopInstalirane();
                moguNotifikacije = true;
                vremeVracanja = Time.realtimeSinceStartup;
                float razlika = vremeVracanja - vremeIzlaska;
                // Example: paused at 100 s and resumed at 750 s gives 650 > 600, so
                // Reklame("LevelUp") runs; a resume at 650 s gives 550 and shows no ad.
                if (razlika > 600)
                {
                    Debug.Log("********* Reklame posle 10 min ************");
                    Reklame("LevelUp");
                }

            }
        }
    }
    /// <summary>
    /// Forwards an ad request only when the last known network state is online and nothing has been
    /// bought; otherwise the call is only logged.
    /// </summary>
    public void Reklame(string arg)
    {
        Debug.Log("Reklame iz Unitija sa arg: "+arg);
        if (ImaNet && !kupljeno)
        {
            // Cleared before the native ad call, so nothing treats the return from the ad as a
            // notification moment.
            moguNotifikacije = false;
            PozoviEclipse("Reklame", arg);
        }
    }
    public void PodesiShopInstalirane()
    {
        PozoviEclipse("ProveriInstaliraneAplikacije","sss");
    }
    /// <summary>
    /// Installed-app callback for a missing app: deletes the matching Ima... key. Names are matched
    /// exactly and are case-sensitive, so "facebook" in lower case changes nothing.
    /// </summary>
    public void PodesavamAkoNemaInstalirane(string arg)
    {
        if (arg=="Facebook")
        {
            PlayerPrefs.DeleteKey("ImaFacebook");
        }
        else if(arg == "Twitter")
        {
            PlayerPrefs.DeleteKey("ImaTwitter");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.DeleteKey("ImaVK");
        }else if(arg == "youtube")
        {
            PlayerPrefs.DeleteKey("ImaYoutube");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.DeleteKey("ImaInstagram");
        }
        else if (arg == "tumblr")
        {
            PlayerPrefs.DeleteKey("ImaTumblr");
        }
    }

    /// <summary>
    /// Installed-app callback for a present app: writes the matching Ima... key. Only the key's
    /// presence matters, since the stored text is a fixed value.
    /// </summary>
    public void PodesavamAkoImaInstalirane(string arg)
    {
        if (arg == "Facebook")
        {
            PlayerPrefs.SetString("ImaFacebook","sadsad");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.SetString("ImaTwitter", "sadsad");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.SetString("ImaVK", "sadsad");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.SetString("ImaYoutube", "sadsad");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.SetString("ImaInstagram", "sadsad");
        }
        else if (arg == "tumblr")
        {
            PlayerPrefs.SetString("ImaTumblr", "sadsad");
        }
    }
    /// <summary>
    /// After the installed-app check, tells the coins shop to refresh its buttons, if that screen
    /// is present.
    /// </summary>
    public void PodesiIkoniceNakonProvere(string arg)
    {
        if (GameObject.Find("6ShopZaCoinsEkran") != null)
        {
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
        }
    }
    /// <summary>
    /// Unlike PozoviEclipse, this sends two arguments: the action name and the stored language,
    /// defaulting to "Engleski".
    /// </summary>
    public void RazneFunkcije(string arg)
    {
        moguNotifikacije = false;
        if (!izunity)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj.Call("RazneFunkcije", arg, PlayerPrefs.GetString("jezik", "Engleski"));
            }
        }
    }

    /// <summary>
    /// Refreshes the internet state first; the ad-availability request is skipped once the game is
    /// bought, so imaVideoReklame keeps its last value.
    /// </summary>
    public void ProveriVideoReklame()
    {
        ProveraInterneta();
        if (!kupljeno)
        {
            PozoviEclipse("ProveraVideoReklama","aaa");
        }
    }

    public void ProverioVideoReklame(string arg)
    {
        if (arg == "ima")
        {
            imaVideoReklame = true;
        }
        else
        {
            imaVideoReklame = false;
        }
    }

    /// <summary>
    /// Blocks listening and notifications before asking the activity to play the video; the reply
    /// arrives through OdgledaoVideoReklame.
    /// </summary>
    public void PustiVideoReklame()
    {
        blokirajSlusanjeZbogVidea = true;
        moguNotifikacije = false;
        PozoviEclipse("PustiVideoReklame","aaa");
    }
    /// <summary>
    /// Mutes audio only while music is enabled in settings, so a player who turned music off stays
    /// muted and UpaliZvukZaVideoReklame does not unmute them.
    /// </summary>
    public void UgasiZvukZaVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = true;
        if (SettingsEkran.muzika)
        {
            AudioListener.volume = 0f;
        }
    }
    public void UpaliZvukZaVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = false;
        if (SettingsEkran.muzika)
        {
            AudioListener.volume = 1f;
        }
    }
    /// <summary>
    /// Reward callback after a video. The loaded scene index decides which object gets the reward
    /// message, and each message is sent only if that object is found. In scene 1 it also counts
    /// the watched video in PlayerPrefs.
    /// </summary>
    public void OdgledaoVideoReklame(string arg)
    {
        blokirajSlusanjeZbogVidea = false;
        // Example: a stored count of 2 becomes 3, and then the reward dialog opens with "Video".
        // Scenes other than 1, 3, 5, 6, 8 and 9 only clear the listening block.
        if (Application.loadedLevel == 1)
        {
            int brojOdgledanihVidea = PlayerPrefs.GetInt("brojOdgledanihVidea",0);
            brojOdgledanihVidea++;
            PlayerPrefs.SetInt("brojOdgledanihVidea", brojOdgledanihVidea);
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalog","Video");
            }
            if (GameObject.Find("0.DnevnaSoba2D") != null)
            {
                GameObject.Find("0.DnevnaSoba2D").SendMessage("ProveriBrojPrikazanihKovcega");
            }
        }
        else if (Application.loadedLevel == 9)
        {
            if (GameObject.Find("Ekrani") != null)
            {
                GameObject.Find("Ekrani").SendMessage("OdgledaoVideoMajmuni");
            }
        }
        else if (Application.loadedLevel == 5)
        {
            if (GameObject.Find("SveRibe") != null)
            {
                GameObject.Find("SveRibe").SendMessage("OdgledaoVideoSpikes");
            }
        }
        else if (Application.loadedLevel == 3)
        {
            if (GameObject.Find("Kontrola") != null)
            {
                GameObject.Find("Kontrola").SendMessage("OdgledaoFlappyVideo");
            }
        }
        else if (Application.loadedLevel == 8)
        {
            if (GameObject.Find("kobeGlavni") != null)
            {
                GameObject.Find("kobeGlavni").SendMessage("Ozivi");
            }
        }

        else if (Application.loadedLevel == 6)
        {
            if (GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("Ozivi");
            }

        }

    }

    public void OnemoguciResume()
    {
        moguNotifikacije = false;
        PozoviEclipse("OnemoguciResume","sss");
    }

    public void ProveriDownload()
    {
        PozoviEclipse("ProveriDownload","sadsadsa");
    }

    /// <summary>
    /// Each ScoreZa method passes a fixed first argument from 0 to 6 with the score to
    /// saljiSkor.PublishScore, which must be assigned in the inspector.
    /// </summary>
    public void ScoreZaSmash(int arg)
    {
        Debug.Log("SkorZaSmash: " + arg);
        int pom = 0;
        saljiSkor.PublishScore(pom, arg);
    }
    public void ScoreZaFlappy(int arg)
    {
        Debug.Log("ScoreZaFlappy: " + arg);
        int pom = 1;
        saljiSkor.PublishScore(pom, arg);
    }
    public void ScoreZaSpikes(int arg)
    {
        Debug.Log("ScoreZaSpikes: " + arg);
        int pom = 2;
        saljiSkor.PublishScore(pom, arg);
    }
    public void ScoreZaSnakes(int arg)
    {
        Debug.Log("ScoreZaSnakes: " + arg);
        int pom = 3;
        saljiSkor.PublishScore(pom, arg);
    }
    public void ScoreZaWatchOut(int arg)
    {
        Debug.Log("ScoreZaWatchOut: " + arg);
        int pom = 4;
        saljiSkor.PublishScore(pom, arg);
    }
    public void ScoreZaJump(int arg)
    {
        Debug.Log("ScoreZaJump: " + arg);
        int pom = 5;
        saljiSkor.PublishScore(pom, arg);
    }

    public void ScoreZaMajmune(int arg)
    {
        Debug.Log("ScoreZaMajmune: " + arg);
        int pom = 6;
        saljiSkor.PublishScore(pom, arg);
    }

    public void PodesiChatHead(string arg)
    {
        Debug.Log("Podesavanje ChatHead " + arg);
        PozoviEclipse("PodesiChatHead", arg);
    }
    /// <summary>
    /// The answer comes back asynchronously through ProverioNet; ImaNet keeps its old value until
    /// then.
    /// </summary>
    public void ProveraInterneta()
    {
        PozoviEclipse("ProveriInternet","ssss");
    }
    /// <summary>
    /// Applies stored settings that have defaults: notifications and music are on when their keys
    /// are missing.
    /// </summary>
    void ProveraDozvola()
    {
        if (PlayerPrefs.GetInt("NotificationOn",1)==1)
        {
            notifDozvojene = true;
        }
        else
        {
            notifDozvojene = false;
        }

        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            AudioListener.volume = 1f;
        }
        else
        {
            AudioListener.volume = 0f;
        }

        // WidgetOn defaults to 2, which is not 1, so the chat head stays off until a value of 1 is
        // stored.
        if (PlayerPrefs.GetInt("WidgetOn", 2) ==1)
        {
            PodesiChatHead("UpaliHead");
        }
        else
        {
            PodesiChatHead("UgasiHead");
        }
    }
    /// <summary>
    /// Only the reply "ima" counts as online; any other text, including empty, sets offline, which
    /// blocks Reklame.
    /// </summary>
    public void ProverioNet(string arg)
    {
        if (arg == "ima")
        {
            ImaNet = true;
            Debug.Log(" IMA INTERNET ");
        }
        else
        {
            ImaNet = false;
            Debug.Log(" NEMA INTERNET ");
        }
    }

    public void OsveziGaleriju(string arg)
    {
        PozoviEclipse("OsveziGaleriju", arg);
    }


    /// <summary>
    /// Counts invites in PlayerPrefs and sets the Invite key exactly when the count reaches 5.
    /// Every call adds 300 to CoinsKontroler.brojKoina, so a fifth invite both unlocks and pays.
    /// </summary>
    public void Invajtovao(string pom)
    {
        int brojacInvajtova = PlayerPrefs.GetInt("brojacInvajtova");
        brojacInvajtova++;
        PlayerPrefs.SetInt("brojacInvajtova", brojacInvajtova);
        if (brojacInvajtova == 5)
        {
            PlayerPrefs.SetString("Invite", "ss");
        }
        CoinsKontroler.brojKoina += 300;
    }

    /// <summary>
    /// All the share methods share the one-second gate on tt. A call passes only if the last
    /// accepted share was more than a second ago.
    /// </summary>
    public void InstagramShareSlike(string arg)
    {
        // Example: a share accepted at Time.time 5.2 sets tt to 6.2, so any share tried at 5.8 is
        // dropped and one at 6.3 goes through.
        if (tt < Time.time)
        {
            tt = Time.time + 1;
            LogujFlurryDogadjaj("InstagramShareSlike");
            moguNotifikacije = false;
            PozoviEclipse("ShareSlikeIN", arg);
        }
    }
    public void TwitterShareSlike(string arg)
    {
        if (tt < Time.time)
        {
            tt = Time.time + 1;
            LogujFlurryDogadjaj("TwitterShareSlike");
            moguNotifikacije = false;
            Debug.Log("Twitter Share " + arg);

            // Calls the activity directly with the image argument and the stored language, instead
            // of going through PozoviEclipse.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj.Call("ShareSlikeTW", arg, PlayerPrefs.GetString("jezik", "Engleski"));
            }
        }
    }
    /// <summary>
    /// Zero at first, so the first share is never blocked.
    /// </summary>
    float tt;
    public void FaceShareSlike(string arg)
    {
        if (tt < Time.time)
        {
            tt = Time.time + 1;
            LogujFlurryDogadjaj("FaceShareSlike");
            moguNotifikacije = false;
            PozoviEclipse("ShareSlikeFB", arg);
        }
    }
    public void TumbrlShareSlike(string arg)
    {
        if (tt < Time.time)
        {
            tt = Time.time + 1;
            moguNotifikacije = false;
            LogujFlurryDogadjaj("TumbrlShareSlike");
            Debug.Log("Tumblr Share " + arg);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj.Call("TumbrlShareSlike", arg, PlayerPrefs.GetString("jezik", "Engleski"));
            }
        }
    }
    public void DefaultShareSlike(string arg)
    {
        if (tt < Time.time)
        {
            tt = Time.time + 1;
            LogujFlurryDogadjaj("DefaultShareSlike");
            moguNotifikacije = false;

            PozoviEclipse("ShareSlikeDefault", arg);
        }
    }

    /// <summary>
    /// Logs the event to the activity and also sends it as a Unity Analytics custom event with no
    /// parameters; both happen only when izunity is false.
    /// </summary>
    public void LogujFlurryDogadjaj(string dog)
    {
        Debug.Log("flurry iz Unity: " + dog);
        if (!izunity)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj.Call("LogujFlurryDogadjaj", dog);
            }
          
            UnityEngine.Analytics.Analytics.CustomEvent(dog, new Dictionary<string, object>());
         }
    }

    public void SkloniBee7()
    {
        Debug.Log("Skloni SkloniBee7 iz Unitija");
        PozoviEclipse("SkloniBee7", "ss");
    }

    public void OsveziNovciceBee7(string arg)
    {
        if (GameObject.Find("CoinsKontroler") != null)
        {
            GameObject.Find("CoinsKontroler").SendMessage("OsveziBrojKoina");
        }
    }

    /// <summary>
    /// Plays clip index 0 on the Zvuci object's KontrolaZvuka, if both exist.
    /// </summary>
    public void ZatvorenBee7(string arg)
    {
        if (GameObject.Find("Zvuci") != null && GameObject.Find("Zvuci").GetComponent<KontrolaZvuka>() != null)
        {
            zvuci = GameObject.Find("Zvuci").GetComponent<KontrolaZvuka>();
            zvuci.PustiZvuk(0);
        }
    }

    /// <summary>
    /// Plays clip index 24, adds the numeric argument to the stored coins and opens the reward
    /// dialog.
    /// </summary>
    public void onRewardBee7(string arg)
    {
        if (GameObject.Find("Zvuci") != null && GameObject.Find("Zvuci").GetComponent<KontrolaZvuka>() != null)
        {
            zvuci = GameObject.Find("Zvuci").GetComponent<KontrolaZvuka>();
            zvuci.PustiZvuk(24);
        }
        // int.Parse throws on a non-numeric or empty argument, which stops the method before the
        // coins are saved.
        int bonus = int.Parse(arg);
        // With no key stored, GetInt returns 0 here, not the 500 used elsewhere.
        int coins = PlayerPrefs.GetInt("brojKoina");
        PlayerPrefs.SetInt("brojKoina", coins + bonus);

        if (GameObject.Find("KontrolaProtokaKrozEkrane")!=null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliRewardDijalogGames", arg);
        }
    }

    /// <summary>
    /// Both offer callbacks set the shop's static flag first, so the shop reads the new value when
    /// it refreshes its buttons.
    /// </summary>
    public void ImaPonudaBee7(string arg)
    {
        ShopZaCoinsEkran.tryOtherGames = true;
        if (GameObject.Find("6ShopZaCoinsEkran")!=null)
        {
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
        }
    }
    public void NemaPonudaBee7(string arg)
    {
        ShopZaCoinsEkran.tryOtherGames = false;
        if (GameObject.Find("6ShopZaCoinsEkran") != null)
        {
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("PodesiDugmicePosleProvere");
        }
    }

    public void ProveriUpdate()
    {
        PozoviEclipse("ProveriUpdate", "sss");
    }

    /// <summary>
    /// Forwards the update result to the SofrwareCheck object under that exact name, if present.
    /// </summary>
    public void ProverioUpdate()
    {
        if (GameObject.Find("SofrwareCheck") != null)
        {
            GameObject.Find("SofrwareCheck").SendMessage("ImaUpdate");
        }
    }

    public void UcitajReklameMiniIgrice(string arg)
    {
        PozoviEclipse("UcitajReklameMiniIgrice", arg);
    }

    public void PosaljiMail()
    {
        RazneFunkcije("MailUS");
    }

    /// <summary>
    /// Single-argument call into the current Android activity by method name; the name must match a
    /// method on the activity, and the call is skipped when izunity is true.
    /// </summary>
    void PozoviEclipse(string imeFunkcije, string parametar)
    {
        if (!izunity)
        {
            Debug.Log("Pozovi Eclipse : " + imeFunkcije + " sa param:" + parametar);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The using blocks dispose the Java class and activity references right after the
                // call.
                obj.Call(imeFunkcije, parametar);
            }
        }
    }

    /// <summary>
    /// Starts the coroutine by name and returns at once; the file count runs later.
    /// </summary>
    public void SnimiFajloveSaClauda()
    {
        StartCoroutine("ProveriPosleUcitavanja");
    }

    IEnumerator ProveriPosleUcitavanja()
    {
        // WaitForSeconds uses scaled game time, so a zero timeScale would hold back the count.
        yield return new WaitForSeconds(5f);
        ProveriBrojSnimljenihFajlova();
    }
    public void SnimljeniSuFajloviSaClauda(string arg)
    {
        ProveriBrojSnimljenihFajlova();
    }

    int brojNadjenih;
    int[] kolicinaNamirnicaPotions = new int[4];
    /// <summary>
    /// Probes numbered save files from playerInfo1.dat upward and stops at the first gap. It then
    /// stores the count and passes it to the SaveGame object, if present.
    /// </summary>
    public void ProveriBrojSnimljenihFajlova() 
    {
        // Example: with files 1, 2 and 3 present, the loop stops at 4 with brojNadjenih 3. Both
        // counters are fields, so a later call resumes from file 4 and adds any new finds to the
        // running total.
        while (System.IO.File.Exists(Application.persistentDataPath + "/playerInfo" + brojFajlova.ToString() + ".dat"))
        {
            brojFajlova++;
            brojNadjenih++;
        }
        Debug.Log("Broj nadjenih fajlova je "+brojNadjenih);
        PlayerPrefs.SetInt("brojSacuvanihProgresa", brojNadjenih);
        if (GameObject.Find("SaveGame") != null)
        {
            GameObject.Find("SaveGame").SendMessage("PodesiLoadSaveEkranNaPocetku", brojNadjenih);
        }
    }
    /// <summary>
    /// Starts at 1, so the first file probed is playerInfo1.dat.
    /// </summary>
    int brojFajlova =1;
    public void UspesnoSnimljenoNaClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UspesnoSnimljenoNaClaud");
        }
    }

    public void GreskaUSnimanju(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("GreskaUSnimanjuNaClaud");
        }
    }

    public void NijeDostupanClaud(string arg)
    {
        if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
        {
            GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("ProveriNetIliClaud");
        }
    }

    public void Tvitni(string s)
    {

    }
    /// <summary>
    /// Picks share text by the stored language; a language with no case keeps the placeholder
    /// default set below.
    /// </summary>
    string VratiTekstZaTvitSlike()
    {
        string tekstTvita = "tweeeeeeeeeet";
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        switch (jezik)
        {
            case "Engleski":
                tekstTvita = "Download #MyTalkingBellaVirtualPet, #ios #Game, by @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Francuski":
                tekstTvita = "Télécharger #MaBelleQuiParle " + "#ios #jeux" + ", de @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Spanski":
                tekstTvita = "Descarga #MiBellaQueHabla" + ", #ios #juegos" + ", de @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Ruski":
                tekstTvita = "Загрузите #МояГоворящаяБелла" + " #ios " + "\u202A#\u200Eигры" + ", @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Portugalski":
                tekstTvita = "Descarregar #MeuBellaFalante" + ", #ios #jogos" + ", por @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Nemacki":
                tekstTvita = "Herunterladen #MeineSpechendeBella" + " #ios " + "#spiele @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Arapski":
                tekstTvita = "تحميل" + " يتحدث " + "أرنب #\u200Fألعاب\u202C @ Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Holandski":
                tekstTvita = "Downloaden #MijnPratendeBella" + " #ios " + "#spelletjes" + " door @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Turski":
                tekstTvita = "Indir #KonuşanBellaEvcilHayvan" + " #ios " + "#oyun" + " @Taldevo tarafından: http://links.example/MyTalkingLadyDog";
                break;
            case "Danski":
                tekstTvita = "Download" + " #MyTalkingBellaVirtualPet, " + "#ios #Game, by" + " @Taldevo: http://links.example/MyTalkingLadyDog";
                break;

            case "Italijanski":
                tekstTvita = "Download #MyTalkingBellaVirtualPet" + ", #ios #Game, by" + " @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Vijetnamski":
                tekstTvita = "Tải về #BellaBiếtNói" + ", #ios " + "#tròchơi" + " @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Malezijski":
                tekstTvita = "Muat turun #BellaBercakapSaya" + " #ios " + "#permainan" + ", oleh @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Indonezanski":
                tekstTvita = "Unduh #BellaBerbicaraSaya" + " #ios " + "#permainan" + ", oleh @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Tajlandski":
                tekstTvita = " ดาวน์โหลด" + " #กระต่ายพูดคุย" + " #เกมฟรี\u202C\u202A" + " @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Poljski":
                tekstTvita = "Download #MyTalkingBellaVirtualPet, " + "#ios #Game, by" + " @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Srpski":
                tekstTvita = "Preuzmi #BelaKojaGovori" + ", #ios #igrica, " + "@Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Hrvatski":
                tekstTvita = "Preuzmi #BelaKojaPriča" + ", #ios #igrica #zecica, " + "@Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Kineski":
                tekstTvita = "下载" + " #我说话的兔子, " + "#ios " + "#\u200E遊戲" + ", @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Norveski":
                tekstTvita = "Download" + " #MyTalkingBellaVirtualPet, " + "#ios #Game, by" + " @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
            case "Farsi":
                tekstTvita = "Download" + " #MyTalkingBellaVirtualPet, " + "#ios #Game, by" + " @Taldevo: http://links.example/MyTalkingLadyDog";
                break;
        }
        return tekstTvita;
    }

    /// <summary>
    /// Shows a fixed English message through the activity's Toastuj method, whatever language is
    /// stored.
    /// </summary>
    public void ToastujNemaNet()
    {
        PozoviEclipse("Toastuj", "No internet connection. Please connect to the internet.");
    }
}
