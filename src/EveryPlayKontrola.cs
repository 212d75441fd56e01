/*
 * Shows or hides a record button according to whether Everyplay is ready and supports recording,
 * and toggles screen recording when the button is pressed. A static flag and the Animator bool
 * "snima" are kept in step. The availability check runs in Start and again two seconds later, so a
 * readiness flag that turns true after startup is still picked up. Stopping a recording attaches a
 * clip title and then opens the sharing modal.
 */
using UnityEngine;

public class EveryPlayKontrola : MonoBehaviour
{
    /// <summary>
    /// Static, so the recording state outlives this component. Start, Proveri and UpaliloSeDugme
    /// read it back to restore the icon.
    /// </summary>
    public static bool snimaSe = false;
    public Animator recordIco;
    public GameObject recordDugme;
    public Spisak_Tekstova Spisak;
    public KontrolaAnimacija animacije;

    string[] NaziviKlipova = {"My Talking Lady Dog - cutest puppy ever!", "My Talking Daisy - an awesome talking game!", 
        "I LOVE this cute puppy! Daisy has got some awesome moves!", "Playing with this cute doggy is awesome!", "My Talking Lady Dog - a virtual puppy pet for the whole family!"};

    void Awake()
    {
    }

    /// <summary>
    /// The button stays hidden unless Komunikacija.everyPlaySpreman is set and both Everyplay
    /// support checks pass.
    /// </summary>
    public void OsveziStanjeEveryPlay()
    {
        bool proveraJelSocial = false;
        if (Komunikacija.everyPlaySpreman)
        {
            if ((Everyplay.IsSupported() && Everyplay.IsRecordingSupported()) || proveraJelSocial)
            {
                recordDugme.SetActive(true);
            }
            else
            {
                recordDugme.SetActive(false);
            }
        }
        else
        {
            recordDugme.SetActive(false);
        }
    }

    void Start()
    {
        OsveziStanjeEveryPlay();
        if (EveryPlayKontrola.snimaSe)
        {
            this.recordIco.SetBool("snima", true);
        }
        else
        {
            this.recordIco.SetBool("snima", false);
        }
        // Proveri is called by name after two seconds and repeats the readiness check together
        // with the icon sync.
        Invoke("Proveri", 2f);
    }

    void Proveri()
    {
        if (Komunikacija.everyPlaySpreman && Everyplay.IsSupported() && Everyplay.IsRecordingSupported())
        {
            Debug.Log("************ Podrzan KAMKORDE ********** " + Everyplay.IsSupported());
            recordDugme.SetActive(true);
        }
        else
        {
            Debug.Log("************ NIJE Podrzan KAMKORDE ********** " + Everyplay.IsSupported());
            recordDugme.SetActive(false);
        }

        if (EveryPlayKontrola.snimaSe)
        {
            this.recordIco.SetBool("snima", true);
        }
        else
        {
            this.recordIco.SetBool("snima", false);
        }
    }

    /// <summary>
    /// Only re-syncs the icon with snimaSe. It never starts or stops a recording.
    /// </summary>
    public void UpaliloSeDugme()
    {
        if (EveryPlayKontrola.snimaSe)
        {
            this.recordIco.SetBool("snima", true);
        }
        else
        {
            this.recordIco.SetBool("snima", false);
        }
    }

    /// <summary>
    /// Waiting and listening animations stop first, and then snimaSe decides whether this press
    /// stops or starts a recording.
    /// </summary>
    public void SnimanjeDugme()
    {
        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();
        if (EveryPlayKontrola.snimaSe == true)
        {
            ZaustaviSnimanje();
        }
        else
        {
            PokreniSnimanje();
        }
    }

    public void PokreniSnimanje()
    {
        EveryPlayKontrola.snimaSe = true;
        this.recordIco.SetBool("snima", true);
        Everyplay.StartRecording();
    }

    public void ZaustaviSnimanje()
    {
        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();
        // The object named Komunikacija is looked up by name and is sent OnemoguciResume only if
        // it exists.
        if(GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
        }
        EveryPlayKontrola.snimaSe = false;
        this.recordIco.SetBool("snima", false);
        Everyplay.StopRecording();
        // The title is set after StopRecording and before the sharing modal opens. When the saved
        // jezik is "Engleski", Random.Range(0, 5) picks index 0 to 4 of NaziviKlipova, since the
        // int upper bound is exclusive. Otherwise entry 157 comes from Spisak.
        if (PlayerPrefs.GetString("jezik") == "Engleski")
        {
            Everyplay.SetMetadata("LadyDog", NaziviKlipova[Random.Range(0, NaziviKlipova.Length)].ToString());
        }
        else
        {
            Everyplay.SetMetadata("LadyDog", Spisak.VratiMiTekst2(157).ToString());
        }
        Everyplay.ShowSharingModal();
    }



}
