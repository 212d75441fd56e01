/*
 * Drives the avatar's animations on two Animator components, picking one by
 * PozicijePandePoSobama.malaJeAktivna, and keeps the avatar cycling through idle animations
 * between actions. Each public action calls PustiAnimacijuBre with an index into niz_animacija.
 * That resets shared props and starts PustiAnimaciju, which may first nudge the animator
 * parameter, records trenutnaAnimacija and hands over to PustiPravuAnimaciju. PustiPravuAnimaciju
 * writes the entry's number to the animator, sets the static click lock, schedules a delayed sound
 * and, for entries that return to idle, starts Cekaj. When Cekaj times out it calls PustiIdle,
 * which reads KontrolaEnergija flags and per-state counters to choose the next idle animation,
 * bubbles and objekatZaSlushanje, so the loop sustains itself.
 */
using UnityEngine;
using System.Collections;

public class KontrolaAnimacija : MonoBehaviour {

	[System.Serializable]
	public class Animacija {
		public string ime_animacije;
		/// <summary>
		/// Integer written to the animator parameter named by imePromenljiveAnimatora; it can
		/// differ from the entry's position in niz_animacija.
		/// </summary>
		public int brojka_animacije;
		/// <summary>
		/// Seconds before Cekaj resumes idle when vraca_se_u_idle is set; entry 26 is overwritten
		/// at run time by PustiAnimacijuBre.
		/// </summary>
		public float duzina_animacije;
		public bool ima_zvuk;
		public int broj_zvuka;
		/// <summary>
		/// Seconds PustiZvukSaKashnjenjem waits before playing broj_zvuka.
		/// </summary>
		public float kashnjenje_zvuka;
		/// <summary>
		/// When true, a request for the index already current first sets the parameter to 73 or 0,
		/// so the animator sees a change before the same number is written again.
		/// </summary>
		public bool istaAnimacijaVisePuta = true;
		/// <summary>
		/// Copied into the static zabranaKlika when the animation starts; the click handlers do
		/// nothing while it is set, and Cekaj clears it.
		/// </summary>
		public bool blokirajKlik = true;
		public bool vraca_se_u_idle = true;
	}

	public Animacija[] niz_animacija;
	
	public Animator avatarAnimator;
	public Animator avatarAnimatorMali;

	public KontrolaZvuka pustiZvuk;

	/// <summary>
	/// Both animators must define an integer parameter with this name; every animation change is
	/// written through it.
	/// </summary>
	private string imePromenljiveAnimatora = "BrojAnimacije";

	/// <summary>
	/// Keeps objekatZaSlushanje hidden during the next PustiIdle; PustiIdle clears it on exit, and
	/// OdblokirajSlusanje clears it 0.2 s after ZaustaviCekanje.
	/// </summary>
	private bool blokirajSlusanje;

	/// <summary>
	/// Per-state idle counters. PustiIdle increments the one for the active state and plays a
	/// variant or shows a bubble when it hits a set value or multiple.
	/// </summary>
	private int brojIdleStandardan;
	private int brojIdlePiski;
	private int brojIdleGladan;
	private int brojIdleUmoran;
	private int brojIdlePrljav;
	private int brojIdleSmoren;
	private int brojIdleSlusanje;
	/// <summary>
	/// Index last applied by PustiAnimaciju. It is set after that coroutine's possible short wait,
	/// so a check made right after PustiAnimacijuBre can still see the previous index.
	/// </summary>
	private int trenutnaAnimacija;
	private int brojIdlePrljaviZubi;

	public static bool RadujeSe;

	public GameObject toplomerGame;
	public GameObject toplomerGameMali;

	/// <summary>
	/// Static click lock shared with other scripts; it is true while an animation with blokirajKlik
	/// runs.
	/// </summary>
	public static bool zabranaKlika;

	public ParticleSystem prskanje1;
	public ParticleSystem prskanje2;

    public SkinnedMeshRenderer glava1Skin;
    public SkinnedMeshRenderer glava2Skin;
    public SkinnedMeshRenderer oko1RSkin;
    public SkinnedMeshRenderer oko1LSkin;
    public SkinnedMeshRenderer oko2RSkin;
    public SkinnedMeshRenderer oko2LSkin;

	/// <summary>
	/// Hand-off from PustiPravuAnimaciju to PustiZvukSaKashnjenjem; it is reset to 0 once the sound
	/// plays.
	/// </summary>
	private float kashnjenje;

	/// <summary>
	/// Flips on each triggering third KlikNaGlavu tap, so those taps alternate between animations 2
	/// and 3.
	/// </summary>
	private bool prvaPadaUNesvest = true;

	public GameObject objekatZaSlushanje;

	private int brojIdleBolestan;

	public GameObject[] bubbles;
	public GameObject[] bubblesOstali;

	public static bool promenioNestoUSobi =false;
	/// <summary>
	/// Set when a bubble is shown so objekatZaSlushanje stays hidden in the same PustiIdle call; it
	/// is cleared after that check.
	/// </summary>
	private bool ukljucioBubble;

	void Start() {
		// A static keeps its value across scene loads, so the lock is cleared when this component
		// starts.
		zabranaKlika = false;
	}

	/// <summary>
	/// Counts KlikNaGlavu taps toward the third-tap animation; VratiBrojUdarca zeroes it 5 s after
	/// a tap that doesn't reach three.
	/// </summary>
	private int brojUdaracaGlava;

	public GameObject kuhinjaSoba;
	public GameObject spavacaSoba;

	/// <summary>
	/// Started just before animation 42 and waits 1.5 s. Particles fire only if 42 is still current
	/// by then, so an action in between cancels the burst.
	/// </summary>
	IEnumerator CekajPaPrsni() {
		yield return new WaitForSeconds (1.5f);
		if (trenutnaAnimacija == 42) {
			prskanje1.Emit (50);
			yield return new WaitForSeconds (0.5f);
			prskanje2.Emit (150);
		}
	}

	/// <summary>
	/// Time.time when PoceoGolicanje ran; ZavrshioGolicanje compares against it to choose the
	/// ending.
	/// </summary>
	private float vremeMazenja;

	public GameObject platoGame;
	public GameObject sargarepaGame;

	public GameObject platoGameMala;
	public GameObject sargarepaGameMala;

	public KameraEfekti kameraEff;

	public PozicijePandePoSobama skriptaPozicijePande;

	/// <summary>
	/// Every animation change enters here: shared visual state is reset, then PustiAnimaciju is
	/// started by name.
	/// </summary>
	public void PustiAnimacijuBre(int anim) {
		// Blend shape 30 on both heads and shape 0 on the four eye meshes are zeroed before every
		// animation, so a weight left from earlier doesn't carry over.
		glava1Skin.SetBlendShapeWeight(30, 0f);
		glava2Skin.SetBlendShapeWeight(30, 0f);
		oko1RSkin.SetBlendShapeWeight(0, 0f);
		oko1LSkin.SetBlendShapeWeight(0, 0f);
		oko2RSkin.SetBlendShapeWeight(0, 0f);
		oko2LSkin.SetBlendShapeWeight(0, 0f);

	


		// platoGame and sargarepaGame objects stay visible only for 68, which UkljuciSargarepu
		// shows; any other index hides them, including the 4 that ends that sequence.
		if (anim != 68) {
			platoGame.SetActive (false);
			sargarepaGame.SetActive (false);

			platoGameMala.SetActive (false);
			sargarepaGameMala.SetActive (false);
		}

		// cake1 and cake2 stay visible only for animation 6, the one the arm clicks play after
		// UpaliCakeIliEgg.
		if (anim != 6) {
			cake1.SetActive (false);
			cake2.SetActive (false);
		}

		// Entry 26 is retuned per active model. With malaJeAktivna the sound comes 1.5 s in and
		// idle returns after 5.3 s; otherwise these are 0.3 s and 4 s. The values are written into
		// the shared entry and stay until the next call with 26.
		if(anim == 26){
			if(PozicijePandePoSobama.malaJeAktivna){
				niz_animacija[26].kashnjenje_zvuka = 1.5f;
				niz_animacija[26].duzina_animacije = 5.3f;
			}else{
				niz_animacija[26].kashnjenje_zvuka = 0.3f;
				niz_animacija[26].duzina_animacije = 4f;
			}
		}


		// Both toplomer objects follow toplomerGame's state: shown when 34 starts, hidden when
		// anything else starts, and left as they are otherwise.
		if (toplomerGame.activeInHierarchy && anim != 34) {
			toplomerGame.SetActive(false);
			toplomerGameMali.SetActive(false);
		} else if (!toplomerGame.activeInHierarchy && anim == 34) {
			toplomerGame.SetActive(true);
			toplomerGameMali.SetActive(true);
		}
		StartCoroutine ("PustiAnimaciju", anim);
	}




	IEnumerator PustiAnimaciju(int anim) {
		// Replaying the current index sets the parameter to 73 when
		// SpavacaSoba.trenutnoJeUSpavacoj holds, or to 0 otherwise, then waits at least a frame.
		// With istaAnimacijaVisePuta false, the same number is written again without that change.
		if (anim == trenutnaAnimacija) {
			if (niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta) {
				if(SpavacaSoba.trenutnoJeUSpavacoj){
					if(PozicijePandePoSobama.malaJeAktivna){
						avatarAnimatorMali.SetInteger(imePromenljiveAnimatora, 73);  
					}else{
						avatarAnimator.SetInteger(imePromenljiveAnimatora, 73);
					}
				}else{
					if(PozicijePandePoSobama.malaJeAktivna){
						avatarAnimatorMali.SetInteger(imePromenljiveAnimatora, 0);  
					}else{
						avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);  
					}
				}
				
				yield return new WaitForSeconds(0.001f);
			}
		} else if (anim == 20 || anim == 21 || anim == 34 ) {
			if(trenutnaAnimacija == 14 || trenutnaAnimacija == 13 || trenutnaAnimacija == 12 ||  trenutnaAnimacija == 4 || trenutnaAnimacija == 10){
				if(PozicijePandePoSobama.malaJeAktivna){
					avatarAnimatorMali.SetInteger(imePromenljiveAnimatora, 0); 
				}else{
					avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);   
				}
				
				yield return new WaitForSeconds(0.1f);
			}
		}

		// Set only after any wait above, and before PustiPravuAnimaciju reads the entry.
		trenutnaAnimacija = anim;

		PustiPravuAnimaciju(anim);
	}

	
	/// <summary>
	/// Applies one entry's settings; anim must be a valid index into niz_animacija.
	/// </summary>
	void PustiPravuAnimaciju(int anim) {
	
		zabranaKlika = niz_animacija[anim].blokirajKlik;

		if(PozicijePandePoSobama.malaJeAktivna){
			avatarAnimatorMali.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);
		}else{
			avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);
		}
		

		// Cekaj is restarted, not stacked, so only the latest animation's length decides when idle
		// resumes. Entries without vraca_se_u_idle leave a running Cekaj alone, which is why
		// callers stop it first.
		if(niz_animacija[anim].vraca_se_u_idle) {
			StopCoroutine("Cekaj");
			StartCoroutine("Cekaj", niz_animacija[anim].duzina_animacije);
		}
		
		// A pending sound from the previous animation is dropped even when the new entry has no
		// sound.
		StopCoroutine("PustiZvukSaKashnjenjem");
		
		if (niz_animacija[anim].ima_zvuk)  {

			kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
			StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
		}
	}

	public void UgasiSlushanje() {
		objekatZaSlushanje.SetActive(false);
	}

	public void BlokirajSlusanjeZbogZvuka() {
		blokirajSlusanje = true;
	}
	
	/// <summary>
	/// Stops the idle timeout and blocks listening for 0.2 s. With a non-zero arg, Cekaj is stopped
	/// again 0.05 s later, catching one started in between.
	/// </summary>
	public void ZaustaviCekanje(int arg) {
		blokirajSlusanje = true;
		StopCoroutine("Cekaj");
		if (arg != 0) {
			StartCoroutine("ZaustaviAnimacijeCekanja");
		}
		StartCoroutine("OdblokirajSlusanje");
	}
	
	IEnumerator ZaustaviAnimacijeCekanja() {
		yield return new WaitForSeconds(0.05f);
		StopCoroutine("Cekaj");
	}
	
	IEnumerator OdblokirajSlusanje() {
		yield return new WaitForSeconds(0.2f);
		blokirajSlusanje = false;
	}
	
	/// <summary>
	/// Idle timeout: after the animation's length it lifts the click lock and picks the next idle.
	/// That starts another Cekaj when the chosen entry has vraca_se_u_idle, which keeps the loop
	/// running.
	/// </summary>
	IEnumerator Cekaj(float duzina) {
		yield return new WaitForSeconds(duzina);
		zabranaKlika = false;
		PustiIdle("cekaj");
	}
	
	/// <summary>
	/// The delay is read when the wait is created, so later changes to kashnjenje don't affect a
	/// sound already pending.
	/// </summary>
	IEnumerator PustiZvukSaKashnjenjem(int zvuk) {
		yield return new WaitForSeconds(kashnjenje);
		kashnjenje = 0;
		pustiZvuk.PustiZvuk(zvuk);
	}
	
	public void SviranjeDolazak() {
		UgasiSlushanje();
		StopCoroutine("Cekaj");
		PustiAnimacijuBre(51);
		brojIdleStandardan = 0;

    }

    private void IdleSpavacaHappy() {
		PustiAnimacijuBre(69);
	}
	
	private void IdleSpavacaSmoren() {
		PustiAnimacijuBre(70);
	}

    IEnumerator SmorenAnim()
    {
        yield return null;
    }
		 
	public GameObject cake1, cake2, egg1, egg2;

	public void UgasiSveBubbles() {

		for (int i = 0; i < bubbles.Length; i++) {
			bubbles[i].SetActive(false);
		}

		for (int i = 0; i < bubblesOstali.Length; i++) {
			bubblesOstali[i].SetActive(false);
		}

	}


	/// <summary>
	/// While KontrolaFullScreenEkrana.ukljucenFullScreenEkran is set, no bubble appears and
	/// ukljucioBubble is left unchanged.
	/// </summary>
	void UkljuciBuubleSpavaca(int koji) {
		if (!KontrolaFullScreenEkrana.ukljucenFullScreenEkran) {
			bubbles [koji].SetActive (true);
			ukljucioBubble = true;
		} else {

		}

	}

	void UkljuciBuubleOstali(int koji) {
		if (!KontrolaFullScreenEkrana.ukljucenFullScreenEkran) {
			bubblesOstali[koji].SetActive (true);
			ukljucioBubble = true;

		} else {
		
		}
	}

	/// <summary>
	/// Picks the next idle animation. SpavacaSoba.trenutnoJeUSpavacoj is checked first, then the
	/// KontrolaEnergija flags in a fixed order, so the first flag set wins. odakle only affects
	/// resets, the listening guards and promenaSobe.
	/// </summary>
	public void PustiIdle(string odakle) {

		if (objekatZaSlushanje != null) {
			objekatZaSlushanje.SetActive (false);
		}

		// These origins restart every state's cycle; brojIdleBolestan is not among the counters
		// cleared.
		if (odakle == "PrekinuoTus" || odakle == "zavrsioMazenje" || odakle == "PratioGlavom") {
			ResetujIdleBrojace();	
		} else if (odakle == "gasenjeDijaloga") {
			blokirajSlusanje = true;
		}
		
		// Here every flagged state plays 70, and every third idle of that state also shows its
		// bubble; with no flag set it plays 69.
		if(SpavacaSoba.trenutnoJeUSpavacoj) {
			if(KontrolaEnergija.bolestanJe){
				objekatZaSlushanje.SetActive(false);
				StopCoroutine("Cekaj");
				brojIdleBolestan++;
				if(brojIdleBolestan % 3 == 0) {
					UkljuciBuubleSpavaca(2); //bolestanje
				}
				IdleSpavacaSmoren();
			}else if (KontrolaEnergija.pishkiMuSe) {
				objekatZaSlushanje.SetActive(false);
				StopCoroutine("Cekaj");
				brojIdlePiski++;
				if(brojIdlePiski % 3 == 0) {
					UkljuciBuubleSpavaca(3); //piski
				}
				IdleSpavacaSmoren();
			} else if (KontrolaEnergija.gladanJe) {
				objekatZaSlushanje.SetActive(false);
				StopCoroutine("Cekaj");
				brojIdleGladan++;
				if(brojIdleGladan % 3 == 0) {
					UkljuciBuubleSpavaca(0); //glad
				}
				IdleSpavacaSmoren();
			}else if (KontrolaEnergija.prljaviZubi) {
				objekatZaSlushanje.SetActive(false);
				StopCoroutine("Cekaj");
				brojIdlePrljaviZubi++;
				if(brojIdlePrljaviZubi % 3 == 0) {
					UkljuciBuubleSpavaca(4); //prljavi zubi
				}
				IdleSpavacaSmoren();
			}else if (KontrolaEnergija.prljavJe) {
				objekatZaSlushanje.SetActive(false);
				StopCoroutine("Cekaj");
				brojIdlePrljav++;
				if(brojIdlePrljav % 3 == 0) {
					UkljuciBuubleSpavaca(1); //prljav je
				}
				IdleSpavacaSmoren();
			} else if (KontrolaEnergija.umoranJe) {
				objekatZaSlushanje.SetActive(false);
				StopCoroutine("Cekaj");
				IdleSpavacaSmoren();
				
			}else if (KontrolaEnergija.smorenJe) {
				objekatZaSlushanje.SetActive(false);
				StopCoroutine("Cekaj");
				brojIdleStandardan++;
				if(brojIdleStandardan % 3 == 0) {
					UkljuciBuubleSpavaca(5); //dosadno
				}
				IdleSpavacaSmoren();
			}else {
				IdleSpavacaHappy();
			}

			// objekatZaSlushanje appears on every second idle here. It is skipped when a bubble
			// just opened, the avatar sleeps, listening is blocked, Komunikacija blocks it, or
			// odakle is izslushanje or everyPlayRecord.
			brojIdleSlusanje++;
			if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && !blokirajSlusanje && !ukljucioBubble && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea) {
				objekatZaSlushanje.SetActive(true);
			}

			ukljucioBubble = false;

		} else if (KontrolaEnergija.bolestanJe) {
			objekatZaSlushanje.SetActive(false);
			StopCoroutine("Cekaj");
			brojIdleSlusanje++;
			brojIdleBolestan++;
			
			
			if(brojIdleBolestan % 3 == 0) {
				PustiAnimacijuBre(33);
			}else {
				if(brojIdleBolestan % 4 == 0) {
					UkljuciBuubleOstali(2); //bolestanje
				}
				PustiAnimacijuBre(34);
				
				if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && !blokirajSlusanje && !ukljucioBubble && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea) {
					objekatZaSlushanje.SetActive(true);
				}
				ukljucioBubble = false;
			}
			
		}else if (KontrolaEnergija.pishkiMuSe) {
			objekatZaSlushanje.SetActive(false);
			StopCoroutine("Cekaj");
			// Entry 26 uses the per-model timing set in PustiAnimacijuBre.
			PustiAnimacijuBre(26);
		} else if (KontrolaEnergija.gladanJe) {
            objekatZaSlushanje.SetActive(false);
            // The counter is checked before the increment. From 0 the plays are 23, 23, 24 with
            // bubble, 23, 25. The reset at 4 plus the increment leave 1, so the cycle then runs
            // 23, 24, 23, 25.
            if (brojIdleGladan == 2) {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(24);
                UkljuciBuubleOstali(0);
                objekatZaSlushanje.SetActive(false);
            }
		    else if (brojIdleGladan == 4) {
                brojIdleGladan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(25);
                objekatZaSlushanje.SetActive(false);
            }
            else {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(23);
            }
            brojIdleGladan++;
		} else if (KontrolaEnergija.prljaviZubi){
			objekatZaSlushanje.SetActive(false);
			// At 3 it plays 48 with a bubble and drops to 0, which the increment makes 1. So 0, 1
			// and 2 play 0, and afterwards 48 comes every third idle.
			if(brojIdlePrljaviZubi == 3) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(48);
				brojIdlePrljaviZubi = 0;
				UkljuciBuubleOstali(4);//prljavi zubi
			}
			else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(0);
				
				
				// In this branch listening doesn't wait for every second idle or check
				// ukljucioBubble.
				if (!SpavacaSoba.spavaAvatar && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea) {
					objekatZaSlushanje.SetActive(true);
				}
			}
			brojIdlePrljaviZubi++;
		}else if (KontrolaEnergija.prljavJe) {
			objekatZaSlushanje.SetActive(false);
			// Same cycle as the prljaviZubi branch, with 35 and bubble 1.
			if(brojIdlePrljav == 3) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(35);
				brojIdlePrljav = 0;
				UkljuciBuubleOstali(1); //prljav je
			}
			else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(0);
				
				
				if (!SpavacaSoba.spavaAvatar && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea) {
					objekatZaSlushanje.SetActive(true);
				}
			}
			brojIdlePrljav++;
		} else if (KontrolaEnergija.umoranJe) {
			objekatZaSlushanje.SetActive(false);
			if (brojIdleUmoran == 2) {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(22);
				// The increment below makes it 0, so the next 22 is again three idles on.
				brojIdleUmoran = -1;
			}
			else {
				StopCoroutine("Cekaj");
				PustiAnimacijuBre(21);
				
				
				if (!SpavacaSoba.spavaAvatar && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea) {
					objekatZaSlushanje.SetActive(true);
				}
			}
			brojIdleUmoran++;
		} else if (KontrolaEnergija.smorenJe) {
			objekatZaSlushanje.SetActive(false);
			StopCoroutine("Cekaj");
			
			PustiAnimacijuBre(20);
			
			// Every third call adds bubble 5, and the listening check below then skips that call.
			brojIdleStandardan++;
			if(brojIdleStandardan % 3 == 0) {
				UkljuciBuubleOstali(5); //dosadno
			}
			
			
			
			brojIdleSlusanje++;
			if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && !blokirajSlusanje && !ukljucioBubble && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea) {
				objekatZaSlushanje.SetActive(true);
			}
			ukljucioBubble = false;
		}else if(odakle == "promenaSobe") {
			objekatZaSlushanje.SetActive(false);
			StopCoroutine("Cekaj");
			PustiAnimacijuBre(19);
		} else {
			objekatZaSlushanje.SetActive(false);
            if (brojIdleStandardan == 5) {
                // The increment below makes it 0, so the next 18 is again six idles on.
                brojIdleStandardan = -1;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(18);
            }
            else {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);


                // The listening parity counts only the idles that play 0 here.
                brojIdleSlusanje++;
                if (brojIdleSlusanje % 2 == 0 && !SpavacaSoba.spavaAvatar && !blokirajSlusanje && odakle != "izslushanje" && odakle != "everyPlayRecord" && !Komunikacija.blokirajSlusanjeZbogVidea) {
                    objekatZaSlushanje.SetActive(true);
                }
            }
			brojIdleStandardan++;
		}
		
		// Clearing here makes any block last for a single idle choice.
		blokirajSlusanje = false;
	}
	
	/// <summary>
	/// Leaves brojIdleBolestan and brojUdaracaGlava as they are.
	/// </summary>
	private void ResetujIdleBrojace() {
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljav = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
	}
	
	/// <summary>
	/// The idle cycles and objekatZaSlushanje are reset even while clicks are locked; the animation
	/// part runs only without the lock.
	/// </summary>
	public void KlikNaGlavu() {
		objekatZaSlushanje.SetActive(false);
		ResetujIdleBrojace();
		
		if (!zabranaKlika) {	
			
			brojIdleStandardan = 0;
			StopCoroutine("Cekaj");
			// Cancelling the pending reset and rescheduling it below lets taps count toward three
			// as long as each comes within 5 s of the previous one.
			CancelInvoke("VratiBrojUdarca");
			brojUdaracaGlava++;
			
			pustiZvuk.ZaustaviZvuk();
			
			
			// With kuhinjaSoba and spavacaSoba inactive, the third tap plays 2 or 3; other taps
			// play 1.
			if (brojUdaracaGlava == 3 && !kuhinjaSoba.activeInHierarchy && !spavacaSoba.activeInHierarchy) {
				brojUdaracaGlava = 0;
				
				if (prvaPadaUNesvest) {
					prvaPadaUNesvest = false;
					PustiAnimacijuBre(2);	
					
				} else {
					prvaPadaUNesvest = true;
					PustiAnimacijuBre(3);	
				}
                
			
			}
			else {
				Invoke("VratiBrojUdarca", 5f);
				PustiAnimacijuBre(1);	

            }
		}
	}
	
	void VratiBrojUdarca() {
		brojUdaracaGlava = 0;
	}
	
	/// <summary>
	/// Loop: 16 plays for 3 s, then PustiMazenjeEx1 plays 15. MazenjeExtended1 returns to 16 after
	/// 2.66 s, and Ex1 follows 3.33 s later. This repeats until ZavrshioGolicanje cancels all three
	/// parts.
	/// </summary>
	public void PoceoGolicanje() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (16);
		pustiZvuk.PustiZvuk(18);
		Invoke ("PustiMazenjeEx1", 3f);
		
		vremeMazenja = Time.time;
	}
	
	void PustiMazenjeEx1() {
		CancelInvoke ("PustiMazenjeEx1");
		PustiAnimacijuBre (15);
		StartCoroutine ("MazenjeExtended1");	
	}
	
	IEnumerator MazenjeExtended1() {
		
		yield return new WaitForSeconds (2.66f);
		
		PustiAnimacijuBre (16);
		Invoke ("PustiMazenjeEx1", 3.33f);
	}
	
	public void ZavrshioGolicanje() {
		
		pustiZvuk.ZaustaviLoop(18);
		
		
		StopCoroutine ("Cekaj");
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine ("MazenjeExtended1");
		// Beyond 8 s the ending is 17 plus Poljubac; shorter calls end in an idle. Counters are
		// cleared after PustiIdle has used them. blokirajSlusanje is set afterwards and survives
		// into the next idle, because PustiIdle clears it only on its own exit.
		if (Time.time - vremeMazenja > 8f) {
			PustiAnimacijuBre (17);
			AktivirajPoljubac();
		} else {
			PustiIdle("zavrsioGolicanje");
		}
		
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljav = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
		
		blokirajSlusanje = true;
	}
	
	public void KlikNaStomak() {
		if (!zabranaKlika) {
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (4);	
		}
	}
	
	public void KlikNaLevuRuku() {
		if (!zabranaKlika) {	
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			UpaliCakeIliEgg();
			PustiAnimacijuBre (6);	
		}
	}
	
	public void KlikNaDesnuRuku() {
		if (!zabranaKlika) {	
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			UpaliCakeIliEgg();
			PustiAnimacijuBre (6);	
		}
	}
	
	public void KlikNaUsi() {
		if (!zabranaKlika) {	
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (14);	
		}
	}
	
	public void KlikNaLevuNogu() {
		if (!zabranaKlika) {	
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (12);	
		}
	}
	
	public void KlikNaDesnuNogu() {
		if (!zabranaKlika) {	
			brojIdleStandardan = 0;
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre (10);	
		}
	}
	
	/// <summary>
	/// Guarded so repeated calls don't restart 71 while it is current.
	/// </summary>
	public void BolestanJeNece() {
		if(trenutnaAnimacija != 71) {
			StopCoroutine ("Cekaj");
			PustiAnimacijuBre(71);	
			brojIdleStandardan = 0;
		}
		
	}

		
	public void NeceViseDajede() {
		objekatZaSlushanje.SetActive (false);
		StopCoroutine ("Cekaj");
		// The int Random.Range excludes the max, so values 0 to 49 out of 0 to 99 give an even
		// split between 36 and 71.
		if (Random.Range (0, 100) < 50) {
			PustiAnimacijuBre (36);
		} else {
			PustiAnimacijuBre (71);
		}
		brojIdleStandardan = 0;
	}
	
	public void JedeKrace() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (38);	
		brojIdleStandardan = 0;
	}
	
	/// <summary>
	/// Writes 0 and waits briefly, so 51 starts as a new index even if it was current.
	/// </summary>
	IEnumerator Jedenje() {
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
	
	public void KlikNaDesnuNoguDokKaki() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (30);	
		brojIdleStandardan = 0;
	}
	
	public void KlikNaLevuNoguDokKaki() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (31);	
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
	
	/// <summary>
	/// CekajPaPrsni is started first; its 1.5 s check relies on trenutnaAnimacija becoming 42 right
	/// after.
	/// </summary>
	public void KadSeOkupa() {
		StopCoroutine ("Cekaj");
		StartCoroutine("CekajPaPrsni");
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
		// Sound loop 36 is stopped before the animation changes.
		pustiZvuk.ZaustaviLoop(36);
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (47);	
		brojIdleStandardan = 0;
	}
	
	public void PKMIdle() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (55);	
		brojIdleStandardan = 0;
	}
	
	public void PKMIzabraoPapir() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (57);	
		brojIdleStandardan = 0;
	}
	
	public void PKMIzabraoKamen() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (56);	
		brojIdleStandardan = 0;
	}
	
	public void PKMIzabraoMakaze() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (58);	
		brojIdleStandardan = 0;
	}
	
	public void PKMIzgubio() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (61);	
		brojIdleStandardan = 0;
	}
	
	public void PKMNereseno() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (60);	
		brojIdleStandardan = 0;
	}
	
	public void PKMPobedio() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (59);	
		brojIdleStandardan = 0;
	}
	
	public void LevelUpAnim() {
		objekatZaSlushanje.SetActive(false);
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (62);	
		brojIdleStandardan = 0;
		// Keeps objekatZaSlushanje hidden for the next idle choice.
		blokirajSlusanje = true;
	}
	
	public void MenjaStajling() {
		objekatZaSlushanje.SetActive(false);
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (63);	
		brojIdleStandardan = 0;
	}
	
	public void PromenioOdecu() {
		objekatZaSlushanje.SetActive(false);
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (64);	
		brojIdleStandardan = 0;
	}
	
	public void PromenioDecorSoba() {
		objekatZaSlushanje.SetActive(false);
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (65);	
		brojIdleStandardan = 0;
	}

	/// <summary>
	/// 68 keeps platoGame and sargarepaGame active in PustiAnimacijuBre; UkljuciSargarepu shows
	/// them 0.1 s later.
	/// </summary>
	public void PustiSargarepu() {
		StopCoroutine ("Cekaj");
		PustiAnimacijuBre (68);	
		blokirajSlusanje = true;
		brojIdleStandardan = 0;

		StartCoroutine ("UkljuciSargarepu");

	}

	IEnumerator UkljuciSargarepu() {
		yield return new WaitForSeconds (0.1f);

		platoGame.SetActive (true);
		sargarepaGame.SetActive (true);

		platoGameMala.SetActive (true);
		sargarepaGameMala.SetActive (true);

		// After 5.55 s the camera effect runs and 4 plays, which hides those objects again.
		yield return new WaitForSeconds (5.55f);

		kameraEff.PustiEfekatNaRandom ();
		PustiAnimacijuBre (4);	
	}
	

	void AktivirajPoljubac() {
		// Stopping first leaves at most one pending Poljubac.
		StopCoroutine ("SacekajPoljubi");
		StartCoroutine ("SacekajPoljubi");
	}
	public GameObject Poljubac;

	IEnumerator SacekajPoljubi() {
		bool pusti_poljubac = true;

		yield return new WaitForSeconds (1.8f);

		// Poljubac shows only if 17 is still current 1.8 s later, so any action in between cancels
		// it.
		if (trenutnaAnimacija != 17) {
			pusti_poljubac = false;
		}

		if (pusti_poljubac) {
			// Vertical offset per trenutnaVelicina from 0 to 5; any other value keeps the previous
			// local position.
			if(skriptaPozicijePande.trenutnaVelicina == 0){
				Poljubac.transform.localPosition = new Vector3(0,-0.07f,0.86f);
			}else if(skriptaPozicijePande.trenutnaVelicina == 1){
				Poljubac.transform.localPosition = new Vector3(0,-0.03f,0.86f);
			}else if(skriptaPozicijePande.trenutnaVelicina == 2){
				Poljubac.transform.localPosition = new Vector3(0,0f,0.86f);
			}else if(skriptaPozicijePande.trenutnaVelicina == 3){
				Poljubac.transform.localPosition = new Vector3(0,0.19f,0.86f);
			}else if(skriptaPozicijePande.trenutnaVelicina == 4){
				Poljubac.transform.localPosition = new Vector3(0,0.23f,0.86f);
			}else if(skriptaPozicijePande.trenutnaVelicina == 5){
				Poljubac.transform.localPosition = new Vector3(0,0.26f,0.86f);
			}
		
			Poljubac.SetActive (true);
		}


	}

	/// <summary>
	/// Like ZavrshioGolicanje without the 17 ending: it calls PustiIdle regardless of duration,
	/// then clears the counters and blocks listening.
	/// </summary>
	public void ZavrshioGolicanjeIzLevelUp() {
		
		pustiZvuk.ZaustaviLoop(18);
		
		
		StopCoroutine ("Cekaj");
		CancelInvoke ("PustiMazenjeEx1");
		StopCoroutine ("MazenjeExtended1");
		PustiIdle("zavrsioGolicanje");
		brojIdleSlusanje = 0;
		brojIdleGladan = 0;
		brojIdlePiski = 0;
		brojIdlePrljav = 0;
		brojIdlePrljaviZubi = 0;
		brojIdleStandardan = 0;
		brojIdleUmoran = 0;
		
		blokirajSlusanje = true;
	}

	public void PustiObicanIdle() {
		PustiAnimacijuBre (0);
	}
	
	/// <summary>
	/// The arm clicks call this before animation 6, the only index for which PustiAnimacijuBre
	/// leaves cake1 and cake2 active.
	/// </summary>
	public void UpaliCakeIliEgg() {
		int toRadi = Random.Range (51, 100);

		if (toRadi < 50) {
			cake1.SetActive (false);
			cake2.SetActive (false);

			egg1.SetActive (true);
			egg2.SetActive (true);

		} else {
			cake1.SetActive (false);
			cake2.SetActive (false);

			egg1.SetActive (false);
			egg2.SetActive (false);

			cake1.SetActive (true);
			cake2.SetActive (true);
		}
	}
}
