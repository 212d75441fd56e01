/*
 * Runs the bathroom room: when enabled it places the model, resets the soap, shower and curtain,
 * and starts a pee sequence or an idle, level-up or outfit animation. Each press raycasts through
 * the HUD camera and then through the main camera, and the hit object's name starts one gesture
 * (tickle check, curtain drag, soaping, showering or a plain swipe) by setting a flag. The release
 * handler reads the same flag to finish that gesture. Soaping spawns foam objects under a holder,
 * and a shower release counts the body as washed only when that holder has no children. Timed
 * coroutines move the model and set the curtain flags that Update animates, and the potion buttons
 * spend counts stored through PlayerPrefsX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KupatiloSoba : MonoBehaviour
{
	/// <summary>
	/// Foam prefabs picked by a weighted random index from 0 to 3 in Update, so the array needs at
	/// least four entries.
	/// </summary>
	public GameObject[] penaPrefab;
	/// <summary>
	/// Soap speed, recomputed on each soaping frame as 0.05 × distance moved ÷ frame time. Foam
	/// spawns only while it is above zero.
	/// </summary>
	private float brzinaKretanja;
	public KontrolaAnimacija animacije;
	public Transform Panda3DModel;
	public Camera HudCamera;
	public Camera MainCamera;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public GameObject AktivnoDugmeZaSobu;
	public GameObject Tus;
	public Transform zavesa;
	public Transform SapunCeoTransform;
	/// <summary>
	/// Set in OnEnable to the small or the large holder. Spawned foam is parented here, and its
	/// child count decides whether a shower release finishes the wash.
	/// </summary>
	private Transform drzacPene;
	public Transform drzacPeneVelika;
	public Transform drzacPeneMala;
	public GameObject vodaTus;
	public Transform TusCeoTransform;
	/// <summary>
	/// Name of the HUD object hit on press, or empty. It is kept until release, so the release can
	/// compare it with a fresh hit and pick the matching branch.
	/// </summary>
	private string rez2dKamera;
	private string rez3dKamera;
	private bool PoceoSwipe;
	private bool PoceoGlava;
	private bool OnemoguciKlik;
	/// <summary>
	/// True from a press on the belly or head until release. The tickle coroutines read it after
	/// their delay to tell a hold from a tap.
	/// </summary>
	private bool drziPristisnuto;
	private bool PoceoStomak;
	private bool pisaTrenutno;
	private bool kakiTrenutno;
	/// <summary>
	/// While true, Update makes the curtain follow the pointer's height.
	/// </summary>
	private bool uhvacenaZavesa;
	private bool PoceoSapun;
	private bool PoceoTus;
	/// <summary>
	/// True when the soap was outside the foam region on the last soaping frame. It selects the
	/// soap's target rotation.
	/// </summary>
	private bool SundjerVan;
	/// <summary>
	/// Curtain animation requests. Update moves the curtain only when exactly one of this and
	/// podigniZavesu is set, and clears each flag on arrival.
	/// </summary>
	private bool spustiZavesu;
	private bool podigniZavesu;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private Vector3 PozicijaKlika;
	/// <summary>
	/// Curtain rest position, captured in Start and written back to the curtain in OnEnable.
	/// </summary>
	private Vector3 pocPozZavesa;
	private Vector3 krajnjaPozZavesa;
	private Vector3 pocetnaPozSapun;
	private Vector3 pocetnaPozTus;
	/// <summary>
	/// Set when a soap drag ends after at least one frame inside the foam region. While true the
	/// curtain can't be grabbed; a finished wash clears it.
	/// </summary>
	private bool nasapunjan;
	/// <summary>
	/// Screen width read once in Start. A fifth of it is the swipe threshold in IspitivanjeSvajpa
	/// and ProveriSwipeGlave.
	/// </summary>
	private float Sirina;
	/// <summary>
	/// Counts soaping frames inside the foam region during the current drag. Every fifth such frame
	/// can spawn foam, and none spawn once it reaches 1000.
	/// </summary>
	private int brojacPena;
	private Quaternion pocetRot;
	private bool poceoObicanSwipe;
	private float vremeSvajpa;
	/// <summary>
	/// Upper local-y limit of the foam region: 0.25 for the small model, 0.39 for the large one.
	/// </summary>
	private float granicaPeneGore;
	public PozicijePandePoSobama skriptaPotrebnaZaVelicinu;
	public Transform DiscountDugme;
	private bool testPisanje;
	public GameObject BalonciciPene;
	public GameObject senka1;
	public GameObject senka2;
	public GameObject loaderPranjeZuba;
	public GameObject loaderSminkanje;
	/// <summary>
	/// Static, so other scripts can read whether tickling is in progress. It is reset on enable.
	/// </summary>
	public static bool mazisGa = false;
	/// <summary>
	/// Size index from VratiVelicinu. On a shower press, 0–2 give a lower shower limit of -0.05 and
	/// 3–5 give 0.2. Any other value keeps the previous limits.
	/// </summary>
	private int velicinaPande = 1;
	private float granicaTusYGornja = 0.5f;
	private float granicaTusYDonja = 0.2f;
	public ScreenShotKontroler screen;
	public TextMesh sleepPotionsDugmeText;
	public TextMesh sickPotionsDugmeText;
	public GameObject SleepButton;
	public GameObject SickButton;
	public GameObject EfekatSleep;
	public GameObject EfekatSick;
	/// <summary>
	/// Potion counts: index 0 is the sleep potion and index 2 the health potion. PodesiPotions
	/// loads them.
	/// </summary>
	private int[] kolicinaNamirnicaPotions = new int[4];
	/// <summary>
	/// Name of the HUD button held down, so the release can reset the same button's animator.
	/// </summary>
	private string pom = string.Empty;

	private void OnEnable()
	{
		// Picks the foam holder and foam region height that match the active model size.
		if (PozicijePandePoSobama.malaJeAktivna)
		{
			drzacPene = drzacPeneMala;
			granicaPeneGore = 0.25f;
		}
		else
		{
			drzacPene = drzacPeneVelika;
			granicaPeneGore = 0.39f;
		}
		pisaTrenutno = false;
		kakiTrenutno = false;
		mazisGa = false;
		spustiZavesu = false;
		podigniZavesu = false;
		PoceoSapun = false;
		PoceoTus = false;
		// The shower stays hidden until a soap drag ends inside the foam region.
		Tus.SetActive(false);
		vodaTus.SetActive(false);
		nasapunjan = false;
		brojacPena = 0;
		SundjerVan = false;
		RenderSettings.ambientLight = Color.white;
		Panda3DModel.position = PozicijePandePoSobama.PozKupatilo;
		zavesa.position = pocPozZavesa;
		// Lowered curtain position that the curtain moves toward while spustiZavesu is set.
		krajnjaPozZavesa = new Vector3(0f, -0.94f, -0.238f);
		// Rest poses are stored here so soap and shower drags can snap back to them on release.
		pocetnaPozSapun = SapunCeoTransform.position;
		pocetRot = SapunCeoTransform.rotation;
		pocetnaPozTus = TusCeoTransform.position;
		AktivnoDugmeZaSobu.SetActive(true);
		PustiAnimacijuAkojeEnergijaSobePuna();
		velicinaPande = skriptaPotrebnaZaVelicinu.VratiVelicinu();
		// Tilts both shadows by 2° while in this room. OnDisable sets them back to zero.
		senka1.transform.GetChild(0).localRotation = Quaternion.Euler(2f, 0f, 0f);
		senka2.transform.GetChild(0).localRotation = Quaternion.Euler(2f, 0f, 0f);
		PodesiPotions();
	}

	private void OnDisable()
	{
		// All cleanup is skipped unless GPlaySkripta.mozeDisable is set, so the soap, shower and
		// foam then keep their state.
		if (GPlaySkripta.mozeDisable)
		{
			PoceoSapun = false;
			if (SapunCeoTransform != null)
			{
				SapunCeoTransform.position = pocetnaPozSapun;
				SapunCeoTransform.rotation = pocetRot;
			}
			PoceoTus = false;
			if (TusCeoTransform != null)
			{
				TusCeoTransform.position = pocetnaPozTus;
			}
			if (vodaTus != null)
			{
				vodaTus.SetActive(false);
			}
			pisaTrenutno = false;
			kakiTrenutno = false;
			// Stopping by name affects only coroutines that were started by name.
			StopCoroutine("Kaki");
			StopCoroutine("Pisanje");
			PlayerPrefs.Save();
			if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
			{
				AktivnoDugmeZaSobu.SetActive(false);
			}
			if (drzacPene != null)
			{
				// Destroy is deferred to the end of the frame, so childCount and the child indexes
				// stay stable while this loop runs.
				if (drzacPene.childCount > 0)
				{
					for (int i = 0; i < drzacPene.childCount; i++)
					{
						if (drzacPene.GetChild(i) != null)
						{
							UnityEngine.Object.Destroy(drzacPene.GetChild(i).gameObject);
						}
					}
				}
			}
			else
			{
				// Runs only when there is no foam holder at all.
				nasapunjan = false;
			}
			if (senka1 != null)
			{
				senka1.transform.GetChild(0).localRotation = Quaternion.Euler(0f, 0f, 0f);
			}
			if (senka2 != null)
			{
				senka2.transform.GetChild(0).localRotation = Quaternion.Euler(0f, 0f, 0f);
			}
		}
	}

	private void Start()
	{
		// Captured here, after the first OnEnable has already run.
		pocPozZavesa = zavesa.position;
		Sirina = Screen.width;
	}

	/// <summary>
	/// Chooses one reaction in priority order: pee, outfit change, decor change, level-up, then a
	/// room-change idle at full bathroom energy (exactly 100), else the plain idle. Each one-shot
	/// flag is cleared when used, so its reaction plays once.
	/// </summary>
	private void PustiAnimacijuAkojeEnergijaSobePuna()
	{
		if (KontrolaEnergija.mozeDaPiski || testPisanje)
		{
			PisaIliKaki();
		}
		else
		{
			if (DressUpSoba.promenioOdecu)
			{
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
				LevelUpEkran.dostigaoNoviNivo = false;
				animacije.LevelUpAnim();
			}
			else if (energije.VratiEnergijuKupatilo() == 100)
			{
				animacije.PustiIdle("promenaSobe");
			}
			else
			{
				animacije.PustiIdle("KupatiloSoba - Idle");
			}
			// Clears the level-up flag on every non-pee path, even when a higher-priority reaction
			// was chosen.
			LevelUpEkran.dostigaoNoviNivo = false;
		}
	}

	/// <summary>
	/// Called only after the same check has passed in PustiAnimacijuAkojeEnergijaSobePuna, so
	/// reaching the else branch here just raises the curtain.
	/// </summary>
	private void PisaIliKaki()
	{
		if (KontrolaEnergija.mozeDaPiski || testPisanje)
		{
			StartCoroutine("Pisanje");
		}
		else
		{
			podigniZavesu = true;
		}
	}

	/// <summary>
	/// Seven-second sequence: moves the model to a fixed spot and lowers the curtain, then restores
	/// the bathroom position and raises the curtain.
	/// </summary>
	private IEnumerator Kaki()
	{
		Panda3DModel.position = new Vector3(0.5f, -0.08f, 1.2f);
		spustiZavesu = true;
		podigniZavesu = false;
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		animacije.Kaki();
		pisaTrenutno = false;
		kakiTrenutno = true;
		yield return new WaitForSeconds(7f);
		Panda3DModel.position = PozicijePandePoSobama.PozKupatilo;
		spustiZavesu = false;
		podigniZavesu = true;
		pisaTrenutno = false;
		kakiTrenutno = false;
		animacije.OlaksaoSe();
		yield break;
	}

	/// <summary>
	/// Waits one frame, then hides the shadows and moves the model to the pee spot. The curtain
	/// lowers after 1.5 s; after another 5.04 s (6.54 s in total) the model returns and the curtain
	/// rises.
	/// </summary>
	private IEnumerator Pisanje()
	{
		yield return null;
		senka1.SetActive(false);
		senka2.SetActive(false);
		Panda3DModel.position = PozicijePandePoSobama.PozPishanje;
		podigniZavesu = false;
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		animacije.Pisanje();
		energije.Pishkio(true);
		pisaTrenutno = true;
		kakiTrenutno = false;
		yield return new WaitForSeconds(1.5f);
		spustiZavesu = true;
		zvuci.PustiZvuk(15);
		yield return new WaitForSeconds(5.04f);
		Panda3DModel.position = PozicijePandePoSobama.PozKupatilo;
		spustiZavesu = false;
		podigniZavesu = true;
		zvuci.PustiZvuk(15);
		pisaTrenutno = false;
		kakiTrenutno = false;
		animacije.OlaksaoSe();
		senka1.SetActive(true);
		senka2.SetActive(true);
		yield break;
	}

	/// <summary>
	/// Hides the foam bubbles 1.5 s after a release. Each release restarts it, so the timer counts
	/// from the last release.
	/// </summary>
	private IEnumerator IskljuciBaloncice()
	{
		yield return new WaitForSeconds(1.5f);
		IskljuciBaloneFja();
		yield break;
	}

	private void IskljuciBaloneFja()
	{
		BalonciciPene.SetActive(false);
	}

	private void Update()
	{
		// Lowering moves at 1 unit/s and raising at 2 units/s.
		if (spustiZavesu && !podigniZavesu)
		{
			zavesa.position = Vector3.MoveTowards(zavesa.position, krajnjaPozZavesa, Time.deltaTime * 1f);
		}
		else if (!spustiZavesu && podigniZavesu)
		{
			zavesa.position = Vector3.MoveTowards(zavesa.position, pocPozZavesa, Time.deltaTime * 2f);
		}
		// Within 0.01 in y of either end, the matching request is cleared, so the curtain stops
		// there.
		if (Mathf.Abs(zavesa.position.y - krajnjaPozZavesa.y) < 0.01f)
		{
			spustiZavesu = false;
		}
		else if (Mathf.Abs(zavesa.position.y - pocPozZavesa.y) < 0.01f)
		{
			podigniZavesu = false;
		}
		if (uhvacenaZavesa)
		{
			Vector3 pozicijaMisa = MainCamera.ScreenToWorldPoint(new Vector3(0f, Input.mousePosition.y, 2f));
			// Curtain height is clamped to [-1, 0], and x and z are forced to 0. For example, a
			// pointer mapping to y = -1.4 puts the curtain at -1.
			float yZavese = Mathf.Clamp(pozicijaMisa.y, -1f, 0f);
			zavesa.position = new Vector3(0f, yZavese, 0f);
		}
		if (PoceoSapun)
		{
			Vector3 prethodnaPozicijaSapuna = SapunCeoTransform.position;
			// Soap follows the pointer at a depth of 1.7, clamped to x in [-0.35, 0.35] and y in
			// [-0.9, 0], with z fixed at -0.5.
			Vector3 pozicijaMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1.7f));
			float xSapuna = Mathf.Clamp(pozicijaMisa.x, -0.35f, 0.35f);
			float ySapuna = Mathf.Clamp(pozicijaMisa.y, -0.9f, 0f);
			SapunCeoTransform.position = new Vector3(xSapuna, ySapuna, -0.5f);
			Quaternion ciljnaRotacija;
			if (SundjerVan)
			{
				ciljnaRotacija = Quaternion.Euler(80.89288f, 226.5908f, 232.5563f);
			}
			else if (SapunCeoTransform.localPosition.x < -0.18)
			{
				ciljnaRotacija = Quaternion.Euler(60f, 170f, 215f);
			}
			else
			{
				ciljnaRotacija = Quaternion.Euler(90f, 45f, 0f);
			}
			// Eases 10% of the way to the target rotation on each frame instead of snapping.
			SapunCeoTransform.rotation = Quaternion.Lerp(SapunCeoTransform.rotation, ciljnaRotacija, 0.1f);
			// Example: a 0.01 move in a 0.02 s frame gives 0.05 × 0.01 ÷ 0.02 = 0.025.
			brzinaKretanja = 0.05f * Vector3.Distance(SapunCeoTransform.position, prethodnaPozicijaSapuna) / Time.deltaTime;
			// The foam region is tested in local coordinates: x in (-0.25, -0.1) and y in (-0.05,
			// granicaPeneGore).
			if (SapunCeoTransform.localPosition.x > -0.25f && SapunCeoTransform.localPosition.x < -0.1f && SapunCeoTransform.localPosition.y > -0.05f && SapunCeoTransform.localPosition.y < granicaPeneGore)
			{
				brojacPena++;
				// At most 199 spawns per drag, at counts 5, 10 … 995.
				if (brojacPena % 5 == 0 && brzinaKretanja > 0f && brojacPena < 1000)
				{
					SundjerVan = false;
					zvuci.PustiZvuk(33);
					// Weighted pick: rolls 0–34 give prefab 0, 35–69 give 1, 70–84 give 2 and
					// 85–99 give 3 (35/35/15/15%).
					int indeksPene = UnityEngine.Random.Range(0, 100);
					if (indeksPene < 35)
					{
						indeksPene = 0;
					}
					else if (indeksPene < 70)
					{
						indeksPene = 1;
					}
					else if (indeksPene < 85)
					{
						indeksPene = 2;
					}
					else
					{
						indeksPene = 3;
					}
					GameObject pena = UnityEngine.Object.Instantiate(penaPrefab[indeksPene], new Vector3(SapunCeoTransform.position.x, SapunCeoTransform.position.y, SapunCeoTransform.position.z), ciljnaRotacija) as GameObject;
					pena.transform.parent = drzacPene;
					// Pushes the foam 0.05 in front of the holder in z. Its local rotation is then
					// zeroed and its scale set to a random 1.5–2.
					pena.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z - 0.05f);
					float velicinaPene = UnityEngine.Random.Range(1.5f, 2f);
					pena.transform.localScale = new Vector3(velicinaPene, velicinaPene, velicinaPene);
					pena.transform.localRotation = Quaternion.Euler(Vector3.zero);
					BalonciciPene.transform.position = new Vector3(pena.transform.position.x, pena.transform.position.y, drzacPene.transform.position.z - 0.2f);
					if (!BalonciciPene.activeInHierarchy)
					{
						BalonciciPene.SetActive(true);
					}
					// Integer Random.Range excludes its maximum, so 2 to 5 bubbles are emitted.
					BalonciciPene.GetComponent<ParticleSystem>().Emit(UnityEngine.Random.Range(2, 6));
				}
			}
			else
			{
				SundjerVan = true;
			}
		}
		else if (PoceoTus)
		{
			// Shower head follows the pointer in local space, with x clamped to [-0.35, 0.2] and y
			// clamped to the limits chosen at press time.
			Vector3 pozicijaMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 2f));
			float xTusa = Mathf.Clamp(pozicijaMisa.x, -0.35f, 0.2f);
			float yTusa = Mathf.Clamp(pozicijaMisa.y, granicaTusYDonja, granicaTusYGornja);
			TusCeoTransform.localPosition = new Vector3(xTusa, yTusa, -0.255f);
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// If the Komunikacija flag is set, Escape asks that object to close what it shows;
			// otherwise it opens the exit dialog when no dialog is open.
			if (Komunikacija.Chartboost)
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else if (!KontrolaDijaloga.aktivanDijalog)
			{
				kontrolaProtokaKrozEkrane.UpaliExitDijalog();
			}
		}
		if (Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{
			animacije.UgasiSlushanje();
			PozicijaMisPocetna = Input.mousePosition;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// A HUD hit takes priority. It only animates the button, and the 3D gestures are
			// skipped.
			if (rez2dKamera == string.Empty)
			{
				if (rez3dKamera == "StomakKol" && !KontrolaEnergija.bolestanJe)
				{
					// The coroutine decides 0.6 s later whether this press becomes tickling.
					StartCoroutine("ProveriSwipeStomaka");
					drziPristisnuto = true;
				}
				else if (rez3dKamera == "StomakKol" && KontrolaEnergija.bolestanJe)
				{
					animacije.BolestanJeNece();
				}
				else if (rez3dKamera == "GlavaKol" && !KontrolaEnergija.bolestanJe)
				{
					StartCoroutine("ProveriSwipeGlave");
					drziPristisnuto = true;
				}
				else if (rez3dKamera == "GlavaKol" && KontrolaEnergija.bolestanJe)
				{
					animacije.BolestanJeNece();
				}
				else if (rez3dKamera == "Zavesa" && !pisaTrenutno && !kakiTrenutno && !nasapunjan)
				{
					// Grabbing the curtain is blocked during pee or poop and after soaping.
					uhvacenaZavesa = true;
				}
				else if (rez3dKamera == "Sapunce" && !pisaTrenutno && !kakiTrenutno)
				{
					// The counter restarts with each soap drag.
					brojacPena = 0;
					PoceoSapun = true;
					animacije.TrljaSapunom();
				}
				else if (rez3dKamera == "Tush" && !pisaTrenutno && !kakiTrenutno)
				{
					// Sizes 0–2 let the shower reach lower (down to -0.05) than sizes 3–5 (down to
					// 0.2).
					if (velicinaPande == 0)
					{
						granicaTusYGornja = 0.5f;
						granicaTusYDonja = -0.05f;
					}
					else if (velicinaPande == 1)
					{
						granicaTusYGornja = 0.5f;
						granicaTusYDonja = -0.05f;
					}
					else if (velicinaPande == 2)
					{
						granicaTusYGornja = 0.5f;
						granicaTusYDonja = -0.05f;
					}
					else if (velicinaPande == 3)
					{
						granicaTusYGornja = 0.5f;
						granicaTusYDonja = 0.2f;
					}
					else if (velicinaPande == 4)
					{
						granicaTusYGornja = 0.5f;
						granicaTusYDonja = 0.2f;
					}
					else if (velicinaPande == 5)
					{
						granicaTusYGornja = 0.5f;
						granicaTusYDonja = 0.2f;
					}
					PoceoTus = true;
					animacije.TusiraSe();
					energije.KrecePranje();
					// Hides the foam bubbles at once when showering starts.
					IskljuciBaloneFja();
					vodaTus.SetActive(true);
				}
				else if (rez3dKamera == string.Empty)
				{
					if (KontrolaEnergija.bolestanJe)
					{
						animacije.BolestanJeNece();
					}
					else
					{
						// Marks a possible room-change swipe and stamps its start time.
						poceoObicanSwipe = true;
						vremeSvajpa = Time.time;
					}
				}
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if (Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			// Hides the bubbles 1.5 s after the latest release.
			if (BalonciciPene.activeInHierarchy)
			{
				StopCoroutine("IskljuciBaloncice");
				StartCoroutine("IskljuciBaloncice");
			}
			PozicijaMisKrajnja = Input.mousePosition;
			string rez2dKamera2 = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKamera2 = RaycastFunct3DCamera(Input.mousePosition);
			drziPristisnuto = false;
			// Uses the press-time HUD result, so the release takes the same HUD or 3D branch as
			// its press.
			if (rez2dKamera == string.Empty)
			{
				// Ends gestures in order: tickle, curtain, soap, shower, swipe. Only if none is
				// active does a press and release on the same 3D object count as a tap.
				if (PoceoStomak)
				{
					ZavrsiStomakGolicanje();
				}
				else if (uhvacenaZavesa)
				{
					uhvacenaZavesa = false;
					podigniZavesu = true;
					zvuci.PustiZvuk(97);
				}
				else if (PoceoSapun)
				{
					PoceoSapun = false;
					SapunCeoTransform.position = pocetnaPozSapun;
					SapunCeoTransform.rotation = pocetRot;
					zvuci.ZaustaviLoop(33);
					// One frame inside the region is enough to reveal the shower, even if no foam
					// was spawned.
					if (brojacPena > 0)
					{
						nasapunjan = true;
						Tus.SetActive(true);
					}
					animacije.PustiIdle("ZavrsioSapun");
				}
				else if (PoceoTus)
				{
					zvuci.ZaustaviLoop(61);
					PoceoTus = false;
					TusCeoTransform.position = pocetnaPozTus;
					vodaTus.SetActive(false);
					// An empty holder means the wash is done: energy, the dirty flag and the
					// animation are updated. If foam remains, washing only pauses.
					if (drzacPene.childCount <= 0)
					{
						nasapunjan = false;
						energije.Opran();
						KontrolaEnergija.prljavJe = false;
						animacije.KadSeOkupa();
						Tus.SetActive(false);
						if (GameObject.Find("Komunikacija") != null)
						{
							GameObject.Find("Komunikacija").SendMessage("OcistiSminku");
						}
					}
					else
					{
						energije.StaoPranje();
						animacije.PustiIdle("ZavrsioSapun");
					}
				}
				else if (poceoObicanSwipe)
				{
					poceoObicanSwipe = false;
					Debug.Log("kraj svajp");
					// Room change only for swipes shorter than 0.5 s, and never during pee or
					// poop.
					if (!pisaTrenutno && !kakiTrenutno && Time.time - vremeSvajpa < 0.5f)
					{
						ProveriObicanSvajp(PozicijaMisKrajnja);
					}
				}
				else if (rez3dKamera == rez3dKamera2)
				{
					KlikNa3DObjekat(rez3dKamera2);
				}
			}
			else
			{
				// A button acts only when the release lands on the pressed button and no sequence
				// is running. Its pressed animation is released in either case.
				if (rez2dKamera == rez2dKamera2 && !pisaTrenutno && !kakiTrenutno)
				{
					KlikNa2DObjekat(rez2dKamera2);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	private void ProveriObicanSvajp(Vector3 krajPozicija)
	{
		// Example: on a 1080-pixel screen, a move of more than 360 pixels to the right opens the
		// kitchen, and the same to the left opens the bedroom.
		float razlika = krajPozicija.x - PozicijaMisPocetna.x;
		if (razlika > Screen.width / 3f)
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		}
		else if (razlika < -Screen.width / 3f)
		{
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		}
	}

	private IEnumerator ProveriSwipeStomaka()
	{
		// Any movement beyond a fifth of the width in either axis cancels the tickle. Tickling
		// also needs the press still held and the model neither tired nor sick.
		yield return new WaitForSeconds(0.6f);
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa())
		{
			yield break;
		}
		if (drziPristisnuto && !KontrolaEnergija.umoranJe && !KontrolaEnergija.bolestanJe)
		{
			PoceoStomakGolicanje();
		}
		yield break;
	}

	private IEnumerator ProveriSwipeGlave()
	{
		// A head check after 0.2 s. A sideways swipe or an early release plays the head tap. A hold lasting
		// another 0.4 s, 0.6 s in total, starts tickling.
		yield return new WaitForSeconds(0.2f);
		// The pointer is sampled once, at the 0.2 s mark.
		PozicijaMisKrajnja = Input.mousePosition;
		if (IspitivanjeSvajpa())
		{
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f)
			{
				animacije.KlikNaGlavu();
			}
			else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5f)
			{
				animacije.KlikNaGlavu();
				StopCoroutine("ProveriSwipeGlave");
			}
		}
		else if (!drziPristisnuto)
		{
			animacije.KlikNaGlavu();
		}
		else
		{
			yield return new WaitForSeconds(0.4f);
			if (drziPristisnuto && !KontrolaEnergija.umoranJe && !KontrolaEnergija.bolestanJe)
			{
				PoceoStomakGolicanje();
			}
		}
		yield break;
	}

	private void PoceoStomakGolicanje()
	{
		// PoceoStomak makes the next release call ZavrsiStomakGolicanje.
		mazisGa = true;
		PoceoStomak = true;
		animacije.PoceoGolicanje();
	}

	private void ZavrsiStomakGolicanje()
	{
		mazisGa = false;
		PoceoStomak = false;
		animacije.ZavrshioGolicanje();
	}

	private void KlikNa3DObjekat(string imeObjekta)
	{
		// All taps are ignored while KontrolaAnimacija.zabranaKlika is set.
		if (!KontrolaAnimacija.zabranaKlika)
		{
			if (imeObjekta == "StomakKol")
			{
				if (!drziPristisnuto)
				{
					animacije.KlikNaStomak();
				}
			}
			else if (imeObjekta == "RukaLevaKol")
			{
				animacije.KlikNaLevuRuku();
			}
			else if (imeObjekta == "RukaDesnaKol")
			{
				animacije.KlikNaDesnuRuku();
			}
			else if (imeObjekta == "NogaDesnaKol")
			{
				// During poop, a leg tap plays a short reaction and then resumes the poop
				// animation.
				if (!pisaTrenutno && !kakiTrenutno)
				{
					animacije.KlikNaDesnuNogu();
				}
				else if (kakiTrenutno && !pisaTrenutno)
				{
					StartCoroutine(DesnaNogaDokKaki());
				}
			}
			else if (imeObjekta == "NogaLevaKol")
			{
				if (!pisaTrenutno && !kakiTrenutno)
				{
					animacije.KlikNaLevuNogu();
				}
				else if (kakiTrenutno && !pisaTrenutno)
				{
					StartCoroutine(LevaNogaDokKaki());
				}
			}
			else if (imeObjekta == "UvoColl")
			{
				if (!pisaTrenutno && !kakiTrenutno)
				{
					animacije.KlikNaUsi();
				}
			}
			else if (imeObjekta == "Solja")
			{
				zvuci.PustiZvuk(87);
			}
		}
	}

	/// <summary>
	/// Plays the reaction, then restarts the poop animation 0.3 s later.
	/// </summary>
	private IEnumerator DesnaNogaDokKaki()
	{
		animacije.KlikNaDesnuNoguDokKaki();
		yield return new WaitForSeconds(0.3f);
		animacije.Kaki();
		yield break;
	}

	private IEnumerator LevaNogaDokKaki()
	{
		animacije.KlikNaLevuNoguDokKaki();
		yield return new WaitForSeconds(0.3f);
		animacije.Kaki();
		yield break;
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		// Every button except the screenshot button plays a click sound first.
		if (imeObjekta != "ScreenshotDugme")
		{
			zvuci.PustiZvuk(0);
		}
		if (imeObjekta == "DnevnaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		}
		else if (imeObjekta == "KuhinjaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		}
		else if (imeObjekta == "SpavacaSobaDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		}
		else if (imeObjekta == "LevelDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		}
		else if (imeObjekta == "ScreenshotDugme")
		{
			TakeScreenshot();
		}
		else if (imeObjekta == "SlikajSeDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		}
		else if (imeObjekta == "CoinsHolderDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}
		else if (imeObjekta == "SettingsDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliSettings();
		}
		else if (imeObjekta == "MiniGamesDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		}
		else if (imeObjekta == "DressUpDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		}
		else if (imeObjekta == "DecorDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliDecorSobuKupatilo();
		}
		else if (imeObjekta == "WatchVideosDugme")
		{
			animacije.UgasiSlushanje();
		}
		else if (imeObjekta == "RecordVideosDugme")
		{
			GameObject.Find("EveryPlayKontrola").SendMessage("SnimanjeDugme");
		}
		else if (imeObjekta == "BuyShopDugme")
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupatilo Soba klik na InApp Purchase");
			}
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		}
		else if (imeObjekta == "FreeShopDugme")
		{
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}
		else if (imeObjekta == "SminkanjeDugme")
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulaz u sminkanje");
			}
			// Stores the flag in PlayerPrefs before the loader is shown.
			PlayerPrefs.SetInt("ScenaSminkanjeAktivna", 1);
			UpaliSmikanje();
		}
		else if (imeObjekta == "PranjeZubaDugme")
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulaz u pranjeZuba");
			}
			PlayerPrefs.SetInt("ScenaSminkanjeAktivna", 1);
			UpaliPranjeZuba();
		}
		else if (imeObjekta == "DiscountDugme")
		{
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Kupatilo Soba klik na Special Offer");
			}
			// Tells the offer dialog it was opened from a main room.
			SpecialOfferDijalog.staOtvoriti = SpecialOfferDijalog.staDaOtvorimEnum.GlavneSobe;
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		}
		else if (imeObjekta == "SleepKupatiloPotionsDugme")
		{
			KliknutoSleepPotionsDugme();
		}
		else if (imeObjekta == "HealhKupatiloPotionsDugme")
		{
			KliknutoHealthPotionsDugme();
		}
	}

	private void UpaliPranjeZuba()
	{
		loaderPranjeZuba.SetActive(true);
	}

	/// <summary>
	/// Restarting discards a pending call, so repeated calls within 0.1 s open the scene only once.
	/// </summary>
	public void UpaliSminkanjeSaCekanjem()
	{
		StopCoroutine("CekajSaSminkanjem");
		StartCoroutine("CekajSaSminkanjem");
	}

	private IEnumerator CekajSaSminkanjem()
	{
		yield return new WaitForSeconds(0.1f);
		UpaliSmikanje();
		yield break;
	}

	public void UpaliSmikanje()
	{
		PocetakSminkanjePranje.sminkanjeAktivno = true;
		loaderSminkanje.SetActive(true);
	}

	/// <summary>
	/// Lets other scripts start tooth brushing the same way the button does.
	/// </summary>
	public void UpaliPranjeZubaEksterno()
	{
		if (GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Ulaz u pranjeZuba");
		}
		PlayerPrefs.SetInt("ScenaSminkanjeAktivna", 1);
		UpaliPranjeZuba();
	}

	private void TakeScreenshot()
	{
		screen.Slikaj();
	}

	private void PodesiPotions()
	{
		// Reads four ints defaulting to 0 and writes them straight back, so the key exists
		// afterward. Only one potion button shows: the health button while sick, the sleep button
		// otherwise.
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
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

	private void KliknutoSleepPotionsDugme()
	{
		// With a potion in stock, one is spent, saved and applied. With none, the fridge screen
		// opens instead. Both paths end by refreshing the button texts.
		if (kolicinaNamirnicaPotions[0] > 0)
		{
			zvuci.PustiZvuk(59);
			Debug.Log("popij");
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Popio sleep potion iz kupatila");
			}
			kolicinaNamirnicaPotions[0]--;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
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
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}
		PodesiPotions();
	}

	private void KliknutoHealthPotionsDugme()
	{
		if (kolicinaNamirnicaPotions[2] > 0)
		{
			zvuci.PustiZvuk(59);
			Debug.Log("popij");
			if (GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Popio health potion iz kupatila");
			}
			kolicinaNamirnicaPotions[2]--;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
			energije.PopioPotionHealth();
			if (GameObject.Find("brojacAchivement") != null)
			{
				GameObject.Find("brojacAchivement").SendMessage("PopioHealthPotion");
			}
			EfekatSick.SetActive(true);
		}
		else
		{
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}
		PodesiPotions();
	}

	private void OnApplicationPause(bool arg)
	{
		// On resume (arg false), reselects the room animation after 0.1 s.
		if (!arg)
		{
			StopCoroutine("CekajProveru");
			StartCoroutine("CekajProveru");
		}
	}

	private IEnumerator CekajProveru()
	{
		yield return new WaitForSeconds(0.1f);
		PustiAnimacijuAkojeEnergijaSobePuna();
		yield break;
	}

	private bool IspitivanjeSvajpa()
	{
		// The y axis is also compared against a fifth of the width. Example: on a 1080-wide
		// screen, a move of more than 216 pixels on either axis counts as a swipe.
		return PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina / 5f || PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5f || PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina / 5f || PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina / 5f;
	}

	private void AnimacijaDugmeta(string arg, int on)
	{
		// The press (0) stores the button name. The release (1) resets whichever button was
		// stored, whatever name is passed.
		if (on == 0)
		{
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
		{
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Returns the name of the first collider hit within 30 units, or an empty string. All tap and
	/// gesture routing compares these names.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		if (Physics.Raycast(this.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	private string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		if (Physics.Raycast(this.MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f), out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}
}
