using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // The pet's animations by the index KontrolaAnimacija plays (PustiAnimacijuBre(N)); the animator
        // number is the index. Indices nothing plays have no name.
        static readonly string[] animacije = {
            "Idle", "KlikNaGlavu", "PadaUNesvest1", "PadaUNesvest2", "KlikNaStomak", "", "KlikNaRuku", "", "", "",
            "KlikNaDesnuNogu", "", "KlikNaLevuNogu", "", "KlikNaUsi", "MazenjeExtended1", "Golicanje", "ZavrshioGolicanje", "IdleStandardan5", "PromenaSobe",
            "Smoren", "Umoran", "Umoran3", "Gladan", "Gladan2", "Gladan4", "PishkiMuSe", "", "", "Pisanje",
            "KlikNaDesnuNoguDokKaki", "KlikNaLevuNoguDokKaki", "OlaksaoSe", "Bolestan3", "BolestanToplomer", "Prljav", "NeceViseDajede", "", "JedeKrace", "Kaki",
            "TrljaSapunom", "TusiraSe", "KadSeOkupa", "NaspavaoSe", "NijeSeNaspavao", "SpavaLoop", "PripremaSpavanja", "PrekidSpavanja", "PrljaviZubi", "",
            "", "SviranjeDolazak", "", "", "", "PKMIdle", "PKMIzabraoKamen", "PKMIzabraoPapir", "PKMIzabraoMakaze", "PKMPobedio",
            "PKMNereseno", "PKMIzgubio", "LevelUpAnim", "MenjaStajling", "PromenioOdecu", "PromenioDecorSoba", "", "", "Sargarepa", "IdleSpavacaHappy",
            "IdleSpavacaSmoren", "BolestanJeNece" };
        // Lengths the code gives: the tickle loop (3 s and 2.66 s), the pee idle (4 s, 5.3 s small), the carrot
        // (5.65 s to the next clip), the piano walk-up (4.6 s to its room), sleep (3.2 s, 3.3 s) and the 3 s
        // rock-paper-scissors steps. The rest last 2 s.
        static readonly Dictionary<int, float> duzineAnimacija = new Dictionary<int, float> { [15] = 2.66f, [16] = 3f, [26] = 4f,
            [46] = 3.2f, [47] = 3.3f, [51] = 4.6f, [56] = 3f, [57] = 3f, [58] = 3f, [59] = 3f, [60] = 3f, [61] = 3f, [68] = 5.65f };
        // Idles (the pet stays touchable) and clips the code itself moves on from (no return to idle).
        static readonly int[] idleAnimacije = { 0, 18, 19, 20, 21, 22, 23, 24, 25, 26, 33, 34, 35, 48, 55, 69, 70 };
        static readonly int[] sameSeNastavljaju = { 15, 16, 45, 46, 47, 55, 56, 57, 58, 59, 60, 61, 68 };

        static KontrolaAnimacija.Animacija[] Animacije() => animacije.Select((ime, i) => new KontrolaAnimacija.Animacija
        {
            ime_animacije = ime, brojka_animacije = i, duzina_animacije = duzineAnimacija.TryGetValue(i, out float d) ? d : 2f,
            blokirajKlik = !idleAnimacije.Contains(i), vraca_se_u_idle = !sameSeNastavljaju.Contains(i)
        }).ToArray();

        /// <summary>Main scene: the living room, the pet, the HUD, the needs and coins, the living-room dialogs.</summary>
        static void LivingRoom(MainScene m)
        {
            // The pet's colliders, seen by the main camera.
            foreach (string kol in new[] { "GlavaKol", "StomakKol", "RukaLevaKol", "RukaDesnaKol", "NogaDesnaKol", "NogaLevaKol", "UvoColl" })
                Kit.Obj(kol, m.Model).AddComponent<BoxCollider>();

            // The shared HUD: the four room buttons with their energy bars, spread by DugmiciSredina, and the menus.
            GameObject sredina = Kit.Obj("DugmiciSredina", m.Zajednicko);
            var energija = Kit.Script<KontrolaEnergija>(Wiring.Named("KontrolaEnergija"));
            energija.dnevnaDugme = EnergijaDugme("DnevnaSobaDugme", sredina);
            energija.kuhinjaDugme = EnergijaDugme("KuhinjaSobaDugme", sredina);
            energija.kupatiloDugme = EnergijaDugme("KupatiloSobaDugme", sredina);
            energija.spavacaDugme = EnergijaDugme("SpavacaSobaDugme", sredina);
            Wiring.Array(sredina.AddComponent<DugmiciSredina>(), "dugmiciEnergija", "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme");
            Kit.Buttons(m.Zajednicko, "ScreenshotDugme", "SlikajSeDugme", "SettingsDugme", "MiniGamesDugme", "DressUpDugme", "DecorDugme",
                "WatchVideosDugme", "RecordVideosDugme", "BuyShopDugme", "FreeShopDugme");
            GameObject coins = Kit.Button("CoinsHolderDugme", m.Zajednicko);
            Kit.Text("brojCoinaTxt", coins);
            coins.AddComponent<CoinsHolderDugme>();
            Wiring.Array(Kit.Script<CoinsKontroler>(Wiring.Named("CoinsKontroler")), "brojCoinaTextovi", "brojCoinaTxt");

            // The need bubbles over the pet: the bedroom's and the other rooms', by the index KontrolaAnimacija shows.
            GameObject bubbles = Kit.Obj("Bubbles", m.Zajednicko);
            bubbles.AddComponent<BubblesKontrola>();
            var anim = Wiring.Named("KontrolaAnimacija").GetComponent<KontrolaAnimacija>();
            anim.bubbles = Bubbles(m, Kit.Obj("BubblesSpavaca", bubbles));
            anim.bubblesOstali = Bubbles(m, Kit.Obj("BubblesOstali", bubbles));
            anim.Poljubac = Kit.Obj("Poljubac", m.Model, false);
            anim.Poljubac.AddComponent<UgasiSe>();
            // The magic carrot's camera effects: the camera filters, off until one is played.
            var efekti = new MonoBehaviour[] { m.MainCamera.gameObject.AddComponent<CameraFilterPack_AAA_Blood>(), m.MainCamera.gameObject.AddComponent<CameraFilterPack_AAA_SuperComputer>() };
            foreach (MonoBehaviour e in efekti) e.enabled = false;
            m.MainCamera.gameObject.AddComponent<KameraEfekti>().efekti = efekti;

            // The living room's own buttons.
            GameObject soba = m.Room(ime_sobe.Dnevna);
            var dnevna = soba.GetComponent<DnevnaSoba>();
            dnevna.Panda3DModel = m.Model.transform;
            dnevna.pozicijaUsta = Kit.Obj("pozicijaUsta", m.Model).transform;
            dnevna.avatarAnim = m.Pet;
            dnevna.avatarAnimMali = m.PetMali;
            dnevna.AktivnoDugmeZaSobu = Kit.Obj("AktivnaDnevnaSoba", Wiring.Named("DnevnaSobaDugme"), false);
            Kit.Buttons(soba, "KlavirDugme", "SlusanjeMuzDugme", "PKMDugme", "SargarepaDugme");
            dnevna.kovcegCeo = Kit.Button("KovcegCeoDugme", soba);
            dnevna.kovceg2 = Kit.Obj("kovceg2", dnevna.kovcegCeo, false);
            dnevna.kovcegCeo.SetActive(false);
            dnevna.SleepButton = Kit.Button("SleepDnevnaSobaPotionsDugme", soba);
            dnevna.sleepPotionsDugmeText = Kit.Text("sleepPotionsDugmeText", dnevna.SleepButton).GetComponent<TextMesh>();
            dnevna.SickButton = Kit.Button("HealthDnevnaSobaPotionsDugme", soba);
            dnevna.sickPotionsDugmeText = Kit.Text("sickPotionsDugmeText", dnevna.SickButton).GetComponent<TextMesh>();
            dnevna.EfekatSleep = Efekat("EfekatSleep", soba);
            dnevna.EfekatSick = Efekat("EfekatSick", soba);
            dnevna.klavir = Kit.Obj("klavir", m.Rooms3D[(int)ime_sobe.Dnevna], false);
            dnevna.klavir2 = Kit.Obj("klavir2", m.Rooms3D[(int)ime_sobe.Dnevna], false);

            // The living room's dialogs.
            GameObject sargarepa = m.Dialog(DijalogKoji.Sargarepa);
            sargarepa.AddComponent<SargarepaDijalog>();
            Kit.Buttons(sargarepa, "xDugme", "OKSargarepaDugme", "IspredGlavneKamere");
            m.Tekst("SargarepaNaslov", sargarepa, 0);
            m.Tekst("SargarepaTekst", sargarepa, 1);

            GameObject video = m.Dialog(DijalogKoji.WatchVideoSoon);
            video.AddComponent<WatchVideoForCoins>();
            Kit.Buttons(video, "xDugmeWatchVideoForCoins", "WatchDugme");
            m.Tekst("WatchVideoTekst", video, 2);

            GameObject nagrada = m.Dialog(DijalogKoji.IpakResavaProblem);
            nagrada.AddComponent<RewardDijalog>();
            Kit.Buttons(nagrada, "xDugmeRewardDijalog", "OKDugme");
            m.Tekst("RewardNaslov", nagrada, 3);
            m.Tekst("RewardTekst", nagrada, 4);

            GameObject nagradaIgre = m.Dialog(DijalogKoji.RewardGames);
            nagradaIgre.AddComponent<RewardGlavnaDijalog>();
            Kit.Button("xDugmeRewardIgre", nagradaIgre);
            m.Tekst("RewardIgreTekst", nagradaIgre, 5);

            // The sick and the too-tired dialogs: a potion to drink, or the fridge when there is none.
            GameObject bolestan = m.Dialog(DijalogKoji.BolestanPesDijalog);
            var bd = bolestan.AddComponent<BolestanDijalog>();
            bd.brojPotionaText = PotionDugme(bolestan);
            bd.efekatPotionHealth = Efekat("efekatPotionHealth", bolestan);
            m.Tekst("BolestanNaslov", bolestan, 6);
            m.Tekst("BolestanTekst", bolestan, 7);

            GameObject umoran = m.Dialog(DijalogKoji.ToTiredToPlay);
            var td = Kit.Script<ToTiredDijalog>(umoran);
            td.brojPotionaText = PotionDugme(umoran);
            td.efekatPotionSleep = Efekat("efekatPotionSleep", umoran);
            m.Tekst("UmoranNaslov", umoran, 8);
            m.Tekst("UmoranTekst", umoran, 9);

            // The back key's exit dialog, the rate dialogs of the 4th session, the volume hint and the notification permission.
            Dijalog<ExitDijalog>(m, DijalogKoji.ExitDijalog, new[] { "xDugme", "YesDugme", "NoDugme" }, 10, 11);
            Dijalog<Rate1Dijalog>(m, DijalogKoji.Rate1, new[] { "xDugme", "SadDugme", "NormalDugme", "HappyDugme" }, 12);
            Dijalog<Rate2Dijalog>(m, DijalogKoji.Rate2, new[] { "xDugme", "YesDugme", "NoDugme" }, 13, 14);
            Dijalog<VolumeAndoridDijalog>(m, DijalogKoji.VolUp, new[] { "OkDugme" }, 20);
            Dijalog<notifPermisijaDijalog>(m, DijalogKoji.PermisujuNotifikacije, new[] { "xDugmeNotifPerm", "OKDugme" }, 21, 22);
        }

        /// <summary>A dialog with its script, the buttons its code compares and its texts (by position in Interfejs).</summary>
        static void Dijalog<T>(MainScene m, DijalogKoji koji, string[] dugmad, params int[] tekstovi) where T : MonoBehaviour
        {
            GameObject d = m.Dialog(koji);
            d.AddComponent<T>();
            Kit.Buttons(d, dugmad);
            foreach (int t in tekstovi) m.Tekst(koji + "Tekst" + t, d, t);
        }

        /// <summary>A room button with its energy bar (DugmeSoba) and the red warning below 3% (CrvenoZaDugme).</summary>
        static DugmeSoba EnergijaDugme(string name, GameObject parent)
        {
            GameObject b = Kit.Button(name, parent);
            var d = b.AddComponent<DugmeSoba>();
            d.energijaText = Kit.Text("energijaText", b).GetComponent<TextMesh>();
            d.particle = Kit.Obj("particle", b);
            d.crvenoSve = Kit.Obj("crvenoSve", b, false);
            d.crvenoSve.AddComponent<Animator>();
            d.crvenoSve.AddComponent<CrvenoZaDugme>();
            d.progressGame = Kit.Obj("progressGame", b).transform;
            d.bojaProgress1 = Kit.Obj("bojaProgress1", d.progressGame.gameObject).AddComponent<SpriteRenderer>();
            d.bojaProgress2 = Kit.Obj("bojaProgress2", d.progressGame.gameObject).AddComponent<SpriteRenderer>();
            return d;
        }

        /// <summary>The six need bubbles of a group, by KontrolaAnimacija's index: hunger, dirty, sick, bathroom, teeth, bored.</summary>
        static GameObject[] Bubbles(MainScene m, GameObject grupa) =>
            new[] { "IcoKuhinjaBubble", "IcoKupatiloBubble", "IcoBolestanBuuble", "IcoKupatiloBubble", "IcoPranjeZuba", "IcoSmorenBubble" }.Select(ime =>
            {
                GameObject b = Kit.Button(ime, grupa);
                b.SetActive(false);
                b.AddComponent<UgasiGameObjekatNaVreme>();
                var p = b.AddComponent<PozicijaBubbles>();
                p.dnevnaSoba = m.Room(ime_sobe.Dnevna);
                p.kuhinjaSoba = m.Room(ime_sobe.Kuhinja);
                p.kupatiloSoba = m.Room(ime_sobe.Kupatilo);
                p.spavacaSoba = m.Room(ime_sobe.Spavaca);
                return b;
            }).ToArray();

        /// <summary>A potion dialog's buttons; the potion button shows how many are left.</summary>
        static TextMesh PotionDugme(GameObject dijalog)
        {
            Kit.Button("xDugmeToTired", dijalog);
            return Kit.Text("brojPotionaText", Kit.Button("PotionDugme", dijalog)).GetComponent<TextMesh>();
        }

        /// <summary>A potion effect: shown once when a potion is drunk, it hides itself again.</summary>
        static GameObject Efekat(string name, GameObject parent)
        {
            GameObject e = Kit.Obj(name, parent, false);
            e.AddComponent<UgasiSe>();
            return e;
        }
    }
}
