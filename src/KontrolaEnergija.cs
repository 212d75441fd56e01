/*
 * Keeps a pet's need meters for four rooms, plus cleanliness, teeth and health, and drains or
 * refills them once a second while the game runs. After the app has been away, it catches the
 * meters up from saved timestamps. Awake loads the meters from PlayerPrefs; Start clears pending
 * Android notifications, begins the per-second Tajmer and applies the catch-up. Pausing, disabling
 * or quitting saves the meters and an exit time, and the next catch-up reads that time. Each meter
 * change goes through a ProveriEnergija* method that rewrites shared static flags and visuals,
 * while Update eases the room buttons' progress bars toward the meters. On leaving, it schedules
 * localized reminders through the Android activity and shifts them out of the night hours.
 */
using System.Collections;
using System;
using UnityEngine;
using ArabicSupport;
using System.Xml;

public class KontrolaEnergija : MonoBehaviour
{

    /// <summary>
    /// Seconds per one-point step of a meter. Tajmer counts whole seconds against these, the
    /// catch-up methods divide away-time by them, and the notification schedulers multiply a meter
    /// by them to get a delay. The inspector Range of 1 to 500 keeps them above zero there.
    /// </summary>
    [Range(1, 500)]
    public int sekundeZaSmanjenjeDnevna = 20;
    [Range(1, 500)]
    public int sekundeZaPovecanjeDnevna = 20;
    [Range(1, 500)]
    public int sekundeZaSmanjenjeKuhinja = 20;
    [Range(1, 500)]
    public int sekundeZaSmanjenjeKupatilo = 20;
    [Range(1, 500)]
    public int sekundeZaSmanjenjeSpavaca = 20;
    [Range(1, 500)]
    public int sekundeZaPovecanjeSpavaca = 20;

	/// <summary>
	/// Inspector references. The dirt-tint materials, the teeth button and levelKontroler are used
	/// by the check methods, which already run in Awake, so these must be assigned before the scene
	/// starts.
	/// </summary>
	public PranjeZubaDugmeSkripta pranjeDugme;
	public Material strokaMat;
	public Material strokaDeteMat;
	public Material strokaGlaveMat;
	public LevelKontroler levelKontroler;

	/// <summary>
	/// Static flags shared with other scripts. Apart from mozeDaKaki, the ProveriEnergija* methods
	/// below recompute each one from its meter every time that meter changes; pishkiMuSe,
	/// mozeDaPiski and prljaviZubi start true only until Awake's first checks run.
	/// </summary>
	public static bool umoranJe;
	public static bool prljavJe;
	public static bool prljaviZubi=true;
	public static bool mozeDaKaki;
	public static bool gladanJe;
	public static bool smorenJe;
	public static bool bolestanJe;
	public static bool pishkiMuSe=true;
	public static bool mozeDaPiski=true;

	/// <summary>
	/// Mini-game state read only by the catch-up in ProveriDnevnuSobu and ProveriSpavacu.
	/// ProveriDnevnuSobu resets all three after use, and Start and resume clear the two flags
	/// again. Each counted game adds 10 to the living-room meter and takes 3 from kitchen and
	/// sleep.
	/// </summary>
	public static bool poceoMiniIgricu=false;
	public static bool odigraoMiniIgricu=false;
	public static int brojacPartijaMiniGames;
	/// <summary>
	/// Per-meter second counters advanced by Tajmer and reset to zero each time their meter takes a
	/// step.
	/// </summary>
	private int brojacSekundiDnevna = 0;
	private int brojacSekundiKuhinja = 0;
	private int brojacSekundiKupatilo = 0;
	private int brojacSekundiSpavaca = 0;

	/// <summary>
	/// brzinaLerpa is the fraction of the remaining gap a progress bar closes per frame. The
	/// displayed values start at 101, above any meter's 0 to 100 range, so the first frame always
	/// differs from the meter and pushes a value to every button.
	/// </summary>
	private float brzinaLerpa = 0.1f;
	private float trenutnaVrednostDnevna=101;
	private float trenutnaVrednostKuhinja=101;
	private float trenutnaVrednostKupatilo=101;
	private float trenutnaVrednostSpavaca=101;
	/// <summary>
	/// Cleanliness, teeth and health run on a 0 to 25 scale, and washing, brushing and the health
	/// potion reset them to 25. The bathroom bar adds both cleanliness values to
	/// energijaKupatiloSoba, which Nuzda settles at 50, so the bar's full value is 50+25+25 = 100.
	/// </summary>
	private int trenutnaVrednostCistoce=25;
	private int trenutnaVrednostCistoceZuba=25;
	private int trenutnaVrednostZdravlja=25;

	bool pranjeAktivno=false;
	public ParticleSystem loveEfekat;
	public ParticleSystem maxEfekat;
	public ParticleSystem energyEfekat;
	public ParticleSystem hungryEfekat;
	public PozicijePandePoSobama pandaStvariKontrola;
	public GameObject MusiceAdult;
	public GameObject MusiceKid;

	/// <summary>
	/// Stays true until Start has run, so OnApplicationPause ignores pause and resume events before
	/// the first catch-up.
	/// </summary>
	private bool palimIgru = true;
	/// <summary>
	/// Initial values only; Awake overwrites all four from PlayerPrefs before anything reads them.
	/// </summary>
	private int energijaDnevnaSoba = 100;
	private int energijaKuhinjaSoba = 100;
	private int energijaKupatiloSoba = 50;
	private int energijaSpavacaSoba = 100;
	public DecorDnevnaSoba dnevna;
	public DecorKuhinjaSoba kuhinja;
	public DecorKupatiloSoba kupatilo;
	public DecorSpavacaSoba spavaca;
	public DressUpSoba dressSobaVelika;
	public DressUpSoba dressSobaMala;
	public DugmeSoba dnevnaDugme;
	public DugmeSoba kuhinjaDugme;
	public DugmeSoba kupatiloDugme;
	public DugmeSoba spavacaDugme;

	public void PopioPotionEnergijaSpavanje()
	{
		// Unlike the other potions, this one writes the sleep meter to PlayerPrefs at once, under
		// the same key that SacuvajEnergije and Awake use.
		energijaSpavacaSoba = 100;
		levelKontroler.PovecajPoene (20);
		umoranJe = false;
		PlayerPrefs.SetInt ("EnergijaSpavacaSoba", energijaSpavacaSoba);
		ProveriEnergijuSpavanje ();
	}

	public void PopioPotionHungry()
	{
		// The hunger flag is set directly rather than through ProveriEnergijuKuhinja, but it
		// agrees with the rule there, since 0 is below the threshold of 20.
		gladanJe = true;
		energijaKuhinjaSoba = 0;
		levelKontroler.PovecajPoene (20);
	}

	public void PopioPotionHealth()
	{
		Debug.Log ("popio health potion");
		// Health goes back to its top value of 25 and the sick flag is cleared directly, without
		// passing through ProveriEnergijuZdravlja.
		bolestanJe = false;
		trenutnaVrednostZdravlja = 25;
		levelKontroler.PovecajPoene (20);
	}

	public void PopioPotionSize()
	{
		// Records the current level under this key before pandaStvariKontrola carries out the
		// change.
		PlayerPrefs.SetInt ("prethodnoSmanjenaZecicaNaLevel", LevelKontroler.level);
		pandaStvariKontrola.VratiSeNaBaby ();
	}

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

    public void DodajEnergijuDnevna(int en)
    {
        // Points are awarded for the full en before the meter is clamped, whereas kitchen and
        // sleep clamp the points to 0..100. For example, at 95 with en = 20, the player still gets
        // 20 points while the meter stops at 100.
        levelKontroler.PovecajPoene(en);
        energijaDnevnaSoba = energijaDnevnaSoba + en;
        if (energijaDnevnaSoba > 100)
            energijaDnevnaSoba = 100;
        ProveriEnergijuDnevna();
    }

    public void SmanjiEnergijuDnevna(int en)
    {
        // Floors the meter at 0, then lets ProveriEnergijuDnevna refresh smorenJe.
        energijaDnevnaSoba = energijaDnevnaSoba - en;
        if (energijaDnevnaSoba < 0)
            energijaDnevnaSoba = 0;
        ProveriEnergijuDnevna();
    }

    public void DodajEnergijuKuhinja(int en)
    {
        // Each meal also takes 5 off teeth cleanliness, so eating can start the brush button
        // blinking once teeth drop below 10.
        energijaKuhinjaSoba = energijaKuhinjaSoba + en;
        if (energijaKuhinjaSoba > 100)
            energijaKuhinjaSoba = 100;
		levelKontroler.PovecajPoene (Mathf.Clamp (en, 0, 100));
        ProveriEnergijuKuhinja();
		SmanjiEnergijuCistoceZuba (5);
    }

    public void SmanjiEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba = energijaKuhinjaSoba - en;
        if (energijaKuhinjaSoba < 0)
            energijaKuhinjaSoba = 0;
        ProveriEnergijuKuhinja();
    }

    public void SmanjiEnergijuZdravlja(int en)
    {
        // Health only falls here and in the 24-hour catch-up. Dropping below 3 marks the pet as
        // sick.
        trenutnaVrednostZdravlja = trenutnaVrednostZdravlja - en;
        if (trenutnaVrednostZdravlja < 0)
            trenutnaVrednostZdravlja = 0;
        ProveriEnergijuZdravlja();
    }

	public void Pishkio(bool malaNuzda){
		// The coroutine is started by its string name so that PrekiniNuzdu can stop it by the same
		// name; StopCoroutine with a string only stops coroutines that were started that way.
		// Stopping it early keeps whatever partial gain was made, with no points and no snap to
		// 50.
		StartCoroutine ("Nuzda",malaNuzda);
	}

	public void PrekiniNuzdu(){
		StopCoroutine ("Nuzda");


	}

	IEnumerator Nuzda(bool mala)
	{
		// razlika is the gap up to the resting value of 50, and it is spread over 12 half-second
		// steps (6 s) or 20 steps (10 s). Each step truncates, and the final assignment to 50
		// absorbs the remainder. For example, from 14 the gap is 36: the short version adds 3
		// twelve times, while the long one adds (int)1.8 = 1 twenty times, reaching 34 before the
		// snap to 50; both award 36 points. Above 50, razlika is negative and the steps lower the
		// meter.
		int razlika = 50 - energijaKupatiloSoba;
		if (mala) {
			for (int i = 0; i < 12; i++) {
				yield return new WaitForSeconds (0.5f);
				energijaKupatiloSoba += (int)(razlika / 12f);
				ProveriEnergijuKupatilo ();
			}
		} else {
			for (int i = 0; i < 20; i++) {
				yield return new WaitForSeconds (0.5f);
				energijaKupatiloSoba += (int)(razlika / 20f);
				ProveriEnergijuKupatilo ();
			}
		}


		energijaKupatiloSoba = 50;
		levelKontroler.PovecajPoene (razlika);
		ProveriEnergijuKupatilo();
	}

	/// <summary>
	/// While pranjeAktivno is true, Update fades the dirt tint toward zero and
	/// ProveriEnergijuCistoce stops overwriting the tint.
	/// </summary>
	public void KrecePranje(){
		pranjeAktivno = true;
	}

	public void StaoPranje(){
		pranjeAktivno = false;
	}

	public void Opran()
	{
		// The achievement counter is notified only when an object by that name exists in the
		// scene.
		if (GameObject.Find ("brojacAchivement") != null) {
			GameObject.Find ("brojacAchivement").SendMessage ("OkupaoZecicu");
		}

		// Points equal the cleanliness gained, for example 25 − 3 = 22. prljavJe is read before
		// the reset below, because ProveriEnergijuCistoce would clear it; the coin reward
		// therefore fires only if the pet was still dirty when washing finished.
		int razlika = 25 - trenutnaVrednostCistoce ;

		levelKontroler.PovecajPoene (razlika);
		pranjeAktivno = false;
		if(prljavJe){
			Debug.Log ("daj mu coine");
			Invoke ("UgasiReward", .5f);
		}
		trenutnaVrednostCistoce = 25;
		ProveriEnergijuCistoce();
	}

	// The coin reward for washing a dirty pet: the reward dialog pays it as it opens.
	void UgasiReward(){
		GameObject.Find ("KontrolaProtokaKrozEkrane").SendMessage ("UpaliRewardDijalog", "Pranje");
	}

	public void OpraniZubi()
	{
		// Brushing resets teeth to 25 without awarding points; the check then stops the brush
		// button blinking.
		trenutnaVrednostCistoceZuba= 25;
		ProveriEnergijuCistoceZuba();
	}

    public void SmanjiEnergijuKupatilo(int en)
    {
        // A bathroom drain lowers both the bathroom meter and cleanliness by the same amount, each
        // floored at 0.
        energijaKupatiloSoba = energijaKupatiloSoba - en;
        if (energijaKupatiloSoba < 0)
            energijaKupatiloSoba = 0;
        trenutnaVrednostCistoce = trenutnaVrednostCistoce - en;
        if (trenutnaVrednostCistoce < 0)
            trenutnaVrednostCistoce = 0;
        ProveriEnergijuKupatilo();
		ProveriEnergijuCistoce();
    }

    public void SmanjiEnergijuCistoce(int en)
    {
        trenutnaVrednostCistoce = trenutnaVrednostCistoce - en;
        if (trenutnaVrednostCistoce < 0)
            trenutnaVrednostCistoce = 0;
		ProveriEnergijuCistoce ();
    }

	public void SmanjiEnergijuCistoceZuba(int en)
	{
		trenutnaVrednostCistoceZuba = trenutnaVrednostCistoceZuba - en;
		if (trenutnaVrednostCistoceZuba < 0)
			trenutnaVrednostCistoceZuba = 0;
		ProveriEnergijuCistoceZuba();
	}

    public void DodajEnergijuSpavanje(int en)
    {
		// The full-sleep message goes out only when the meter is exactly 99 before the gain, for
		// example on a one-point step from 99. A larger gain from 98 or less skips it. The named
		// object must exist for Find.
		if (energijaSpavacaSoba == 99) {
			GameObject.Find ("3SobaSpavaca").SendMessage ("NapunilaSeEnergija",SendMessageOptions.DontRequireReceiver);
		}
        energijaSpavacaSoba = energijaSpavacaSoba + en;
        if (energijaSpavacaSoba > 100)
            energijaSpavacaSoba = 100;
		// Points are clamped to 0..100 before being awarded, so a large catch-up gain still awards
		// no more than 100.
		levelKontroler.PovecajPoene (Mathf.Clamp (en, 0, 100));
        ProveriEnergijuSpavanje();
    }

    public void SmanjiEnergijuSpavanje(int en)
    {
        energijaSpavacaSoba = energijaSpavacaSoba - en;
        if (energijaSpavacaSoba < 0)
            energijaSpavacaSoba = 0;
        ProveriEnergijuSpavanje();
    }

    void ProveriPosleVremenskePauze()
    {


        // The entry time saved here is compared by VratiVremeNotifikacije with the last scheduled
        // notification time. It tells apart an app reopened before a pending notification from one
        // reopened after it.
        PlayerPrefs.SetString("VremeUlazaNotifikacije", DateTime.Now.ToBinary().ToString());
        // Applies the away-time drains in a fixed order. ProveriDnevnuSobu runs first and is the
        // one that reads and clears the mini-game flags and counter.
        ProveriDnevnuSobu();
        ProveriKuhinju();
        ProveriKupatilo();
        ProveriSpavacu();
        ProveriZdravlje();
        ProveriCistocu();
        ProveriCistocuZuba();
		// The flags are re-evaluated even for meters whose catch-up changed nothing, such as
		// health after less than 24 hours, so they match values that were just loaded.
		ProveriEnergijuDnevna ();
		ProveriEnergijuKuhinja ();
		ProveriEnergijuKupatilo ();
		ProveriEnergijuCistoce ();
		ProveriEnergijuSpavanje ();
		ProveriEnergijuCistoceZuba ();
		ProveriEnergijuZdravlja ();

		poceoMiniIgricu = false;
		odigraoMiniIgricu = false;

    }

    void ProveriDnevnuSobu()
    {
        // Three cases. A mini-game that was started but not finished changes nothing. A finished
        // one pays per counted game: 3 games give +30 to the living room and −9 to kitchen and
        // sleep. Otherwise the time away drains the meter.
        if (poceoMiniIgricu == true && odigraoMiniIgricu == false)
        {
        }
        else
			if (odigraoMiniIgricu == true)
			{
				int prviDodatak = brojacPartijaMiniGames*10;
				DodajEnergijuDnevna(prviDodatak);
				int prviSmanjenje = brojacPartijaMiniGames*3;
				SmanjiEnergijuKuhinja(prviSmanjenje);
				SmanjiEnergijuSpavanje(prviSmanjenje);
			}
			else
			{
				DateTime tr = DateTime.Now;
				// StaroVremeIzlaz holds DateTime.ToBinary as a string, written by
				// SacuvajVremenaIzlaz on pause, disable and quit.
				long tempTrR = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
				DateTime odTricaR = DateTime.FromBinary(tempTrR);
				TimeSpan razlikaTrenutnoVremeZaR = tr.Subtract(odTricaR);
				// The cast binds to TotalSeconds before the division, so both truncate. For
				// example, 59.9 s away at 20 s per point becomes 59 / 20 = 2 points.
				int smanji = (int)razlikaTrenutnoVremeZaR.TotalSeconds / sekundeZaSmanjenjeDnevna;
				SmanjiEnergijuDnevna(smanji);
			}
        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;
		brojacPartijaMiniGames = 0;

    }

    void ProveriKuhinju()
    {
        DateTime tr = DateTime.Now;
        long tempTrR = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime odTricaR = DateTime.FromBinary(tempTrR);
        TimeSpan razlikaTrenutnoVremeZaR = tr.Subtract(odTricaR);
		// Kitchen drains one point per sekundeZaSmanjenjeKuhinja seconds away, for example 600 s
		// at 20 gives 30.
		int smanji = (int)razlikaTrenutnoVremeZaR.TotalSeconds / sekundeZaSmanjenjeKuhinja;
        SmanjiEnergijuKuhinja(smanji);
    }

    void ProveriKupatilo()
    {
        DateTime tr = DateTime.Now;
        long tempTrR = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime odTricaR = DateTime.FromBinary(tempTrR);
        TimeSpan razlikaTrenutnoVremeZaR = tr.Subtract(odTricaR);
		// This drain also takes the same amount off cleanliness through SmanjiEnergijuKupatilo.
		int smanji = (int)razlikaTrenutnoVremeZaR.TotalSeconds / sekundeZaSmanjenjeKupatilo;
        SmanjiEnergijuKupatilo(smanji);

    }

    void ProveriSpavacu()
    {
        DateTime tr = DateTime.Now;
        long tempTrR = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime odTricaR = DateTime.FromBinary(tempTrR);
        TimeSpan razlikaTrenutnoVremeZaR = tr.Subtract(odTricaR);
        // OstavljenDaSpava is "da" or "ne", written at pause, disable and quit from
        // SpavacaSoba.spavaAvatar. It decides whether the sleep meter fell or rose while the app
        // was away.
        string spavaTaj = PlayerPrefs.GetString("OstavljenDaSpava", "ne");
        if (spavaTaj == "ne")
        {
			int smanji = (int)razlikaTrenutnoVremeZaR.TotalSeconds / sekundeZaSmanjenjeSpavaca;
            if (poceoMiniIgricu == true && odigraoMiniIgricu == false)
            {
                // A mini-game that was started but left unfinished costs 3 extra sleep points.
                smanji = smanji + 3;
            }
            else if (odigraoMiniIgricu == true)
            {
                
            }
            SmanjiEnergijuSpavanje(smanji);
        }
        else
        {
			// While left asleep, the meter rises at the gain rate, and DodajEnergijuSpavanje also
			// awards the points and clamps at 100.
			int povecaj = (int)razlikaTrenutnoVremeZaR.TotalSeconds / sekundeZaPovecanjeSpavaca;
            DodajEnergijuSpavanje(povecaj);
        }

    }

    void ProveriCistocu()
    {
        DateTime tr = DateTime.Now;
        long tempTrR = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime odTricaR = DateTime.FromBinary(tempTrR);
        TimeSpan razlikaTrenutnoVremeZaR = tr.Subtract(odTricaR);

		int smanji =(int) razlikaTrenutnoVremeZaR.TotalSeconds / sekundeZaSmanjenjeKupatilo;
		// Half the bathroom rate more while away, on top of the full rate ProveriKupatilo takes
		// off with the bathroom need; teeth drain at half the rate below.
		SmanjiEnergijuCistoce (smanji/2);
    }

    void ProveriZdravlje()
    {
        DateTime tr = DateTime.Now;
        long tempTrR = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime odTricaR = DateTime.FromBinary(tempTrR);
        TimeSpan razlikaTrenutnoVremeZaR = tr.Subtract(odTricaR);

        // TotalHours is truncated, so health drops only after a full 24 hours away. 23 h 59 m
        // gives 23 and nothing happens, while 24 hours or more removes 25 at once, taking a full
        // 25 straight to 0 and making the pet sick.
        int smanji = (int)razlikaTrenutnoVremeZaR.TotalHours;

        if (smanji > 23)
            SmanjiEnergijuZdravlja(25);
        else
        {

        }
    }

	void ProveriCistocuZuba()
	{
		DateTime tr = DateTime.Now;
		long tempTrR = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
		DateTime odTricaR = DateTime.FromBinary(tempTrR);
		TimeSpan razlikaTrenutnoVremeZaR = tr.Subtract(odTricaR);

		// For example, 1000 s away at 20 s per point gives 50, and halved that is 25, which
		// empties a full teeth meter.
		int smanji =(int) razlikaTrenutnoVremeZaR.TotalSeconds / sekundeZaSmanjenjeKupatilo;
		SmanjiEnergijuCistoceZuba (smanji/2);
	}


	public void SacuvajEnergije(){
		Debug.Log ("sacuvao energije");
		// The living-room meter is stored as EnergijaSobaIgra. These keys must match the ones
		// Awake reads back. Save flushes them to disk.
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
        // The meters and the exit time are saved first. The sleep state is then recorded for
        // ProveriSpavacu, notifications are scheduled from the saved meters, and Save runs before
        // Quit so nothing written is lost.
        SacuvajVremenaIzlaz();
        Debug.Log(" *************************   Izlazim iz Igre ************************* " + SpavacaSoba.spavaAvatar + Komunikacija.moguNotifikacije + Komunikacija.notifDozvojene);

		if (SpavacaSoba.spavaAvatar){
			PlayerPrefs.SetString ("OstavljenDaSpava", "da");
		}else{
			PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
		}
        ZakaziSveNotifikacije();
        PlayerPrefs.Save();
        Application.Quit();
    }

    void SacuvajVremenaIzlaz()
    {
		// The meters are written before the timestamp. The next catch-up drains those stored
		// meters by the time elapsed since this moment.
		SacuvajEnergije ();
        PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        PlayerPrefs.Save();
    }

    private void OnDisable()
    {
        // Saving on disable depends on the static switch GPlaySkripta.mozeDisable, and unlike
        // pause and quit it schedules no notifications.
        if (GPlaySkripta.mozeDisable)
        {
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
    }

    private void Awake()
    {
        // The second arguments are first-run defaults: living room 30, kitchen 45, bathroom 43,
        // sleep 90, cleanliness 20, health 25, teeth 25.
        int ucitajEnergijaDnevna = PlayerPrefs.GetInt("EnergijaSobaIgra", 30);
        energijaDnevnaSoba = ucitajEnergijaDnevna;

        int ucitajEnergijaKuhinja = PlayerPrefs.GetInt("EnergijaKuhinja", 45);
        energijaKuhinjaSoba = ucitajEnergijaKuhinja;

        int ucitajEnergijaKupatilo = PlayerPrefs.GetInt("EnergijaKupatilo", 43);
        energijaKupatiloSoba = ucitajEnergijaKupatilo;

        int ucitajEnergijaSpavacaSoba = PlayerPrefs.GetInt("EnergijaSpavacaSoba", 90);
        energijaSpavacaSoba = ucitajEnergijaSpavacaSoba;

        int ucitajCistocu = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 20);
        trenutnaVrednostCistoce = ucitajCistocu;

        int ucitajZdravlje = PlayerPrefs.GetInt("trenutnaVrednostZdravlja", 25);
        trenutnaVrednostZdravlja = ucitajZdravlje;

		int ucitajCistocuZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25);
		trenutnaVrednostCistoceZuba = ucitajCistocuZuba;

        // The flags are computed immediately so that other scripts see values matching the loaded
        // meters even before Start applies the away-time catch-up.
        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
        ProveriEnergijuSpavanje();
		ProveriEnergijuCistoceZuba ();
        ProveriEnergijuZdravlja();
    }

    void Start () {
        // Pending notifications are cleared first. palimIgru is lowered so pause events now count,
        // and Tajmer is started to run every second after a 1 s delay. The catch-up then applies
        // the time since the last saved exit.
        ObrishiStareNotifikacije();
        palimIgru = false;
        InvokeRepeating("Tajmer", 1f, 1f);
        ProveriPosleVremenskePauze();
		poceoMiniIgricu = false;
		odigraoMiniIgricu = false;
    }

    void Tajmer()
    {
        // Every counter advances once per call. For living room and sleep, the same counter serves
        // both gain and loss, so switching between them keeps the partial count.
        brojacSekundiDnevna++;
        brojacSekundiKuhinja++;
        brojacSekundiKupatilo++;
        brojacSekundiSpavaca++;

		// While the static DnevnaSoba.mazisGa is set, the living room gains instead of draining.
		// At 20 s per step, 60 s of this gives three steps: +12 meter and 3 points.
		if (DnevnaSoba.mazisGa) {
			if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna) {
				brojacSekundiDnevna = 0;
				PovecajDnevnuZa1 ();
				levelKontroler.PovecajPoene(1);
			}
		} else {
			if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna) {
				brojacSekundiDnevna = 0;
				SmanjiDnevnuZa1 ();
			}
		}

        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja)
        {
            brojacSekundiKuhinja = 0;
            SmanjiKuhinjuZa1();
        }

        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo)
        {
            brojacSekundiKupatilo = 0;
            SmanjiKupatiloZa1();
        }

		// SpavacaSoba.spavaAvatar selects gain or loss for sleep, using the separate increase and
		// decrease intervals.
		if (SpavacaSoba.spavaAvatar) {
			if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca)
			{
				brojacSekundiSpavaca = 0;
				PovecajSpavacuZa1();
			}
		} else {
			if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca)
			{
				brojacSekundiSpavaca = 0;
				SmanjiSpavacuZa1();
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
    /// Despite the step being counted once, each step adds 4. Near the top it clamps, so 98 becomes
    /// 102 and then 100.
    /// </summary>
    void PovecajDnevnuZa1()
    {
        if (energijaDnevnaSoba < 100)
            energijaDnevnaSoba = energijaDnevnaSoba + 4;
        if (energijaDnevnaSoba > 100)
            energijaDnevnaSoba = 100;
        ProveriEnergijuDnevna();
    }

    void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0)
            energijaKuhinjaSoba--;
        ProveriEnergijuKuhinja();
    }

    void SmanjiKupatiloZa1()
    {
        // Each bathroom step also removes one cleanliness point, so during play cleanliness drains
        // at the bathroom rate.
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

    void PovecajSpavacuZa1()
    {
        // A point is given only for an actual gain. Once the meter reaches 99 or 100, the
        // full-sleep message is sent on every step, including steps at 100 that add nothing.
        if (energijaSpavacaSoba < 100)
        {
            energijaSpavacaSoba++;
            levelKontroler.PovecajPoene(1);
        }
        if (energijaSpavacaSoba > 98)
        {
            GameObject.Find ("3SobaSpavaca").SendMessage("NapunilaSeEnergija", SendMessageOptions.DontRequireReceiver);
        }
        ProveriEnergijuSpavanje();
    }
    void ProveriEnergijuDnevna()
    {
        // Thresholds: living room under 10 sets smorenJe, and kitchen under 20 sets gladanJe.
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
        if (energijaKuhinjaSoba < 20)
        {
            gladanJe = true;
        }
        else
        {
            gladanJe = false;
        }
    }
    void ProveriEnergijuKupatilo()
    {
        // Under 10 sets pishkiMuSe and under 20 sets mozeDaPiski, so 10 to 19 sets only
        // mozeDaPiski, and 9 or less sets both.
        if (energijaKupatiloSoba < 10)
        {
            pishkiMuSe = true;
        }
        else
        {
            pishkiMuSe = false;
        }

        if (energijaKupatiloSoba < 20)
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
        // Sleep under 10 sets umoranJe.
        if (energijaSpavacaSoba < 10)
        {
            umoranJe = true;
        }
        else
        {
            umoranJe = false;
        }


        //Pazi Avatar Spava
        if (energijaSpavacaSoba >= 100 && SpavacaSoba.spavaAvatar == true && GameObject.Find("3SobaSpavaca2d") != null)
        {
            // Sent on every sleep check at 100 while the avatar sleeps and the 2d bedroom object
            // is present, including each one-point gain step, which waits on this message to wake
            // the avatar.
            GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
        }

    }

    void StampajEnergijuKupatilo()
    {
        Debug.Log("energijaKupatiloSoba: " + energijaKupatiloSoba);
		Debug.Log("cistoca je: "+trenutnaVrednostCistoce);
		Debug.Log("trenutnaVrednostCistoceZuba: "+trenutnaVrednostCistoceZuba);
    }


	/// <summary>
	/// Dirty below 5. The tint alpha is 0.15 − 0.006 × cleanliness, so 25 gives 0, 4 gives 0.126
	/// and 0 gives 0.15. Both branches write the same alpha, and the tint is skipped only while
	/// washing, so Update's fade is not overwritten. All three materials take strokaMat's colour
	/// channels.
	/// </summary>
	void ProveriEnergijuCistoce(){

		Debug.Log("cistoca je: "+trenutnaVrednostCistoce);


		if (trenutnaVrednostCistoce <5) {
			prljavJe = true;
		} else {
			prljavJe = false;
		}

		if (prljavJe == true && pranjeAktivno==false) {
			Color tempc = strokaMat.GetColor ("_TintColor");
			strokaMat.SetColor ("_TintColor",new Color (tempc.r, tempc.g, tempc.b, 0.15f - trenutnaVrednostCistoce*0.006f ));
			strokaGlaveMat.SetColor ("_TintColor",new Color (tempc.r, tempc.g, tempc.b, 0.15f - trenutnaVrednostCistoce*0.006f ));
			strokaDeteMat.SetColor ("_TintColor",new Color (tempc.r, tempc.g, tempc.b, 0.15f - trenutnaVrednostCistoce*0.006f ));
		}
		else if(pranjeAktivno==false){
			Color tempc = strokaMat.GetColor ("_TintColor");
			strokaMat.SetColor ("_TintColor",new Color (tempc.r, tempc.g, tempc.b, 0.15f - trenutnaVrednostCistoce*0.006f ));
			strokaGlaveMat.SetColor ("_TintColor",new Color (tempc.r, tempc.g, tempc.b, 0.15f - trenutnaVrednostCistoce*0.006f ));
			strokaDeteMat.SetColor ("_TintColor",new Color (tempc.r, tempc.g, tempc.b, 0.15f - trenutnaVrednostCistoce*0.006f ));
		}
		// The fly objects are shown while dirty and hidden otherwise, on every cleanliness check.
		if (prljavJe)
			AktivirajMusice ();
		else
			DeaktivirajMusice ();

	}

	public void AktivirajMusice(){
		MusiceAdult.SetActive (true);
		MusiceKid.SetActive (true);

	}
	public void DeaktivirajMusice(){
		MusiceAdult.SetActive (false);
		MusiceKid.SetActive (false);

	}

	void ProveriEnergijuCistoceZuba(){
		prljaviZubi = false;
		// Under 10 the brush button blinks; at 10 or more it stops.
		if (trenutnaVrednostCistoceZuba <10) {
			
			pranjeDugme.Blinkaj();

			prljaviZubi= true;
		} else {
			prljaviZubi = false;
			pranjeDugme.PrestaniDaBlinkas ();
		}


	}
	void ProveriEnergijuZdravlja(){
		// Sick below 3 health.
		if (trenutnaVrednostZdravlja <3) {
			bolestanJe= true;
		} else {
			bolestanJe = false;
		}
		// Only the first time ever that the pet becomes sick, the key is set so this never
		// repeats, and one is added to element 2 of the four-int array kolicinaNamirnicaPotions,
		// which is read, changed and written back.
		if (!PlayerPrefs.HasKey ("prviputbolestan") && bolestanJe==true) {
			PlayerPrefs.SetString ("prviputbolestan", "sss");
			int[] temp = new int[4];
			temp = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
			temp [2]++;
			PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", temp);
		}
	}

    void OnApplicationPause(bool paused)
    {
		
        // Pause saves the same data as OnDisable and then schedules notifications. Resume applies
        // the catch-up for the time spent paused, marks notifications as allowed again and clears
        // those still pending.
        if (palimIgru == false)
        {
            if (paused)
            {
                Debug.Log("pauza");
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
                ZakaziSveNotifikacije();
            }
            else
            {
                ProveriPosleVremenskePauze();
				poceoMiniIgricu = false;
				odigraoMiniIgricu = false;
                Komunikacija.moguNotifikacije = true;
                ObrishiStareNotifikacije();
            }
        }
    }
    void ZakaziSveNotifikacije()
    {
        // Nothing is scheduled unless both static permissions in Komunikacija are set.
        // ZakaziNotifikacije runs first because it clears every pending notification before the
        // others add theirs.
        if (Komunikacija.moguNotifikacije && Komunikacija.notifDozvojene)
        {
            ZakaziNotifikacije();
            ZakaziNotifikacijuBolestan();
            ZakaziNotifikacijuZaSedamDana();
			
            ZakaziNotifikacijuStvari();
        }
    }


    void ZakaziFinalnuNotifikacijuBezUslova(int notifId, int zaKojeVreme, int idNotifikacije)
    {
        // The delay is raised to at least 60 s. This variant uses the delay as given, with no
        // night shift and no spacing through VratiVremeNotifikacije.
        if (zaKojeVreme < 60)
        {
            zaKojeVreme = 60;
        }
        string n;
        // The language name from jezik (default Engleski) selects a TextAsset under Resources.
        // notifId indexes the children of the XML's first node, and Arabic text is reshaped by
        // ArabicFixer before display.
        string language = PlayerPrefs.GetString("jezik", "Engleski");
      
        TextAsset textAsset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + language);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.ToString());
        XmlNode node = xmlDoc.FirstChild;
        n = node.ChildNodes[notifId].InnerText;
        if (language == "Arapski")
        {
            n = ArabicFixer.Fix(n);
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject unityActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The activity's Java method receives the text, the notification id and the delay
                // in seconds.
                unityActivity.Call("NotifikacijaStandardna", new object[] { n, idNotifikacije, zaKojeVreme });
            }
        }


    }

    void ZakaziFinalnuNotifikaciju(int notifId, int zaKojeVreme, int idNotifikacije)
    {
        if (zaKojeVreme < 60)
        {
            zaKojeVreme = 60;
        }


        string n;
        string language = PlayerPrefs.GetString("jezik", "Engleski");

        TextAsset textAsset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + language);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(textAsset.ToString());
        XmlNode node = xmlDoc.FirstChild;
        n = node.ChildNodes[notifId].InnerText;
        if (language == "Arapski")
        {
            n = ArabicFixer.Fix(n);
        }
        // The delay becomes an absolute time, possibly pushed to a stored later time, before the
        // night guard and conversion back to seconds.
        DateTime novoVreme = VratiVremeNotifikacije(zaKojeVreme);
        // A second night guard on the absolute time returned by VratiVremeNotifikacije. After 21
        // it moves to the 9 o'clock hour of the next day, so 22:30 becomes 09:30; before 9 to the
        // 9 o'clock hour of the same day, so 06:40 becomes 09:40, keeping minutes.
        if (novoVreme.Hour > 21)
        {
            novoVreme = novoVreme.AddHours(24 - novoVreme.Hour);
            novoVreme = novoVreme.AddHours(9);
        }
        else if (novoVreme.Hour < 9)
        {
            novoVreme = novoVreme.AddHours(9 - novoVreme.Hour);
        }
		// Seconds from now to the adjusted time, truncated. For example, at 20:00 a 3-hour delay
		// gives 23:00, which moves to 09:00 next day, so 46800 s is sent.
		int zaKojeVreme2 = (int)novoVreme.Subtract(DateTime.Now).TotalSeconds;
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject unityActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				unityActivity.Call("NotifikacijaStandardna", new object[] { n, idNotifikacije, zaKojeVreme2 });
			}
		}
    }


    DateTime VratiVremeNotifikacije(int zaKojeVreme)
    {
        DateTime tempReturn;

        // Without ZabranaNotifikacije, the time is simply now plus the delay. Every branch stores
        // the chosen time as VremeNotifikacije for the next call; this method reads
        // ZabranaNotifikacije but never writes it.
        if (!PlayerPrefs.HasKey("ZabranaNotifikacije"))
        {
            Debug.Log("nema zabranu (prvi put)");
            DateTime zabranaNotifikacije = DateTime.Now.AddSeconds(zaKojeVreme + 3600);
            DateTime naVremeNotifikacije = DateTime.Now.AddSeconds(zaKojeVreme);
            Debug.Log("Vreme Ulaza je " + naVremeNotifikacije);
            tempReturn = naVremeNotifikacije;

            PlayerPrefs.SetString("VremeNotifikacije", naVremeNotifikacije.ToBinary().ToString());
        }
        else
        {
            Debug.Log("ima zabranu ");
            long tempZabrana = Convert.ToInt64(PlayerPrefs.GetString("ZabranaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            DateTime zabranaNotifikacije = DateTime.FromBinary(tempZabrana);
            TimeSpan nulaaa = new TimeSpan(0, 0, 0, 0, 0);


            long tempUlaz = Convert.ToInt64(PlayerPrefs.GetString("VremeUlazaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            DateTime vremeUlaze = DateTime.FromBinary(tempUlaz);

            long tempvremeNotifikacije = Convert.ToInt64(PlayerPrefs.GetString("VremeNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            DateTime vremeNotifikacije = DateTime.FromBinary(tempvremeNotifikacije);

            // The stored binary values are compared directly. If the app was entered before the
            // last scheduled notification, that one never fired, and the new time is just now plus
            // the delay.
            if (tempUlaz < tempvremeNotifikacije)
            {
                Debug.Log("ima zabranu  zakazivanje pre notifikacije");
                DateTime zabranaNotifikacije2 = DateTime.Now.AddSeconds(zaKojeVreme + 3600);
                DateTime naVremeNotifikacije = DateTime.Now.AddSeconds(zaKojeVreme);
                tempReturn = naVremeNotifikacije;
                PlayerPrefs.SetString("VremeNotifikacije", naVremeNotifikacije.ToBinary().ToString());
            }
            else
            {
                Debug.Log("ima zabranu  zakazivanje posle notifikacije");
                // Otherwise, if the stored zabrana time comes before now plus the delay, the delay
                // is kept; if it comes later, the stored time itself is returned.
                if (zabranaNotifikacije.Subtract(DateTime.Now.AddSeconds(zaKojeVreme)) < nulaaa)
                {
                    Debug.Log("ima zabranu  zakazivanje posle zabrane");
                    DateTime zabranaNotifikacije2 = DateTime.Now.AddSeconds(zaKojeVreme + 3600);
                    DateTime naVremeNotifikacije = DateTime.Now.AddSeconds(zaKojeVreme);
                    tempReturn = naVremeNotifikacije;
                    PlayerPrefs.SetString("VremeNotifikacije", naVremeNotifikacije.ToBinary().ToString());
                }
                else 
                {
                    Debug.Log("ima zabranu  zakazivanje pre zabrane");
                    DateTime zabranaNotifikacije2 = zabranaNotifikacije.AddSeconds(3600);
                    DateTime naVremeNotifikacije = zabranaNotifikacije;
                    tempReturn = naVremeNotifikacije;
                    PlayerPrefs.SetString("VremeNotifikacije", zabranaNotifikacije.ToBinary().ToString());

                }
            }
        }
        return tempReturn;
    }

    void ZakaziNotifikacije()
    {
        ObrishiStareNotifikacije();

        if (SpavacaSoba.spavaAvatar)
        {

            ZakaziNotifikacijuSpavacaSobaSpava();
        }
        else
        {

            // Seconds until each meter would reach 0 at its drain rate. For example, sleep 40,
            // living 30, kitchen 45, bathroom 43 and cleanliness 20, all at 20 s, give 800, 600,
            // 900, 860 and 800, with teeth 25 giving 90000. The living room is smallest, so only
            // its reminder is scheduled.
            int spavanje = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
            int dnevnaSoba = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
            int kuhinja = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
            int kupatilo = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;
			// Cleanliness counts at double the bathroom interval.
			int cistoca = trenutnaVrednostCistoce * sekundeZaSmanjenjeKupatilo *2;
			// Teeth count one hour per point, so a full 25 means 90000 s.
			int cistocaZuba = trenutnaVrednostCistoceZuba * 3600;

            if (spavanje < 0)
                spavanje = 0;
            if (dnevnaSoba < 0)
                dnevnaSoba = 0;
            if (kuhinja < 0)
                kuhinja = 0;
            if (kupatilo < 0)
                kupatilo = 0;
			if (cistoca < 0)
				cistoca = 0;


			// The if/else chain schedules at most one of these reminders, and ties go to the
			// earlier branch. Teeth take part only in the sleep test, so when sleep is the soonest
			// of the others but teeth are sooner still, none is scheduled.
			if (spavanje <= dnevnaSoba && spavanje <= kuhinja && spavanje <= kupatilo && spavanje <= cistoca && spavanje <= cistocaZuba) {
				ZakaziNotifikacijuSpavacaSobaNeSpava ();
			} else if (kuhinja <= spavanje && kuhinja <= dnevnaSoba && kuhinja <= kupatilo && kuhinja <= cistoca) {
				ZakaziNotifikacijuKuhinja ();
			} else if (kupatilo <= spavanje && kupatilo <= dnevnaSoba && kupatilo <= kuhinja && kupatilo <= cistoca) {
				ZakaziNotifikacijuKupatilo ();
			} else if (dnevnaSoba <= spavanje && dnevnaSoba <= kupatilo && dnevnaSoba <= kuhinja && dnevnaSoba <= cistoca) {
				ZakaziNotifikacijuDnevnaSoba ();
			} else if (cistoca <= spavanje && cistoca <= kupatilo && cistoca <= kuhinja && cistoca <= dnevnaSoba) {
				ZakaziNotifikacijuKadJePrljav ();
			}

        }
    }

    void ZakaziNotifikacijuBolestan()
    {
        int zaKojeVreme = 0;

		// Health points are counted as hours, so full health of 25 schedules the sick reminder
		// 90000 s ahead. Random.Range with int bounds excludes the top, so it picks text 18 or 19.
		zaKojeVreme = trenutnaVrednostZdravlja*3600;

        int notifZaGenre = UnityEngine.Random.Range(0, 2);

        if (notifZaGenre == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(18, zaKojeVreme, 105);
        }

        if (notifZaGenre == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(19, zaKojeVreme, 105);
        }
    }

	void ZakaziNotifikacijuKadJePrljav(){

		// Uses the same doubled bathroom interval as the cleanliness estimate in
		// ZakaziNotifikacije.
		int zaKojeVreme = trenutnaVrednostCistoce * sekundeZaSmanjenjeKupatilo * 2;
		if (zaKojeVreme < 0){
			zaKojeVreme = 0;
		}

		// Night guard. If the current hour plus the whole hours of delay is 22 or more, or 8 or
		// less, the delay becomes the seconds until 09:00, which is 32400 s into a day of 86400.
		// Before 9 that is 09:00 today, otherwise tomorrow. For example, at 20:15:00 with 3 h the
		// sum is 23, giving 32400 + 86400 − 72900 = 45900 s.
		int vremeDoLeze = System.DateTime.Now.Hour;
		if (vremeDoLeze + zaKojeVreme / 3600 >= 22 || vremeDoLeze + zaKojeVreme / 3600 <= 8)
		{
			if (vremeDoLeze < 9)
				zaKojeVreme = 32400 - ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
					System.DateTime.Now.Second);
			else
				zaKojeVreme = 32400 + (86400 -
					((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
						System.DateTime.Now.Second));
		}
		ZakaziFinalnuNotifikaciju (5, zaKojeVreme, 100);
	}

    void ZakaziNotifikacijuSpavacaSobaSpava()
    {
        // Time until full while asleep: (100 − meter) × gain rate, for example 70 gives 30 × 20 =
        // 600 s.
        int zaKojeVreme = (100-energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca;
        int vremeDoLeze = System.DateTime.Now.Hour;

        if (vremeDoLeze + zaKojeVreme / 3600 >= 22 || vremeDoLeze + zaKojeVreme / 3600 <= 8)
        {
            if (vremeDoLeze < 9)
                zaKojeVreme = 32400 - ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                    System.DateTime.Now.Second);
            else
                zaKojeVreme = 32400 + (86400 -
                    ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                        System.DateTime.Now.Second));
        }
		ZakaziFinalnuNotifikaciju (3, zaKojeVreme, 100);
    }
    void ZakaziNotifikacijuSpavacaSobaNeSpava()
    {
        // Time until the sleep meter would empty while awake, meter × drain rate.
        int zaKojeVreme = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;

		if (zaKojeVreme < 0){
			zaKojeVreme = 0;
		}

        int vremeDoLeze = System.DateTime.Now.Hour;
        if (vremeDoLeze + zaKojeVreme / 3600 >= 22 || vremeDoLeze + zaKojeVreme / 3600 <= 8)
        {
            if (vremeDoLeze < 9)
                zaKojeVreme = 32400 - ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                    System.DateTime.Now.Second);
            else
                zaKojeVreme = 32400 + (86400 -
                    ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                        System.DateTime.Now.Second));
        }
		ZakaziFinalnuNotifikaciju (4, zaKojeVreme, 100);

    }

    void ZakaziNotifikacijuKuhinja()
    {
        // Time until the kitchen meter empties. One of texts 2 or 10 is picked at random.
        int zaKojeVreme = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
        if (zaKojeVreme < 0)
        {
            zaKojeVreme = 0;
        }
        int vremeDoLeze = System.DateTime.Now.Hour;
        if (vremeDoLeze + zaKojeVreme / 3600 >= 22 || vremeDoLeze + zaKojeVreme / 3600 <= 8)
        {
            if (vremeDoLeze < 9)
                zaKojeVreme = 32400 - ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                    System.DateTime.Now.Second);
            else
                zaKojeVreme = 32400 + (86400 -
                    ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                        System.DateTime.Now.Second));
        }
        int notifZaGenre = UnityEngine.Random.Range(0, 2);

        if (notifZaGenre == 0)
        {
            ZakaziFinalnuNotifikaciju(2, zaKojeVreme, 100);
        }

        if (notifZaGenre == 1)
        {
            ZakaziFinalnuNotifikaciju(10, zaKojeVreme, 100);
        }
    }

    void ZakaziNotifikacijuKupatilo()
    {
       // Time until the bathroom meter empties, meter × bathroom rate.
       int zaKojeVreme = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;

        if (zaKojeVreme < 0)
        {
            zaKojeVreme = 0;
        }
        int vremeDoLeze = System.DateTime.Now.Hour;
        if (vremeDoLeze + zaKojeVreme / 3600 >= 22 || vremeDoLeze + zaKojeVreme / 3600 <= 8)
        {
            if (vremeDoLeze < 9)
                zaKojeVreme = 32400 - ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                    System.DateTime.Now.Second);
            else
                zaKojeVreme = 32400 + (86400 -
                    ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                        System.DateTime.Now.Second));
        }
        ZakaziFinalnuNotifikaciju(15, zaKojeVreme, 100);
    }

    void ZakaziNotifikacijuDnevnaSoba()
    {
        // Time until the living-room meter empties. One of four texts is chosen with equal odds.
        int zaKojeVreme = (energijaDnevnaSoba) * sekundeZaSmanjenjeDnevna;
        if (zaKojeVreme < 0)
        {
            zaKojeVreme = 0;
        }
        int vremeDoLeze = System.DateTime.Now.Hour;
        if (vremeDoLeze + zaKojeVreme / 3600 >= 22 || vremeDoLeze + zaKojeVreme / 3600 <= 8)
        {
            if (vremeDoLeze < 9)
                zaKojeVreme = 32400 - ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                    System.DateTime.Now.Second);
            else
                zaKojeVreme = 32400 + (86400 -
                    ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                        System.DateTime.Now.Second));
        }

        int notifZaGenre = UnityEngine.Random.Range(0, 4);

        if (notifZaGenre == 0)
        {
            ZakaziFinalnuNotifikaciju(0, zaKojeVreme, 100);
        }
        if (notifZaGenre == 1)
        {
            ZakaziFinalnuNotifikaciju(1, zaKojeVreme, 100);
        }
        if (notifZaGenre == 2)
        {
            ZakaziFinalnuNotifikaciju(12, zaKojeVreme, 100);
        }
        if (notifZaGenre == 3)
        {
            ZakaziFinalnuNotifikaciju(13, zaKojeVreme, 100);
        }
    }

    void ZakaziNotifikacijuStvari()
    {
        // Scheduled only when any room or either dress-up screen reports a count above zero. It
        // goes out 2 hours ahead, or at 09:00 if that falls in the night window.
        if (dnevna.PrebrojNotifDnevna() > 0 || kuhinja.PrebrojNotifKuhinja() > 0 || kupatilo.PrebrojNotifKupatilo() > 0 ||
            spavaca.PrebrojNotifSpavaca() > 0 || dressSobaVelika.VratiBrojkuNotifikacijeDressUp() > 0 || dressSobaMala.VratiBrojkuNotifikacijeDressUp() > 0)
        {
            int zaKojeVreme = 2 * 3600;
            int vremeDoLeze = System.DateTime.Now.Hour;
            if (vremeDoLeze + zaKojeVreme / 3600 >= 22 || vremeDoLeze + zaKojeVreme / 3600 <= 8)
            {
                if (vremeDoLeze < 9)
                    zaKojeVreme = 32400 - ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                        System.DateTime.Now.Second);
                else
                    zaKojeVreme = 32400 + (86400 -
                        ((vremeDoLeze * 3600) + (System.DateTime.Now.Minute * 60) +
                            System.DateTime.Now.Second));
            }
            ZakaziFinalnuNotifikacijuBezUslova(17, zaKojeVreme, 104);
        }
    }

    void ZakaziNotifikacijuZaSedamDana()
    {
        // 604800 s. Sent without the night guard, with one of texts 1, 9 or 11 picked at random.
        int sedamDana = 86400 * 7;


        int notifZaGenre = UnityEngine.Random.Range(0, 3);

        if (notifZaGenre == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(1, sedamDana, 101);
        }
        if (notifZaGenre == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(9, sedamDana, 101);
        }
        if (notifZaGenre == 2)
        {
            ZakaziFinalnuNotifikacijuBezUslova(11, sedamDana, 101);
        }
    }

    void ZakaziNotifikacijuZaDesetDana()
    {
        // 864000 s, ten days ahead.
        int zaKojeVreme = 86400 * 10;

        int notifZaGenre = UnityEngine.Random.Range(0, 2);

        if (notifZaGenre == 0)
        {
            ZakaziFinalnuNotifikacijuBezUslova(14, zaKojeVreme, 102);
        }

        if (notifZaGenre == 1)
        {
            ZakaziFinalnuNotifikacijuBezUslova(14, zaKojeVreme, 102);
        }
    }

    void ObrishiStareNotifikacije()
    {
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject unityActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Asks the Android activity to cancel all pending notifications. This runs on
                // start, on resume and before meter reminders are rescheduled.
                unityActivity.Call("BrisiSveNotifikacije");
            }
        }
    }

    // Update is called once per frame
    void Update () {
		// While washing, each frame moves the tint alpha 2% of the way toward 0, so the fade speed
		// depends on frame rate. The head and child materials are lerped from strokaMat's colour
		// after it has been updated.
		if (pranjeAktivno == true) {
			Color tempc = strokaMat.GetColor ("_TintColor");
			strokaMat.SetColor ("_TintColor",Color.Lerp (strokaMat.GetColor ("_TintColor"), new Color (tempc.r, tempc.g, tempc.b, 0f),0.02f));
			strokaGlaveMat.SetColor ("_TintColor",Color.Lerp (strokaMat.GetColor ("_TintColor"), new Color (tempc.r, tempc.g, tempc.b, 0f),0.02f));
			strokaDeteMat.SetColor ("_TintColor", Color.Lerp (strokaMat.GetColor ("_TintColor"), new Color (tempc.r, tempc.g, tempc.b, 0f),0.02f));
		}
		// Each frame closes 10% of the gap between a bar and its meter, stopping once within 0.01.
		// For example, a bar starting at 101 with a meter of 30 shows 93.9 after one frame.
		if (Mathf.Abs (trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f) {
			trenutnaVrednostDnevna = Mathf.Lerp (trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
			dnevnaDugme.PodesiProgress (trenutnaVrednostDnevna);
		}
		if (Mathf.Abs (trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f) {

			trenutnaVrednostKuhinja = Mathf.Lerp (trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
			kuhinjaDugme.PodesiProgress (trenutnaVrednostKuhinja);
		}

		// The bathroom bar's target is the sum of the bathroom meter and both cleanliness values.
		if (Mathf.Abs (trenutnaVrednostKupatilo - (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba)) > 0.01f) {
			trenutnaVrednostKupatilo = Mathf.Lerp (trenutnaVrednostKupatilo, energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba, brzinaLerpa);
			kupatiloDugme.PodesiProgress (trenutnaVrednostKupatilo);
		}
		if (Mathf.Abs (trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f) {
			trenutnaVrednostSpavaca = Mathf.Lerp (trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
			spavacaDugme.PodesiProgress (trenutnaVrednostSpavaca);
		}



    }
}
