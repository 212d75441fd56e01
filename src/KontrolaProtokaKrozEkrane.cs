/*
 * Routes the app between rooms, full-screen screens and dialogs by driving the 3D, HUD,
 * full-screen and dialog controllers. Most room switches record the old and new room in static
 * kojaSoba and prethodnaSoba and show a transition object. The 3D and HUD change is applied by a
 * coroutine after 0.2 s, and every switch first stops any pending one, so only the latest request
 * lands. Full-screen screens tear down all rooms first, while dialogs overlay the current room.
 * Start chooses the first room, screen or dialog from static flags and saved preferences.
 */
using UnityEngine;
using System.Collections;

public class KontrolaProtokaKrozEkrane : MonoBehaviour
{
    public KontrolaEkrana3D ekrani3d;
    public KontrolaEkranaHUD hudEkrani;
    public KontrolaFullScreenEkrana fullscreenEkrani;
    public KontrolaDijaloga dijalozi;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka kojiZvuk;
    public PozicijePandePoSobama pozicije;
    public GameObject ZajednickoZaSobe;
    /// <summary>
    /// Read and cleared only in Start. When it is true, the mini-games screen opens instead of a
    /// room.
    /// </summary>
    public static bool izMiniIgrica = false;

    /// <summary>
    /// Both hold ime_sobe values. The dress-up, PKM and camera switches change neither of them.
    /// </summary>
    public static int kojaSoba;
    public static int prethodnaSoba;
    public GameObject tranzicijaGame;
    public LevelKontroler lvlKontroler;

    /// <summary>
    /// Closes the special offer. Then, as long as the PrikazanDijalogPosleKupovine key has never
    /// been saved, it moves to the living room and shows the post-purchase dialog; the key is not
    /// written here.
    /// </summary>
    public void OsveziPosleKupovine()
    {
        lvlKontroler.UgasiSpecialOffer();
        if (!PlayerPrefs.HasKey("PrikazanDijalogPosleKupovine"))
        {
            UpaliSobuDnevnu();
            UpaliPosleKupovineDijalog();
        }
    }

    void Start()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        Time.timeScale = 1f;
        // The priority is: return from mini-games, then OstavljenDaSpava equal to "da" (bedroom),
        // then ScenaSminkanjeAktivna 1 (bathroom) or 2 (dress-up), and otherwise the living room.
        // ScenaSminkanjeAktivna is reset to 0 so it applies only once.
        if (izMiniIgrica)
        {
            // Releases assets that are no longer referenced before the mini-games screen is shown
            // again.
            Resources.UnloadUnusedAssets();
            izMiniIgrica = false;
            UpaliMiniGames();
        }
        else if (PlayerPrefs.GetString("OstavljenDaSpava") == "da")
        {
            UpaliSobuSpavacu();
        }
        else if (PlayerPrefs.GetInt("ScenaSminkanjeAktivna", 0) == 1)
        {
            PlayerPrefs.SetInt("ScenaSminkanjeAktivna", 0);
            UpaliSobuKupatilo();
        }
        else if (PlayerPrefs.GetInt("ScenaSminkanjeAktivna", 0) == 2)
        {
            PlayerPrefs.SetInt("ScenaSminkanjeAktivna", 0);
            UpaliDressUpSobu();
        }
        else
        {
            UpaliSobuDnevnu();
            // At most one startup dialog appears in the living room. It is the rate dialog when
            // Sesija is exactly 4, after which Sesija becomes 5 so it does not repeat. Otherwise
            // it is the volume dialog, or otherwise the microphone dialog a single time.
            if (PlayerPrefs.GetInt("Sesija") == 4)
            {
                UpaliRate1Dijalog();
                PlayerPrefs.SetInt("Sesija", 5);
            }
            else if (Komunikacija.upaliVolumeEkran == true)
            {
                UpaliVolumeDijalog();
            }
            else if (Komunikacija.upaliMikrofonGlavnaScena == true && !PlayerPrefs.HasKey("PrikazaoMikrofonDijalog"))
            {
            	        	// Only HasKey is checked later, so the stored value does not matter.
            	        	PlayerPrefs.SetString("PrikazaoMikrofonDijalog", "ssss");
                        	UpaliMikrofonEkranIOS();
            }
        }
    }

    /// <summary>
    /// Every room switch runs through this coroutine. When leaving the bedroom it plays the plain
    /// idle, and after 0.2 s it passes the same index to both the 3D and HUD controllers, so
    /// ime_sobe values serve as array indices in both.
    /// </summary>
    IEnumerator UpaliSobuSaKanjnjenjem(int soba)
    {
        // For callers that update prethodnaSoba before starting this coroutine, it holds the room
        // being left.
        if(prethodnaSoba == (int)ime_sobe.Spavaca) {
            animacije.PustiObicanIdle();
        }
        yield return new WaitForSeconds(0.2f);

        ekrani3d.PromeniSobu(soba);
        hudEkrani.PromeniSobu(soba);
    }

    //Scena 0
    public void UpaliSobuDnevnu()
    {
        // All four main rooms share this sequence: position the character, show the transition,
        // close full-screen screens, show the shared room UI, record the rooms, then restart the
        // delayed switch.
        pozicije.UpalioSobu((int)ime_sobe.Dnevna);
        tranzicijaGame.SetActive(true);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(true);
        // The previous room must be captured before kojaSoba is overwritten.
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)ime_sobe.Dnevna;
        // Stopping both coroutines by name cancels a pending switch or return. A quick second tap
        // therefore cannot apply an older room after this one.
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)ime_sobe.Dnevna);
    }

    //Scena 1
    public void UpaliSobuKuhinju()
    {
        pozicije.UpalioSobu((int)ime_sobe.Kuhinja);
        tranzicijaGame.SetActive(true);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(true);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)ime_sobe.Kuhinja;
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)ime_sobe.Kuhinja);
    }

    //Scena 2
    public void UpaliSobuKupatilo()
    {
        pozicije.UpalioSobu((int)ime_sobe.Kupatilo);
        tranzicijaGame.SetActive(true);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(true);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)ime_sobe.Kupatilo;
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)ime_sobe.Kupatilo);
    }

    //Scena 3
    public void UpaliSobuSpavacu()
    {
        pozicije.UpalioSobu((int)ime_sobe.Spavaca);
        tranzicijaGame.SetActive(true);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(true);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)ime_sobe.Spavaca;
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)ime_sobe.Spavaca);
    }

    //Scena 4
    public void UpaliDecorSobuDnevnu()
    {
        // The decoration rooms hide the shared room UI, stop the listening and waiting animations
        // and skip pozicije. Of the four, only the living-room decoration also closes full-screen
        // screens.
        fullscreenEkrani.UgasiSveEkrane();
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        tranzicijaGame.SetActive(true);
        ZajednickoZaSobe.SetActive(false);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)(ime_sobe.Dekoracija);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.Dekoracija));
    }

    //Scena 5
    public void UpaliDecorSobuKuhinju()
    {
        // The kitchen decoration switches without closing full-screen screens.
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        tranzicijaGame.SetActive(true);
        ZajednickoZaSobe.SetActive(false);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)(ime_sobe.DekoracijaKuhinja);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.DekoracijaKuhinja));
    }
    //Scena 6
    public void UpaliDecorSobuKupatilo()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        tranzicijaGame.SetActive(true);
        ZajednickoZaSobe.SetActive(false);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)(ime_sobe.DekoracijaKupatilo);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.DekoracijaKupatilo));
    }

    //Scena 7
    public void UpaliDecorSobuSpavacu()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        tranzicijaGame.SetActive(true);
        ZajednickoZaSobe.SetActive(false);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)(ime_sobe.DekoracijaSpavacaSoba);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.DekoracijaSpavacaSoba));
    }

    //Scena 8
    public void UpaliDressUpSobu()
    {
        // Dress-up does not touch pozicije, kojaSoba or prethodnaSoba. UpaliPrethodnuSobu
        // afterwards reopens the room that was current before dress-up.
        fullscreenEkrani.UgasiSveEkrane();
        tranzicijaGame.SetActive(true);
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        ZajednickoZaSobe.SetActive(false);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.DresUp));
    }

    //Scena 9
    public void UpaliSlushanjeMuzikeSobu()
    {
        // Unlike dress-up, the music room records itself in kojaSoba, and UpaliPrethodnuSobu would
        // reopen it.
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        tranzicijaGame.SetActive(true);
        ZajednickoZaSobe.SetActive(false);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)(ime_sobe.MuzickaSoba);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.MuzickaSoba));
    }

    //Scena 10
    public void UpaliSviranjeKlaviraSobu()
    {
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        tranzicijaGame.SetActive(true);
        ZajednickoZaSobe.SetActive(false);
        prethodnaSoba = KontrolaProtokaKrozEkrane.kojaSoba;
        KontrolaProtokaKrozEkrane.kojaSoba = (int)(ime_sobe.KlavirSoba);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.KlavirSoba));
    }

    //Scena 11
    public void UpaliPKMSobu()
    {
        // Like dress-up, the PKM room leaves kojaSoba unchanged, but it does close full-screen
        // screens.
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        tranzicijaGame.SetActive(true);
        fullscreenEkrani.UgasiSveEkrane();
        ZajednickoZaSobe.SetActive(false);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.PKMsoba));
    }

    //Scena 12
    public void UpaliSlikanjeKameromSobu()
    {
        // The camera room leaves kojaSoba unchanged and leaves full-screen screens as they are.
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        tranzicijaGame.SetActive(true);
        ZajednickoZaSobe.SetActive(false);
        StopCoroutine("PrethodnaSaKasnjenjem");
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StartCoroutine("UpaliSobuSaKanjnjenjem", (int)(ime_sobe.FotoAparatSoba));
    }

    /// <summary>
    /// The shared teardown before every full-screen screen. It cancels pending switches, stops
    /// character animations, and hides the shared UI, every 3D and HUD room and the 3D root.
    /// kojaSoba is kept so the app can return.
    /// </summary>
    private void UgasiSobe()
    {
        StopCoroutine("UpaliSobuSaKanjnjenjem");
        StopCoroutine("PrethodnaSaKasnjenjem");
        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();
        ZajednickoZaSobe.SetActive(false);
        ekrani3d.UgasiSve();
        hudEkrani.UgasiSve();
    }

    /// <summary>
    /// The return path shows the transition and waits 0.02 s. For a main room, meaning an index
    /// below Dekoracija, it repositions the character and shows the shared UI again. It then closes
    /// full-screen screens and chains the usual 0.2 s switch, for about 0.22 s in total.
    /// </summary>
    IEnumerator PrethodnaSaKasnjenjem(int sobica)
    {
        tranzicijaGame.SetActive(true);
        yield return new WaitForSeconds(0.02f);
        if (sobica < (int)ime_sobe.Dekoracija)
        {
            // kojaSoba equals sobica here, since any room switch during the wait stops this
            // coroutine.
            pozicije.UpalioSobu(KontrolaProtokaKrozEkrane.kojaSoba);
            ZajednickoZaSobe.SetActive(true);
        }
        fullscreenEkrani.UgasiSveEkrane();
        StartCoroutine("UpaliSobuSaKanjnjenjem", sobica);
    }

    public void UpaliPrethodnuSobu()
    {
        // Despite the name, this reopens the current kojaSoba, which full-screen screens leave
        // untouched, and it never reads prethodnaSoba.
        StartCoroutine("PrethodnaSaKasnjenjem", KontrolaProtokaKrozEkrane.kojaSoba);
    }

    public void UpaliSubscribeEkran()
    {
        // Every full-screen method follows this pattern: tear down the rooms, then show one screen
        // by its ekran index.
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.Subscribe));
    }

    public void UpaliSaveGameEkran()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)ekran.SaveEkran);
    }

    public void UpaliLoadGameEkran()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)ekran.LoadEkran);
    }

    public void UpaliSettings()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)ekran.Settings);
    }

    public void UpaliHowToPlay()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.HowToPlay));
    }

    public void UpaliLeagalandSupport()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.LegalAndSupport));
    }

    public void UpaliPrivacy()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.Privacy));
    }

    public void UpaliCredits()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.Credits));
    }

    public void UpaliShare()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.Share));
    }

    public void UpaliLevelUp()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.LevelUp));
    }

    public void UpaliLevelUpNovi()
    {
        UgasiSobe();
        // Raw indices are used directly as positions in ekraniFullScreen.
        fullscreenEkrani.UkljuciEkran(12);
    }

    public void UpaliLevelUpRaste()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(16);
    }

    public void UpaliLevelInfo()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(3);
    }

    public void UpaliMiniGames()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.Igrice));
    }

    public void UpaliFrizider()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.Frizider));
    }

    public void UpaliShopZaCoins()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.CoinsShop));
    }

    public void UpaliBuyFullGame()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.BuyFullGame));
    }

    public void UpaliSpecialOffer()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran((int)(ekran.SpecialOffer));
    }

    public void UpaliOdabirJezika()
    {
        UgasiSobe();
        fullscreenEkrani.UkljuciEkran(8);
    }

    public void UpaliSubscribeDijalog()
    {
        // Dialog methods do not call UgasiSobe, so the current room and kojaSoba stay as they are
        // underneath.
        dijalozi.PrikaziDijalog((int)DijalogKoji.MoraProcitaajDijalog);
    }

    public void UpaliSargarepaDijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.Sargarepa);
    }

    public void GreskaUSnimanjuNaClaud()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.GreskaUSnimanjuNaClaud);
    }

    public void ProveriNetIliClaud()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.ProveriNetIliClaud);
    }

    public void UspesnoSnimljenoNaClaud()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.UspesnoSnimljenoNaClaud);
    }

    public void UpaliTryThese()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.TryThese);
    }

    public void UpaliRate1Dijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.Rate1);
    }

    public void UpaliRate2Dijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.Rate2);
    }

    public void UpaliToTiredDijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.ToTiredToPlay);
    }

    public void UpaliNotEnoughCoinsDijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.NotEnoughCoins);
    }

    public void UpaliLockedUntilLevelDijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.LockedUntilLevel);
    }

    public void UpaliWatchVideoDijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.WatchVideoSoon);
    }

    public void UpaliMikrofonEkranIOS()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.MikrofonIOS);
    }

    public void UpaliVolumeDijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.VolUp);
    }

    public void UpaliRewardDijalog(string odakle)
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.IpakResavaProblem);
    }

    public void UpaliRewardDijalogGames(string kolicina)
    {
        // The sound plays before the dialog opens. PrikaziDijalog skips its delayed
        // stop-all-sounds for RewardGames, so this sound is not cut off.
        kojiZvuk.PustiZvuk((int)(zvukEnum.gotovaSobaPotvrda));
        dijalozi.PrikaziDijalog((int)DijalogKoji.RewardGames);
    }

    public void UpaliPermisujuNotifikacijeDijalog()
    {
        // The dialog opens after one second and only while the NotifDijalogPrikazan key is absent.
        if (!PlayerPrefs.HasKey("NotifDijalogPrikazan"))
        {
            StartCoroutine("UpaliDijalog");
        }
    }

    IEnumerator UpaliDijalog()
    {
        yield return new WaitForSeconds(1f);
        dijalozi.PrikaziDijalog((int)DijalogKoji.PermisujuNotifikacije);
    }

    public void UpaliBolestanDijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.BolestanPesDijalog);
    }

    public void UpaliPosleKupovineDijalog()
    {
        // Unlike the other dialogs, the post-purchase and exit dialogs hide the transition object
        // first.
        tranzicijaGame.SetActive(false);
        dijalozi.PrikaziDijalog((int)DijalogKoji.PosleKupovine);
    }

    public void UpaliExitDijalog()
    {
        tranzicijaGame.SetActive(false);
        dijalozi.PrikaziDijalog((int)DijalogKoji.ExitDijalog);
    }

    public void UpaliInstallAppDijalog()
    {
        dijalozi.PrikaziDijalog((int)DijalogKoji.InstallAppDijalog);
    }

    public void UpaliTranziciju()
    {
        // In this class, only the post-purchase and exit dialog methods hide this object again.
        tranzicijaGame.SetActive(true);
    }
}
