/*
 * Tracks the pet's needs during the tutorial as integer meters (living room, kitchen, bathroom,
 * body and teeth cleanliness, health, sleep) and turns them into public static mood flags through
 * the Proveri methods. It also walks the player through a fixed room-by-room script. Awake starts
 * that script in the living room. Each later step (PoceoMazenje, ZavrsioDnevnu, PresaoUKuhinju,
 * ZavrsioKuhinju and so on) resets the meters to the values that step needs and switches hand,
 * message and room-button objects on or off by array index. A one-second Tajmer refreshes the
 * flags and drives petting, while Update eases four float copies of the meters toward the integers
 * and feeds them to the room buttons' progress bars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KontrolaEnergijaTut : MonoBehaviour
{

    /// <summary>
    /// The mood flags are static, so they belong to the class rather than to an instance; each one
    /// is rewritten by its Proveri method from the matching meter, for example umoranJe from a
    /// sleep meter below 10.
    /// </summary>
    public static bool umoranJe;
    public static bool prljavJe;
    public static bool mozeDaKaki;
    public static bool gladanJe;
    public static bool smorenJe;
    public static bool bolestanJe;
    /// <summary>
    /// These two are cleared together when the app returns from the background, but only while
    /// palimIgru is false.
    /// </summary>
    public static bool poceoMiniIgricu;
    public static bool odigraoMiniIgricu;

    /// <summary>
    /// Indexed by tutorial step: the script touches rukeSobe 0 to 5, porukeSobe 0 to 6 and
    /// dugmiciSobe 1 to 3, so the arrays need at least six, seven and four entries or that step
    /// throws an index error.
    /// </summary>
    public GameObject[] dugmiciSobe;
    public GameObject[] rukeSobe;
    public GameObject[] porukeSobe;

    public KontrolaProtokaKrozEkraneTut protokTut;
    public GameObject skipDugme;
    public GameObject loader;

    /// <summary>
    /// Set by PoceoMazenje; while true, each Tajmer tick raises the living-room meter.
    /// </summary>
    private bool mazenjeAktivno;


    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;
    /// <summary>
    /// Fraction of the remaining gap that each displayed bar closes per frame in Update.
    /// </summary>
    float brzinaLerpa = 0.1f;

    /// <summary>
    /// Displayed values start at 101 so that, with the meters at 100, the first frames still differ
    /// by more than 0.01 and every button gets an initial PodesiProgress call.
    /// </summary>
    float trenutnaVrednostDnevna = 101.0f;
    float trenutnaVrednostKuhinja = 101.0f;
    float trenutnaVrednostKupatilo = 101.0f;
    float trenutnaVrednostSpavaca = 101.0f;
    /// <summary>
    /// The bathroom bar shows energijaKupatiloSoba plus cleanliness, so the default 75 + 25 fills
    /// it to exactly 100.
    /// </summary>
    int trenutnaVrednostCistoce = 25;
    int trenutnaVrednostCistoceZuba = 25;
    int trenutnaVrednostZdravlja = 100;


    bool palimIgru = true;
    int energijaDnevnaSoba = 100;
    int energijaKuhinjaSoba = 100;
    int energijaKupatiloSoba = 75;
    int energijaSpavacaSoba = 100;

    /// <summary>
    /// Lets ZavrsioDnevnu reset the meters and unlock the kitchen only once; later calls do
    /// nothing.
    /// </summary>
    bool prviputMazenje = true;


    public int VratiEnergijuCistoce()
    {
        return trenutnaVrednostCistoce;
    }

    public int VratiEnergijuDnevna()
    {
        return energijaDnevnaSoba;
    }
    public int VratiEnergijuKuhinja()
    {
        return energijaKuhinjaSoba;
    }
    public int VratiEnergijuKupatilo()
    {
        return energijaKupatiloSoba;
    }

    public int VratiEnergijuSpavaca()
    {
        return energijaSpavacaSoba;
    }

    /// <summary>
    /// Each add/subtract pair clamps its meter to 0–100 before refreshing the flag, so an en of 150
    /// simply fills or empties it.
    /// </summary>
    public void DodajEnergijuDnevna(int en)
    {
        energijaDnevnaSoba += en;
        if (energijaDnevnaSoba > 100)
            energijaDnevnaSoba = 100;
        ProveriEnergijuDnevna();
    }

    public void SmanjiEnergijuDnevna(int en)
    {
        energijaDnevnaSoba -= en;
        if (energijaDnevnaSoba < 0)
            energijaDnevnaSoba = 0;

        ProveriEnergijuDnevna();
    }
    /// <summary>
    /// Feeding also lowers tooth cleanliness by 5: from the starting 25 it goes 20, 15, 10, 5, 0,
    /// so the fifth feeding is the first to drop below 5 and set prljaviZubi.
    /// </summary>
    public void DodajEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba += en;
        if (energijaKuhinjaSoba > 100)
            energijaKuhinjaSoba = 100;

        ProveriEnergijuKuhinja();
        SmanjiEnergijuCistoceZuba(5);
    }
    public void SmanjiEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba -= en;
        if (energijaKuhinjaSoba < 0)
            energijaKuhinjaSoba = 0;
        ProveriEnergijuKuhinja();


    }

    /// <summary>
    /// In this class bolestanJe is refreshed only through this method; the step resets set health
    /// to 100 without rechecking it.
    /// </summary>
    public void SmanjiEnergijuZdravlja(int en)
    {
        trenutnaVrednostZdravlja -= en;
        if (trenutnaVrednostZdravlja < 0)
            trenutnaVrednostZdravlja = 0;
        ProveriEnergijuZdravlja();
    }

    /// <summary>
    /// These start true, but the first Proveri call for their meter overwrites them, at the latest
    /// on the first Tajmer tick one second after Start.
    /// </summary>
    public static bool prljaviZubi = true;
    public static bool pishkiMuSe = true;
    public static bool mozeDaPiski = true;

    /// <summary>
    /// Started by name so that PrekiniNuzdu can stop it with the same string; Unity's StopCoroutine
    /// by string only finds coroutines that were started by string.
    /// </summary>
    public void Pishkio(bool malaNuzda)
    {
        StartCoroutine("Nuzda", malaNuzda);
    }

    public void PrekiniNuzdu()
    {
        StopCoroutine("Nuzda");
    }

    /// <summary>
    /// Moves the bathroom meter toward 75 in half-second steps, over 6 seconds for a small need and
    /// 10 for a large one. Each step is truncated: from 0 the difference 75 gives 6 per step (72
    /// after 12 steps) or 3 per step (60 after 20), and the final assignment snaps the meter to 75.
    /// If PrekiniNuzdu stops it early, the meter keeps whatever value it reached.
    /// </summary>
    IEnumerator Nuzda(bool mala)
    {
        int razlika = 75 - energijaKupatiloSoba;

        if (mala)
        {

            for (int i = 0; i < 12; i++)
            {
                yield return new WaitForSeconds(0.5f);
                energijaKupatiloSoba += (int)(razlika / 12.0f);
                ProveriEnergijuKupatilo();
            }
        }
        else
        {

            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.5f);
                energijaKupatiloSoba += (int)(razlika / 20.0f);
                ProveriEnergijuKupatilo();
            }
        }

        energijaKupatiloSoba = 75;
        ProveriEnergijuKupatilo();

    }
    /// <summary>
    /// Brushing sets the teeth back to the starting 25 rather than adding to them.
    /// </summary>
    public void OpraniZubi()
    {
        
        trenutnaVrednostCistoceZuba = 25;
        ProveriEnergijuCistoceZuba();
    }

    /// <summary>
    /// Using the bathroom lowers the bathroom meter and body cleanliness by the same amount, each
    /// clamped at 0.
    /// </summary>
    public void SmanjiEnergijuKupatilo(int en)
    {

        energijaKupatiloSoba -= en;
        if (energijaKupatiloSoba < 0)
            energijaKupatiloSoba = 0;

        trenutnaVrednostCistoce -= en;
        if (trenutnaVrednostCistoce < 0)
            trenutnaVrednostCistoce = 0;
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }
    public void SmanjiEnergijuCistoce(int en)
    {

        trenutnaVrednostCistoce -= en;
        if (trenutnaVrednostCistoce < 0)
            trenutnaVrednostCistoce = 0;
        ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoceZuba(int en)
    {

        trenutnaVrednostCistoceZuba -= en;
        if (trenutnaVrednostCistoceZuba < 0)
            trenutnaVrednostCistoceZuba = 0;
        ProveriEnergijuCistoceZuba();
    }
    /// <summary>
    /// The bedroom object is notified only when the meter is exactly 99 before the addition.
    /// Sending it needs an active object named 3SobaSpavaca; DontRequireReceiver only covers the
    /// case where that object has no handler.
    /// </summary>
    public void DodajEnergijuSpavanje(int en)
    {
        Debug.Log("dodaje " + en);
        if (energijaSpavacaSoba == 99)
        {
            GameObject.Find("3SobaSpavaca").SendMessage("NapunilaSeEnergija", SendMessageOptions.DontRequireReceiver);
        }
        energijaSpavacaSoba += en;
        if (energijaSpavacaSoba > 100)
            energijaSpavacaSoba = 100;

        ProveriEnergijuSpavanje();
    }
    public void SmanjiEnergijuSpavanje(int en)
    {
        energijaSpavacaSoba -= en;
        if (energijaSpavacaSoba < 0)
            energijaSpavacaSoba = 0;
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Writes the seven meters under fixed PlayerPrefs keys and flushes them to disk with Save; the
    /// living-room meter is stored under EnergijaSobaIgra.
    /// </summary>
    public void SacuvajEnergije()
    {
        Debug.Log("sacuvao energije");

        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
        PlayerPrefs.SetInt("trenutnaVrednostZdravlja", trenutnaVrednostZdravlja);
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
        PlayerPrefs.Save();
    }

    public void ZapamtiNaIzlazuIzIgre()
    {

    }

    void SacuvajVremenaIzlaz()
    {
    }

    void OnDisable()
    {

    }

    /// <summary>
    /// First tutorial step, run from Awake: empties only the living-room meter so it is the one
    /// need shown, resets the rest and shows the first hand and message.
    /// </summary>
    public void PoceoDnevnu()
    {
        energijaDnevnaSoba = 0;
        energijaKuhinjaSoba = 100;
        energijaKupatiloSoba = 75;

        trenutnaVrednostZdravlja = 100;
        trenutnaVrednostCistoce = 25;
        trenutnaVrednostCistoceZuba = 25;

        energijaSpavacaSoba = 100;
        rukeSobe[0].SetActive(true);
        porukeSobe[0].SetActive(true);
    }

    /// <summary>
    /// Hides the first prompts and enables petting; Tajmer then adds 25 a second, so from 0 the
    /// meter reaches 100 on the fourth tick and ZavrsioDnevnu runs.
    /// </summary>
    public void PoceoMazenje()
    {
        rukeSobe[0].SetActive(false);
        porukeSobe[0].SetActive(false);
        mazenjeAktivno = true;
    }

    /// <summary>
    /// Refills the living room and empties the kitchen so it becomes the next need, then reveals
    /// the hand, room button and message at index 1.
    /// </summary>
    public void ZavrsioDnevnu()
    {
        if (prviputMazenje)
        {
            prviputMazenje = false;
            mazenjeAktivno = false;
            energijaDnevnaSoba = 100;
            energijaKuhinjaSoba = 0;
            energijaKupatiloSoba = 75;
            trenutnaVrednostZdravlja = 100;
            trenutnaVrednostCistoce = 25;
            trenutnaVrednostCistoceZuba = 25;

            energijaSpavacaSoba = 100;

            rukeSobe[1].SetActive(true);

            dugmiciSobe[1].SetActive(true);

            porukeSobe[1].SetActive(true);
        }
    }

    public void PresaoUKuhinju()
    {
        rukeSobe[1].SetActive(false);
        porukeSobe[1].SetActive(false);
        rukeSobe[2].SetActive(true);
        porukeSobe[2].SetActive(true);
    }

    /// <summary>
    /// Called after the pet eats: fills the kitchen and empties the bathroom, and sets mozeDaPiski
    /// directly so the flag is right before the next Tajmer tick. It then unlocks button 2 and
    /// shows the prompts at index 3.
    /// </summary>
    public void ZavrsioKuhinju()
    {
        energijaDnevnaSoba = 100;
        energijaKuhinjaSoba = 100;
        energijaKupatiloSoba = 0;
        mozeDaPiski = true;


        trenutnaVrednostZdravlja = 100;
        trenutnaVrednostCistoce = 25;
        trenutnaVrednostCistoceZuba = 25;

        energijaSpavacaSoba = 100;
        rukeSobe[2].SetActive(false);
        porukeSobe[2].SetActive(false);


        dugmiciSobe[2].SetActive(true);

        rukeSobe[3].SetActive(true);
        porukeSobe[3].SetActive(true);
    }

    public void PresaoUKupatilo()
    {
        rukeSobe[3].SetActive(false);
        porukeSobe[3].SetActive(false);

    }

    /// <summary>
    /// Refills the bathroom to 75 and empties the sleep meter, unlocking button 3 and the index-4
    /// prompts for the bedroom.
    /// </summary>
    public void ZavrsioPisanje()
    {
        energijaDnevnaSoba = 100;
        energijaKuhinjaSoba = 100;
        energijaKupatiloSoba = 75;

        trenutnaVrednostZdravlja = 100;
        trenutnaVrednostCistoce = 25;
        trenutnaVrednostCistoceZuba = 25;

        energijaSpavacaSoba = 0;
        rukeSobe[4].SetActive(true);

        dugmiciSobe[3].SetActive(true);

        porukeSobe[4].SetActive(true);
    }

    public void ZavrsioPranjeZuba()
    {

    }

        public void PresaoUSpavacu()
    {
        porukeSobe[4].SetActive(false);
        rukeSobe[4].SetActive(false);
        porukeSobe[5].SetActive(true);
        rukeSobe[5].SetActive(true);
    }
    
    /// <summary>
    /// The index-5 prompts are hidden while the sleep coroutine runs.
    /// </summary>
    public void UgasioSvetlo()
    {
        Debug.Log("Ugasio svetlo");
        StartCoroutine("PoceoSpavanje");
        porukeSobe[5].SetActive(false);
        rukeSobe[5].SetActive(false);
    }

    /// <summary>
    /// After a 3-second pause it adds 10 every 0.2 seconds, ten times, with no clamp, so the meter
    /// ends at its starting value plus 100 (0 to 100 after ZavrsioPisanje). It then shows the
    /// wake-up prompts and asks 3SobaSpavaca2d to run ProbudiPandu.
    /// </summary>
    IEnumerator PoceoSpavanje()
    {
        yield return new WaitForSeconds(3.0f);

        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.2f);
            energijaSpavacaSoba += 10;
        }

        rukeSobe[5].SetActive(true);
        porukeSobe[6].SetActive(true);

        GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiPandu");
    }

    /// <summary>
    /// Last step: restores every meter to its default and hides the final prompts.
    /// </summary>
    public void ZavrsioSpavanje()
    {
        energijaDnevnaSoba = 100;
        energijaKuhinjaSoba = 100;
        energijaKupatiloSoba = 75;

        trenutnaVrednostZdravlja = 100;
        trenutnaVrednostCistoce = 25;
        trenutnaVrednostCistoceZuba = 25;

        energijaSpavacaSoba = 100;

        rukeSobe[5].SetActive(false);
        porukeSobe[6].SetActive(false);
    }
    

    

    /// <summary>
    /// Hides the skip button and uses the PlayerPrefs key prosaoTutorijalNekad as a first-run
    /// marker: the first time, it stores the key and opens the naming screen; on later runs it
    /// shows the loader instead.
    /// </summary>
    public void UpaliNameYourPet()
    {
        skipDugme.SetActive(false);
        if (!PlayerPrefs.HasKey("prosaoTutorijalNekad"))
        {
            PlayerPrefs.SetString("prosaoTutorijalNekad", "aaa");
            protokTut.UpaliNameYourPet();
        }
        else
        {
            loader.SetActive(true);
        }
    }

    IEnumerator PredjiNaNameYourPet()
    {
        yield return new WaitForSeconds(2.0f);
        UpaliNameYourPet();
    }




    void Awake()
    {
        PoceoDnevnu();
    }

    /// <summary>
    /// Tajmer first runs one second after Start and then every second.
    /// </summary>
    void Start()
    {
        InvokeRepeating("Tajmer", 1, 1);
    }

    /// <summary>
    /// Refreshes every flag except health, then, while petting is active, raises the living-room
    /// meter and ends that step once it reaches 100.
    /// </summary>
    void Tajmer()
    {
        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
        ProveriEnergijuSpavanje();
        ProveriEnergijuCistoceZuba();
        if (mazenjeAktivno)
        {
            PovecajDnevnuZa1();
            if (energijaDnevnaSoba >= 100)
            {
                ZavrsioDnevnu();
            }
        }

    }
    void SmanjiDnevnuZa1()
    {
        if (energijaDnevnaSoba > 0)
            energijaDnevnaSoba--;
        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Adds 25 whenever the meter is below 100; from the tutorial's start at 0 the values go 0, 25,
    /// 50, 75, 100.
    /// </summary>
    void PovecajDnevnuZa1()
    {
        if (energijaDnevnaSoba < 100)
            energijaDnevnaSoba += 25;
        ProveriEnergijuDnevna();
    }

    void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0)
            energijaKuhinjaSoba--;
        ProveriEnergijuKuhinja();
    }
    /// <summary>
    /// Also lowers body cleanliness by one, matching SmanjiEnergijuKupatilo.
    /// </summary>
    void SmanjiKupatiloZa1()
    {
        if (energijaKupatiloSoba > 0)
            energijaKupatiloSoba--;
        if (trenutnaVrednostCistoce > 0)
            trenutnaVrednostCistoce--;
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }
    void SmanjiSpavacuZa1()
    {
        if (energijaSpavacaSoba > 0)
            energijaSpavacaSoba--;
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Notifies the bedroom when the meter is above 98 after the step, that is at 99 or 100, so
    /// once the meter is full this fires on every call.
    /// </summary>
    void PovecajSpavacuZa1()
    {
        if (energijaSpavacaSoba < 100)
            energijaSpavacaSoba++;

        if (energijaSpavacaSoba > 98)
        {
            GameObject.Find("3SobaSpavaca").SendMessage("NapunilaSeEnergija", SendMessageOptions.DontRequireReceiver);
        }
        ProveriEnergijuSpavanje();
    }


    /// <summary>
    /// The flag turns back off as soon as the meter reaches 10.
    /// </summary>
    void ProveriEnergijuDnevna()
    {
        if (energijaDnevnaSoba < 10)
        {
            smorenJe = true;
        }
        else
        {
            smorenJe = false;
        }
    }

    void ProveriEnergijuKuhinja()
    {
        if (energijaKuhinjaSoba < 10)
        {
            gladanJe = true;
        }
        else
        {
            gladanJe = false;
        }
    }

    /// <summary>
    /// Two bands: below 30 the pet may use the toilet, and below 5 it needs to; for example, 20
    /// sets mozeDaPiski but not pishkiMuSe.
    /// </summary>
    void ProveriEnergijuKupatilo()
    {
        if (energijaKupatiloSoba < 5)
        {
            pishkiMuSe = true;
        }
        else
        {
            pishkiMuSe = false;
        }
        if (energijaKupatiloSoba < 30)
        {
            mozeDaPiski = true;
        }
        else
        {
            mozeDaPiski = false;
        }

    }

    void ProveriEnergijuSpavanje()
    {
        if (energijaSpavacaSoba < 10)
        {
            umoranJe = true;
        }
        else
        {
            umoranJe = false;
        }
    }

    /// <summary>
    /// Debug output, bound to the P key in Update.
    /// </summary>
    void StampajEnergijuKupatilo()
    {
        Debug.Log("energijaKupatiloSoba: " + energijaKupatiloSoba);
        Debug.Log("cistoca je: " + trenutnaVrednostCistoce);
        Debug.Log("trenutnaVrednostCistoceZuba: " + trenutnaVrednostCistoceZuba);
    }

    void ProveriEnergijuCistoce()
    {
        if (trenutnaVrednostCistoce < 5)
        {
            prljavJe = true;
        }
        else
        {
            prljavJe = false;
        }
    }

    void ProveriEnergijuCistoceZuba()
    {
        if (trenutnaVrednostCistoceZuba < 5)
        {
            prljaviZubi = true;
        }
        else
        {
            prljaviZubi = false;
        }
    }

    /// <summary>
    /// Health uses a wider band than the other meters: below 30 sets bolestanJe.
    /// </summary>
    void ProveriEnergijuZdravlja()
    {
        if (trenutnaVrednostZdravlja < 30)
        {
            bolestanJe = true;
        }
        else
        {
            bolestanJe = false;
        }


    }

    /// <summary>
    /// Going to the background stores OstavljenDaSpava as da or ne from SpavacaSoba.spavaAvatar and
    /// saves PlayerPrefs; returning clears the mini-game flags, but only when palimIgru is false.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        //pause == true when app gone to background 
        //pause == false when app gone to foreground 
        if (paused)
        {
            UnityEngine.Debug.Log("pauza");
            SacuvajVremenaIzlaz();
            if (SpavacaSoba.spavaAvatar)
            {
                PlayerPrefs.SetString("OstavljenDaSpava", "da");
            }
            else
            {
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            }
            PlayerPrefs.Save();
        }
        else
        {
            UnityEngine.Debug.Log("nije pauza");

            if (!palimIgru)
            {
                poceoMiniIgricu = false;
                odigraoMiniIgricu = false;
            }

        }
    }

    void Update()
    {
        // A, S and F add 5 through the normal clamped methods, so S also dirties the teeth.
        if (Input.GetKeyUp(KeyCode.A))
        {
            DodajEnergijuDnevna(5);
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            DodajEnergijuKuhinja(5);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            DodajEnergijuSpavanje(5);
        }
        if (Input.GetKeyUp(KeyCode.P))
        {
            StampajEnergijuKupatilo();
        }

        // Each bar closes 10% of the remaining gap per frame, for example 101 toward 0 shows 90.9,
        // then 81.8. It stops once within 0.01, so the shown value ends near the target but not
        // exactly on it.
        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f)
        {
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
        }
        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f)
        {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
        }
        // The bathroom bar aims at the bathroom meter plus cleanliness, not at the bathroom meter
        // alone.
        if (Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba + trenutnaVrednostCistoce)) > 0.01f)
        {
            trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, energijaKupatiloSoba + trenutnaVrednostCistoce, brzinaLerpa);
            kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
        }
        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f)
        {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
        }
    }
}
