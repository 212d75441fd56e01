/*
 * Drives a character's Animator through a serialized table of animation entries and decides which
 * idle animation to play next from need flags read elsewhere. Every request goes through
 * PustiAnimacijuBre, which maps an Animator number to a table index and starts the PustiAnimaciju
 * coroutine. PustiPravuAnimaciju sets the Animator integer, the static click block and an optional
 * delayed sound. For entries marked to return to idle, it also schedules Cekaj, which later calls
 * PustiIdle and so keeps idles cycling. Per-need counters make PustiIdle vary its choices and show
 * the listening object on some calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class KontrolaAnimacijaTut : MonoBehaviour {

	/// <summary>
	/// Animation table; each entry's brojka_animacije is both the Animator integer value and the
	/// lookup key used by PustiAnimacijuBre.
	/// </summary>
	public Animacija[] niz_animacija;
	public Animator avatarAnimator;
	public KontrolaZvuka pustiZvuk;
	private int brojIdleStandardan, brojIdlePiski, brojIdleGladan, brojIdleUmoran;
	private int brojIdlePrljav, brojIdleSmoren, brojIdleSlusanje;
	/// <summary>
	/// Index into niz_animacija of the last played entry, not its Animator number.
	/// </summary>
	private int trenutnaAnimacija;
	private int brojIdlePrljaviZubi;

	public GameObject toplomerGame;
	public static bool RadujeSe = false;
	/// <summary>
	/// Static so other classes can read it; it mirrors the blokirajKlik flag of the last entry
	/// played and is cleared when Cekaj finishes.
	/// </summary>
	public static bool zabranaKlika;
	/// <summary>
	/// Delay handed to PustiZvukSaKashnjenjem through this field, because the coroutine takes only
	/// the sound number.
	/// </summary>
	private float kashnjenje;

	public GameObject objekatZaSlushanje;

	//za bolestdivicu
	private int brojIdleBolestan;
	public GameObject[] bubbles;
	public GameObject[] bubblesOstali;
	private string imePromenljiveAnimatora = "BrojAnimacije";

	//za deda
	private int brojUdaracaGlava;
	/// <summary>
	/// Time.time when tickling began, compared in ZavrshioGolicanje to choose the ending animation.
	/// </summary>
	private float vremeMazenja;


	// Use this for initialization
	void Start () {
		Debug.Log( "***** Kontrola Animacije Start ******* " );
		// Static fields keep their value across scene loads, so the click block is cleared here
		// explicitly.
		zabranaKlika = false;

	}

    /// <summary>
    /// Scans the whole table and keeps the last index whose brojka_animacije equals anim; with
    /// duplicate numbers, the later entry wins. The coroutine is started by name so it can be
    /// stopped the same way.
    /// </summary>
    public void PustiAnimacijuBre(int anim)
    {
        int broj = anim;
        for (int a = 0; a < niz_animacija.Length; a++)
        {
            if (broj == niz_animacija[a].brojka_animacije)
            {
                anim = a;
            }
        }
        Debug.Log("Pustam animaciju  " + anim);
        StartCoroutine("PustiAnimaciju", anim);
    }


	IEnumerator PustiAnimaciju(int anim)
	{
		// Replaying the same entry would leave the Animator integer unchanged, so it is first set
		// to 73 in the sleeping room or 0 elsewhere. It waits a frame-sized moment before the real
		// value is set again.
		if (anim == trenutnaAnimacija && niz_animacija [trenutnaAnimacija].istaAnimacijaVisePuta) {
			if (SpavacaSobaTut.trenutnoJeUSpavacoj) {
				avatarAnimator.SetInteger (imePromenljiveAnimatora, 73);
			} else {
				avatarAnimator.SetInteger (imePromenljiveAnimatora, 0);
			}
			yield return new WaitForSeconds (0.001f);
		}

		trenutnaAnimacija = anim;
		PustiPravuAnimaciju(anim);
	}

	private void PustiPravuAnimaciju(int anim)
	{
		
		// Click blocking follows each new animation, so a later animation can lift a block set by
		// an earlier one.
		zabranaKlika = niz_animacija[anim].blokirajKlik;
		Debug.Log ("pusta animaciju: " + zabranaKlika);
		avatarAnimator.SetInteger (imePromenljiveAnimatora, niz_animacija [anim].brojka_animacije);

		if ( niz_animacija[anim].vraca_se_u_idle)
		{
			Debug.Log ("animacija " + anim + " zove cekaj");
			// Stopped before restarting so only one return-to-idle timer runs; a new animation
			// replaces the old timer.
			StopCoroutine ("Cekaj");
			StartCoroutine ("Cekaj", niz_animacija [anim].duzina_animacije);
		}

		// Any sound still waiting from the previous animation is cancelled, even when the new
		// entry has no sound.
		StopCoroutine ("PustiZvukSaKashnjenjem");
		if (niz_animacija [anim].ima_zvuk)
		{
			kashnjenje = niz_animacija [anim].kashnjenje_zvuka;
			StartCoroutine ("PustiZvukSaKashnjenjem",niz_animacija [anim].broj_zvuka);
		}

	}

	public void UgasiSlushanje()
	{

    }

    /// <summary>
    /// With a nonzero arg it stops Cekaj again 0.01 s later, catching a timer started in that short
    /// window.
    /// </summary>
    public void ZaustaviCekanje(int arg)
    {
		StopCoroutine ("Cekaj");
		if (arg != 0) {
			StartCoroutine ("ZaustaviAnimacijeCekanja");
		}
    }

    private IEnumerator ZaustaviAnimacijeCekanja()
    {
		yield return new WaitForSeconds (0.01f);
		StopCoroutine ("Cekaj");
    }


	/// <summary>
	/// Runs once per returning animation; PustiIdle then usually plays an idle that schedules Cekaj
	/// again, forming the idle loop.
	/// </summary>
	private IEnumerator Cekaj(float duzina)
	{
		Debug.Log("*********** ceka ******  " +duzina);
		yield return new WaitForSeconds (duzina);
		zabranaKlika = false;
		PustiIdle("cekaj");
	}

	private IEnumerator PustiZvukSaKashnjenjem(int zvuk)
	{
		// WaitForSeconds reads kashnjenje when the coroutine first runs, which happens inside
		// StartCoroutine, so the value set just before is used.
		yield return new WaitForSeconds (kashnjenje);
		kashnjenje = 0;
		pustiZvuk.PustiZvuk(zvuk);
	}






    /// <summary>
    /// Action methods like this one stop the idle timer, play a fixed Animator number and reset
    /// brojIdleStandardan. Because of that reset, the special standard idle needs a fresh run of
    /// plain idles.
    /// </summary>
    public void SviranjeDolazak()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(51);
        brojIdleStandardan = 0;
    }

    private void IdleSpavacaHappy()
	{
		PustiAnimacijuBre (69);
	}

	private void IdleSpavacaSmoren()
	{
		PustiAnimacijuBre (70);
	}

	private IEnumerator SmorenAnim()
	{
		yield return null;
	}


    private void UkljuciBuubleSpavaca(int koji)
	{
	}

	private void UkljuciBuubleOstali(int koji)
	{

	}



	/// <summary>
	/// odakle names the caller; "izslushanje" and "everyPlayRecord" suppress showing the listening
	/// object, and "promenaSobe" selects animation 19 when no need flag is set.
	/// </summary>
	public void PustiIdle(string odakle)
	{
		if (objekatZaSlushanje != null) {
			objekatZaSlushanje.SetActive (false);
		}
		
		// In the sleeping room, flags are checked in a fixed priority: sick, pee, hungry, dirty
		// teeth, dirty, tired, bored. Each need bumps its own counter and, on every third call,
		// requests bubble 2, 3, 0, 4, 1 or 5. All needs play animation 70, and no need plays 69.
		if (SpavacaSobaTut.trenutnoJeUSpavacoj)
        {
			if (KontrolaEnergijaTut.bolestanJe){

				objekatZaSlushanje.SetActive (false);


				Debug.Log ("Bolestan je Idle spavaca");
				StopCoroutine ("Cekaj");
				brojIdleBolestan++;
				if (brojIdleBolestan % 3 == 0) {
					Debug.Log ("bubble bolestan");
					UkljuciBuubleSpavaca (2);
				}
				IdleSpavacaSmoren ();
			}
			else if (KontrolaEnergijaTut.pishkiMuSe) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log ("piski mu se Idle spavaca");
				StopCoroutine ("Cekaj");
				brojIdlePiski++;
				if (brojIdlePiski % 3 == 0) {
					Debug.Log ("bubble piski mu se");
					UkljuciBuubleSpavaca (3);
				}
				IdleSpavacaSmoren ();
			} else if (KontrolaEnergijaTut.gladanJe) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log ("gladan je Idle spavaca");
				StopCoroutine ("Cekaj");
				brojIdleGladan++;
				if (brojIdleGladan % 3 == 0) {
					Debug.Log ("bubble gladan je");
					UkljuciBuubleSpavaca (0);
				}
				IdleSpavacaSmoren ();
				
			} else if (KontrolaEnergijaTut.prljaviZubi) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log ("prljavi zubi Idle spavaca");
				StopCoroutine ("Cekaj");
				brojIdlePrljaviZubi++;
				if (brojIdlePrljaviZubi % 3 == 0) {
					Debug.Log ("bubble prljavi zubi");
					UkljuciBuubleSpavaca (4);
				}
				IdleSpavacaSmoren ();

			} else if (KontrolaEnergijaTut.prljavJe) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log ("prljav je Idle spavaca");
				StopCoroutine ("Cekaj");
				brojIdlePrljav++;
				if (brojIdlePrljav % 3 == 0) {
					Debug.Log ("bubble prljav je");
					UkljuciBuubleSpavaca (1);
				}
				IdleSpavacaSmoren ();
				
			} else if (KontrolaEnergijaTut.umoranJe) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log ("umoran je Idle spavaca");
				StopCoroutine ("Cekaj");
				IdleSpavacaSmoren ();
				
			} else if (KontrolaEnergijaTut.smorenJe) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log ("smoren je Idle spavaca");
				StopCoroutine ("Cekaj");
				brojIdleStandardan++;
				if (brojIdleStandardan % 3 == 0) {
					Debug.Log ("bubble Smoren");
					UkljuciBuubleSpavaca (5);
				}
				IdleSpavacaSmoren ();
				
			} else {
				IdleSpavacaHappy ();
			}


			// Shared by every sleeping-room branch: the listening object is shown on every second
			// call, unless the avatar sleeps, video blocks listening or the caller is excluded.
			brojIdleSlusanje++;
			if (brojIdleSlusanje % 2 == 0) {
				if ( !SpavacaSobaTut.spavaAvatar && odakle != "izslushanje" && odakle != "everyPlayRecord" && ! Komunikacija.blokirajSlusanjeZbogVidea)
				{
					objekatZaSlushanje.SetActive (true);
				}
			}
		} else {
			if (KontrolaEnergijaTut.bolestanJe){

				objekatZaSlushanje.SetActive (false);
				Debug.Log ("Bolestan je Idle ");
				StopCoroutine ("Cekaj");
				brojIdleSlusanje++;
				// Counter is raised before testing, so calls 1 and 2 play 34 and call 3 plays 33.
				// Call 4 plays 34 with bubble 2; at 12, %3 wins, so 33 plays and no bubble is
				// requested.
				brojIdleBolestan++;
				if (brojIdleBolestan % 3 == 0) {
					Debug.Log ("pusta ext idle bolestan");
					PustiAnimacijuBre (33);
				} else {
					if (brojIdleBolestan % 4 == 0) {
						UkljuciBuubleOstali (2);
					}
					PustiAnimacijuBre (34);
					if (brojIdleSlusanje % 2 == 0) {
						if ( !SpavacaSobaTut.spavaAvatar && odakle != "izslushanje" && odakle != "everyPlayRecord" && ! Komunikacija.blokirajSlusanjeZbogVidea)
						{
							objekatZaSlushanje.SetActive (true);
						}
					}
				}
			}
			else if (KontrolaEnergijaTut.pishkiMuSe) {

				objekatZaSlushanje.SetActive (false);
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (26);
			
			} else if (KontrolaEnergijaTut.gladanJe) {

				objekatZaSlushanje.SetActive (false);

				// Cycle traced from 0: calls at counts 0, 1 and 3 play 23 and may show listening.
				// Count 2 plays 24 with bubble 0; count 4 plays 25 and resets to 0. The increment
				// below then makes it 1, so later cycles have four calls.
				if (brojIdleGladan == 2) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (24);
					UkljuciBuubleOstali (0);
				} else 	if (brojIdleGladan == 4) {
					brojIdleGladan = 0;
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (25);

				} else {

					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (23);
					if ( !SpavacaSobaTut.spavaAvatar && odakle != "izslushanje" && odakle != "everyPlayRecord" && ! Komunikacija.blokirajSlusanjeZbogVidea)
					{
						objekatZaSlushanje.SetActive (true);
					}
				}
				brojIdleGladan++;
				Debug.Log (  "zove idle gladan " + brojIdleGladan);
			} else if (KontrolaEnergijaTut.prljaviZubi) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log (  "zove idle prljavi zubi " + brojIdlePrljaviZubi );
				// From 0, counts 0 to 2 play 0, and count 3 plays 48 with bubble 4 and resets. The
				// increment below sets it to 1, so afterwards every third call is the special one.
				if (brojIdlePrljaviZubi == 3) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (48);
					brojIdlePrljaviZubi = 0;
					UkljuciBuubleOstali (4);

				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (0);
					if ( !SpavacaSobaTut.spavaAvatar && odakle != "izslushanje" && odakle != "everyPlayRecord" && ! Komunikacija.blokirajSlusanjeZbogVidea )
					{
						objekatZaSlushanje.SetActive (true);
					}
				}
				brojIdlePrljaviZubi++;
			} else if (KontrolaEnergijaTut.prljavJe) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log (  "zove idle prljav " + brojIdlePrljav );
				// Same pattern as dirty teeth: animation 35 and bubble 1 on count 3, then the
				// counter restarts at 1 through the increment below.
				if (brojIdlePrljav == 3) {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (35);
					brojIdlePrljav = 0;
					UkljuciBuubleOstali (1);

				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (0);
					if ( !SpavacaSobaTut.spavaAvatar && odakle != "izslushanje" && odakle != "everyPlayRecord" && ! Komunikacija.blokirajSlusanjeZbogVidea)
					{
						objekatZaSlushanje.SetActive (true);
					}
				}
				brojIdlePrljav++;
			} else if (KontrolaEnergijaTut.umoranJe) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log (  "zove idle umoran " +  brojIdleUmoran  );
				// From 0, counts 0 and 1 play 21; count 2 plays 22 and resets. The increment makes
				// it 1, so after that 22 plays every second call.
				if (brojIdleUmoran == 2)
				{
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (22);
					Debug.Log (  "zove idle umoran 1"  );
					brojIdleUmoran = 0;
				} else {
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (21);
					Debug.Log (  "zove idle umoran 2"  );
					if ( !SpavacaSobaTut.spavaAvatar && odakle != "izslushanje" && odakle != "everyPlayRecord" && ! Komunikacija.blokirajSlusanjeZbogVidea)
					{
						objekatZaSlushanje.SetActive (true);
					}
				}

				brojIdleUmoran++;
			} else if (KontrolaEnergijaTut.smorenJe) {

				objekatZaSlushanje.SetActive (false);
				Debug.Log (  "zove idle smoren " + brojIdleSlusanje);
				
				StopCoroutine ("Cekaj");
				PustiAnimacijuBre (20);
				brojIdleStandardan++;
				if (brojIdleStandardan % 3 == 0) {
					Debug.Log ("bubble Smoren");
					UkljuciBuubleOstali (5);
				}
				brojIdleSlusanje++;
				if (brojIdleSlusanje % 2 == 0) {
					if ( !SpavacaSobaTut.spavaAvatar && odakle != "izslushanje" && odakle != "everyPlayRecord" && ! Komunikacija.blokirajSlusanjeZbogVidea)
					{
						objekatZaSlushanje.SetActive (true);
					}
				}
            }
            else if (odakle == "promenaSobe")
            {
                objekatZaSlushanje.SetActive(false);
                Debug.Log("zove idle ako je energija puna pri promene sobe");
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(19);
            }
            else
            {

				objekatZaSlushanje.SetActive (false);
				//za ovaj idle je potrebno da je avatar bio ranije u idleovima
				if (brojIdleStandardan == 5) {
					brojIdleStandardan = 0;
					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (18);

				} else {

					StopCoroutine ("Cekaj");
					PustiAnimacijuBre (0);
					brojIdleSlusanje++;
					if (brojIdleSlusanje % 2 == 0) {
						if ( !SpavacaSobaTut.spavaAvatar && odakle != "izslushanje" && odakle != "everyPlayRecord" && ! Komunikacija.blokirajSlusanjeZbogVidea)
						{
							objekatZaSlushanje.SetActive (true);
						}
					}

				}
				brojIdleStandardan++;
				Debug.Log (  "zove idle obican " + brojIdleStandardan );
			}
		}

	}

	public void KlikNaGlavu()
	{
		
	}

	public void PoceoGolicanje()
	{
		
		StopCoroutine ("Cekaj");
		Debug.Log("PoceoGolicanje");
		pustiZvuk.PustiZvuk (18);
		PustiAnimacijuBre (16);
		// Starts a loop: 16 plays for 3 s, then PustiMazenjeEx1 plays 15 for 2.66 s and
		// reschedules itself after another 3.33 s of 16.
		Invoke ("PustiMazenjeEx1", 3f);
		vremeMazenja = Time.time;
	}



	void PustiMazenjeEx1()
	{
		Debug.Log("Mazenje Extended");
		// Cancelled first so that calling it directly does not leave a second pending Invoke.
		CancelInvoke ("PustiMazenjeEx1");
		PustiAnimacijuBre (15);
		StartCoroutine ("MazenjeExtended1");
	}


	IEnumerator MazenjeExtended1()
	{
		yield return new WaitForSeconds (2.66f);
		PustiAnimacijuBre (16);
		Invoke ("PustiMazenjeEx1", 3.33f);
	}

	public void ZavrshioGolicanje()
	{
		pustiZvuk.ZaustaviLoop (18);
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine ("MazenjeExtended1");
		// Tickling longer than 8 seconds ends with animation 17; shorter tickling returns straight
		// to idle.
		if ((Time.time - vremeMazenja) > 8f) {
			PustiAnimacijuBre (17);
		} else {
			PustiIdle ("zavrsioGolicanje");
		}

	}

	public void KlikNaStomak()
	{
	}

	public void KlikNaLevuRuku()
	{
		
	}

	public void KlikNaDesnuRuku()
	{
		
	}

	public void KlikNaUsi()
	{

	}

	public void KlikNaLevuNogu()
	{

	}

	public void KlikNaDesnuNogu()
	{

	}

	public void BolestanJeNece() {
        // Compares the Animator number of the current entry, so repeated calls while 71 is playing
        // do not restart it.
        if ( niz_animacija[trenutnaAnimacija].brojka_animacije != 71)
        {
            StopCoroutine("Cekaj");
            PustiAnimacijuBre(71);
            brojIdleStandardan = 0;
        }
	}

	public void NeceViseDajede() {
        Debug.Log("NeceViseDajede");
        StopCoroutine ("Cekaj");
		// Random.Range with int arguments returns 0 to 99, so 36 plays for 30 of the 100 values
		// and 71 otherwise.
		if ( UnityEngine.Random.Range (0, 100) < 30) {
			PustiAnimacijuBre (36);
		} else {
			PustiAnimacijuBre (71);
		}
		brojIdleStandardan = 0;
	}

	public void JedeKrace() {
        Debug.Log("JedeKrace");
        StopCoroutine ("Cekaj");
		PustiAnimacijuBre (38);
		brojIdleStandardan = 0;
	}

	/// <summary>
	/// Forces animation 0 first so that 51 is set as a changed value 0.01 s later, then resets the
	/// standard idle counter.
	/// </summary>
	private IEnumerator Jedenje() {
		PustiAnimacijuBre (0);
		yield return new WaitForSeconds (0.01f);
		PustiAnimacijuBre (51);
		brojIdleStandardan = 0;
	}

	public void Pisanje() {

		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (29);
		brojIdleStandardan = 0;
	}

	public void OlaksaoSe() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (32);
		brojIdleStandardan = 0;
	}

	public void Kaki() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (39);
		brojIdleStandardan = 0;
	}

	public void TrljaSapunom() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (40);
		brojIdleStandardan = 0;
	}

	public void TusiraSe() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (41);
		brojIdleStandardan = 0;
	}

	public void KadSeOkupa() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (42);
		brojIdleStandardan = 0;
	}

	public void NaspavaoSe() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (43);
		brojIdleStandardan = 0;
	}

	public void NijeSeNaspavao() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (44);
		brojIdleStandardan = 0;
	}

	public void SpavaLoop() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (45);
		brojIdleStandardan = 0;
	}

	public void PripremaSpavanja() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (46);
		brojIdleStandardan = 0;
	}

	public void PrekidSpavanja() {
		// Stops the looping sound 36 before the interruption animation plays.
		pustiZvuk.ZaustaviLoop (36);
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (47);
		brojIdleStandardan = 0;
	}

	public void LevelUpAnim() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (62);
		brojIdleStandardan = 0;
	}



	/// <summary>
	/// One animation entry edited in the Inspector. duzina_animacije is the seconds before Cekaj
	/// returns to idle, and kashnjenje_zvuka is the seconds before broj_zvuka plays. The three
	/// flags default to true: allow replay, block clicks and return to idle.
	/// </summary>
	[System.Serializable]
	public class Animacija
	{	
		public string ime_animacije;
		public int brojka_animacije;
		public float duzina_animacije;
		public bool ima_zvuk;
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		public bool istaAnimacijaVisePuta = true;
		public bool blokirajKlik = true;
		public bool vraca_se_u_idle = true;

	}

}
