/*
 * Exercises the main room through the Host test harness. Each test starts a game with
 * TestGame.Main or with Closed, drives it with taps, holds, swipes, keys and simulated waits, and
 * then checks static fields of game components, PlayerPrefs values, scene objects and the bridge
 * calls recorded in game.ActivityCalls. The static properties at the top look up their objects
 * again on every read, so they follow whichever scene and game are current when an assertion runs.
 * Closed makes a second start on the same data folder with chosen PlayerPrefs and a backdated exit
 * time, so the startup code sees those hours as time spent closed.
 */
using System;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LivingRoomTests
    {
        /// <summary>
        /// FindObjectOfType runs on every read, so after Closed starts a new game the property
        /// returns that game's instance rather than one from an earlier start.
        /// </summary>
        static KontrolaEnergija Energija => UnityEngine.Object.FindObjectOfType<KontrolaEnergija>();
        /// <summary>
        /// Reads the "BrojAnimacije" integer from the Animator on "PandaMala". The tests compare it
        /// with fixed values that the game sets, such as 17, 68 and 71.
        /// </summary>
        static int Animacija => GameObject.Find("PandaMala").GetComponent<Animator>().GetInteger("BrojAnimacije");
        /// <summary>
        /// The tests below expect index 0 to drop when the too-tired dialog's potion is used and
        /// index 2 to drop when a health potion is used.
        /// </summary>
        static int[] Potions => PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        /// <summary>
        /// Returns entry i of the saved "progresiAchievementa" array after deactivating the
        /// "brojacAchivement" object. The tests read entries 19 and 25.
        /// </summary>
        static int Achievement(int i)
        {
            GameObject.Find("brojacAchivement").SetActive(false);
            return PlayerPrefsX.GetIntArray("progresiAchievementa", 0, 50)[i];
        }

        /// <summary>A later start of the game after it was closed for the given hours, with these needs saved.</summary>
        static Game Closed(double hours, params (string key, int value)[] needs)
        {
            // Both starts share this folder, so the PlayerPrefs written between them reach the
            // second start.
            string data = TestGame.NewDataFolder();
            Game first = TestGame.New(data);
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            // The needs are written only after this quit, so nothing the first run stores on
            // quitting can replace them.
            first.Start().Quit();
            foreach (var (key, value) in needs) PlayerPrefs.SetInt(key, value);
            // The exit moment is saved as the string form of DateTime.ToBinary. With hours = 25
            // the second start reads an exit 25 hours in the past, and with 0 it reads the
            // present, so no closed time has passed.
            PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.AddHours(-hours).ToBinary().ToString());
            // Save writes the values out so that the fresh TestGame created on the next line reads
            // them at startup.
            PlayerPrefs.Save();
            return TestGame.New(data).Start();
        }

        [Fact]
        public void HoldingTheHeadTicklesThePetAndRaisesFun()
        {
            Game game = TestGame.Main();
            // The baseline is read before the hold, so the assertion measures only the change
            // caused by it.
            int fun = Energija.VratiEnergijuDnevna();
            game.Hold("GlavaKol", 21);
            // The expected value is the net change after 21 s of holding, so any drain during
            // those seconds is already included in the +4.
            Assert.Equal(fun + 4, Energija.VratiEnergijuDnevna());
            Assert.Equal(17, Animacija); // tickled longer than 8 s: the kiss
            // Checks that the static DnevnaSoba.mazisGa flag is cleared once the hold ends.
            Assert.False(DnevnaSoba.mazisGa);
        }

        [Fact]
        public void SwipesAndRoomButtonsChangeRoom()
        {
            Game game = TestGame.Main();
            game.Swipe("left");
            Assert.Equal((int)ime_sobe.Kuhinja, KontrolaProtokaKrozEkrane.kojaSoba);
            // The test returns to the living room before each swipe because the direction is
            // checked from that room: left leads to Kuhinja and right to Spavaca.
            game.Tap("DnevnaSobaDugme");
            game.Swipe("right");
            Assert.Equal((int)ime_sobe.Spavaca, KontrolaProtokaKrozEkrane.kojaSoba);
            game.Tap("DnevnaSobaDugme");
            game.Tap("KupatiloSobaDugme");
            Assert.True(GameObject.Find("2SobaKupatilo2d").activeInHierarchy);
        }

        [Fact]
        public void NeedsDrainWhilePlaying()
        {
            Game game = TestGame.Main();
            var e = Energija;
            // All three values are captured before the wait, so each one can be compared with its
            // own starting level.
            int fun = e.VratiEnergijuDnevna(), hunger = e.VratiEnergijuKuhinja(), sleep = e.VratiEnergijuSpavaca();
            game.Wait(21);
            // Over 21 simulated seconds each of the three values drops by exactly one.
            Assert.Equal((fun - 1, hunger - 1, sleep - 1), (e.VratiEnergijuDnevna(), e.VratiEnergijuKuhinja(), e.VratiEnergijuSpavaca()));
            // The button label shows the fun value followed by a percent sign. A starting value of
            // 80, for example, must read "79%".
            Assert.Equal($"{fun - 1}%", GameObject.Find("DnevnaSobaDugme").GetComponentInChildren<TextMesh>().text);
        }

        [Fact]
        public void NeedsDrainWhileClosedAndTheEmptyBarsTurnRed()
        {
            // At level 2 the potion's 20 points stay below the level-up, whose screen would hide the bars mid-fade.
            Game game = Closed(1, ("TrenutniLevel", 2));
            // One closed hour at level 2 leaves the sleep value at 0.
            Assert.Equal(0, Energija.VratiEnergijuSpavaca());
            // Expects umoranJe, gladanJe and smorenJe to be set while bolestanJe stays cleared.
            Assert.True(KontrolaEnergija.umoranJe && KontrolaEnergija.gladanJe && KontrolaEnergija.smorenJe && !KontrolaEnergija.bolestanJe);
            Assert.True(Host.Wiring.Named("PranjeZubaDugme").GetComponent<Animator>().GetBool("treperiDugme"));
            // Transform.Find also returns inactive children, so the reference stays usable for the
            // activeSelf check after the warning is hidden.
            GameObject crveno = GameObject.Find("SpavacaSobaDugme").transform.Find("crvenoSve").gameObject;
            Assert.True(crveno.activeSelf);
            // A tired pet is not tickled.
            game.Hold("StomakKol", 2);
            Assert.NotEqual(16, Animacija);
            // The too-tired dialog's energy potion fills sleep; the red warning fades out once.
            game.Tap("SlusanjeMuzDugme");
            game.Tap("PotionDugme");
            // The potion takes sleep from 0 straight to 100.
            Assert.Equal(100, Energija.VratiEnergijuSpavaca());
            // The 4 s wait lets the red warning's fade finish before its state is checked.
            game.Wait(4);
            Assert.False(crveno.activeSelf);
            Assert.Equal(0, Potions[0]);
            // With none left the living room's sleep potion (counted when the room opens) opens the fridge.
            game.Tap("KuhinjaSobaDugme");
            game.Tap("DnevnaSobaDugme");
            game.Tap("SleepDnevnaSobaPotionsDugme");
            Assert.True(GameObject.Find("15FriziderEkran").activeInHierarchy);
            // This path should bring achievement entry 19 to 1.
            Assert.Equal(1, Achievement(19));
        }

        [Fact]
        public void ASickPetRefusesAndTheSickDialogSpendsAHealthPotion()
        {
            // With 25 closed hours and sleep and fun saved at 100, the only flag the test expects
            // is bolestanJe.
            Game game = Closed(25, ("EnergijaSpavacaSoba", 100), ("EnergijaSobaIgra", 100));
            Assert.True(KontrolaEnergija.bolestanJe);
            Assert.Equal("1", GameObject.Find("sickPotionsDugmeText").GetComponent<TextMesh>().text); // the first sickness gives one
            game.Tap("GlavaKol");
            // While the pet is sick, a tap on the head sets animation 71 rather than a tickle.
            Assert.Equal(71, Animacija);
            game.Tap("SargarepaDugme");
            // Feeding the carrot while sick brings up the sick dialog instead of feeding.
            Assert.True(GameObject.Find("17BolestanDijalog").activeInHierarchy);
            game.Tap("PotionDugme");
            Assert.False(KontrolaEnergija.bolestanJe);
            // GameObject.Find returns null for objects that are inactive or destroyed, so this
            // checks that the dialog is gone.
            Assert.False(GameObject.Find("17BolestanDijalog") != null);
            // The single potion in health slot 2 has been spent.
            Assert.Equal(0, Potions[2]);
            // The room's own button, still shown, now finds the stock empty.
            game.Tap("HealthDnevnaSobaPotionsDugme");
            Assert.True(GameObject.Find("15FriziderEkran").activeInHierarchy);
            Assert.Equal(1, Achievement(25));
        }

        [Fact]
        public void TheLivingRoomHealthPotionCuresAndWithNoneLeftTheSickDialogOpensTheFridge()
        {
            Game game = Closed(25);
            // The living room's own health button cures the pet without passing through the
            // dialog.
            game.Tap("HealthDnevnaSobaPotionsDugme");
            Assert.False(KontrolaEnergija.bolestanJe);
            Assert.Equal(0, Potions[2]);
            Assert.True(GameObject.Find("SleepDnevnaSobaPotionsDugme").activeInHierarchy);
            // A fresh start with "prviputbolestan" saved as 1. The test then expects the pet to
            // stay sick, and the dialog's potion button to send it to the fridge.
            game = Closed(25, ("prviputbolestan", 1));
            // Tapping the piano button while sick brings up the sick dialog, the same as the
            // carrot does.
            game.Tap("KlavirDugme");
            game.Tap("PotionDugme");
            Assert.True(KontrolaEnergija.bolestanJe);
            Assert.True(GameObject.Find("15FriziderEkran").activeInHierarchy);
        }

        [Fact]
        public void TheGiftChestVideoPaysCoinsAndHidesAfterTwo()
        {
            Game game = TestGame.Main();
            // The 2 s wait comes before the chest tap, which is then expected to show the video
            // reward.
            game.Wait(2);
            game.Tap("KovcegCeoDugme");
            // The video request reaches the bridge as "PustiVideoReklame(aaa)".
            Assert.Contains("PustiVideoReklame(aaa)", game.ActivityCalls);
            // Coins start at 500 in a fresh game, as the countdown test shows, so one video adds
            // 100 for a total of 600.
            Assert.Equal(600, CoinsKontroler.brojKoina);
            game.Tap("OKDugme");
            // After OK, both the saved count and the on-screen text match the 600.
            Assert.Equal(600, PlayerPrefs.GetInt("brojKoina"));
            Assert.Equal("600", GameObject.Find("brojCoinaTxt").GetComponent<TextMesh>().text);
            game.Tap("KovcegCeoDugme");
            // A second video adds another 100, for 700, and the chest button is removed.
            Assert.Equal(700, CoinsKontroler.brojKoina);
            Assert.Null(GameObject.Find("KovcegCeoDugme"));
            game.Tap("xDugmeRewardDijalog");
            Assert.False(KontrolaDijaloga.aktivanDijalog);
            // Eight more seconds pass, and the chest still does not come back.
            game.Wait(8);
            Assert.Null(GameObject.Find("KovcegCeoDugme"));
        }

        [Fact]
        public void CoinsCountDownToTheAmountWithoutOvershoot()
        {
            Game game = TestGame.Main();
            // Lowering the static count by one makes the counter head for 499 from 500. After a
            // single frame the saved value must be exactly 499, neither short of it nor past it.
            CoinsKontroler.brojKoina -= 1;
            game.Wait(Engine.FrameStep);
            Assert.Equal(499, PlayerPrefs.GetInt("brojKoina"));
        }

        [Fact]
        public void ASecondChestVideoWhileTheFirstRewardIsStillCountedKeepsBoth()
        {
            Game game = TestGame.Main();
            game.Wait(2);
            // Two taps come without pressing OK in between. The reward is 500 + 100 + 100 = 700,
            // so the second reward must not replace the first while the first is still being
            // counted.
            game.Tap("KovcegCeoDugme");
            game.Tap("KovcegCeoDugme");
            // Four seconds lets the counting of both rewards finish.
            game.Wait(4);
            Assert.Equal(700, CoinsKontroler.brojKoina);
            Assert.Equal(700, PlayerPrefs.GetInt("brojKoina"));
        }

        [Fact]
        public void TheMagicCarrotShowsItsDialogOnceAndPlaysACameraEffect()
        {
            Game game = TestGame.Main();
            game.Tap("SargarepaDugme");
            game.Tap("OKSargarepaDugme");
            // OK on the carrot dialog feeds the pet, which shows animation 68.
            Assert.Equal(68, Animacija);
            game.Wait(5.5f);
            // The list is taken once, so the second check looks at the same components after the
            // effect has ended.
            var efekti = GameObject.Find("MainCamera").GetComponents<MonoBehaviour>().Where(b => b.GetType().Name.StartsWith("CameraFilterPack")).ToList();
            // Exactly one CameraFilterPack component is enabled 5.5 s after feeding.
            Assert.Single(efekti, b => b.enabled);
            game.Wait(5.5f);
            Assert.DoesNotContain(efekti, b => b.enabled);
            // A second carrot skips the dialog and goes straight to animation 68.
            game.Tap("SargarepaDugme");
            Assert.Null(GameObject.Find("1SargarepaDijalog"));
            Assert.Equal(68, Animacija);
        }

        [Fact]
        public void BackClosesTheCarrotDialogAndFeedsTheCarrotLikeItsButtons()
        {
            Game game = TestGame.Main();
            game.Tap("OkDugme");
            game.Tap("SargarepaDugme");
            // Escape with the carrot dialog open closes it and feeds the carrot, giving the same
            // animation 68 that OK gives.
            game.Key("Escape");
            Assert.Null(GameObject.Find("1SargarepaDijalog"));
            Assert.Equal(68, Animacija);
        }

        [Fact]
        public void ADirtyPetShowsItsIdleAndTheBathroomBubbleThatLeadsThere()
        {
            // No closed time passes, but "trenutnaVrednostCistoce" is saved as 0 and
            // "EnergijaKupatilo" as 50.
            Game game = Closed(0, ("trenutnaVrednostCistoce", 0), ("EnergijaKupatilo", 50));
            GameObject bubble = null;
            // Polls every 0.5 s for at most 20 tries, about 10 s, and stops as soon as the bubble
            // is found.
            for (int i = 0; i < 20 && bubble == null; i++) { game.Wait(0.5f); bubble = game.Find("IcoKupatiloBubble"); }
            Assert.NotNull(bubble);
            // While the bubble shows, the pet plays animation 35.
            Assert.Equal(35, Animacija);
            game.Tap("IcoKupatiloBubble");
            Assert.Equal((int)ime_sobe.Kupatilo, KontrolaProtokaKrozEkrane.kojaSoba);
        }

        [Fact]
        public void AnOfferwallRewardShowsTheGamesRewardDialog()
        {
            Game game = TestGame.Main();
            // SendMessage calls the named method on Komunikacija's components, the same way a
            // reply from the platform side arrives.
            GameObject.Find("Komunikacija").SendMessage("onRewardBee7", "50");
            game.Wait(0.5f);
            Assert.True(GameObject.Find("6RewardDijalog").activeInHierarchy);
            game.Tap("xDugmeRewardIgre");
            Assert.Null(GameObject.Find("6RewardDijalog"));
        }
    

        [Fact]
        public void TheBackKeyAsksBeforeLeavingAndYesSavesSchedulesTheRemindersAndQuits()
        {
            Game game = TestGame.Main();
            game.Key("Escape");
            Assert.True(GameObject.Find("19ExitDijalog").activeInHierarchy);
            // The exit dialog sets Time.timeScale to 0 while it is shown, and No sets it back to
            // 1.
            Assert.Equal(0f, Time.timeScale);
            game.Tap("NoDugme");
            Assert.Null(GameObject.Find("19ExitDijalog"));
            Assert.Equal(1f, Time.timeScale);
            game.Key("Escape");
            // The calls list is cleared here, so the check below sees only the calls made on Yes.
            game.ActivityCalls.Clear();
            game.Tap("YesDugme");
            Assert.True(Application.quitRequested);
            Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
            // Yes schedules a standard notification whose arguments begin with the text and 105.
            // Only that prefix is compared.
            Assert.Contains(game.ActivityCalls, c => c.StartsWith("NotifikacijaStandardna(Your panda feels sick!, 105"));
        }

        [Fact]
        public void TheFourthSessionAsksForARatingAndTheHappyAnswerOpensTheRating()
        {
            // The session counter is saved as 3 before the second start, which should then show
            // the first rating dialog.
            Game game = Closed(0, ("Sesija", 3));
            Assert.True(GameObject.Find("8Rate1Dijalog").activeInHierarchy);
            Assert.Equal(5, PlayerPrefs.GetInt("Sesija"));
            game.Tap("HappyDugme");
            game.Tap("YesDugme");
            Assert.Contains("RazneFunkcije(RateUS, Engleski)", game.ActivityCalls);
            Assert.False(KontrolaDijaloga.aktivanDijalog);
            // A new start with the same counter is used for the sad answer.
            game = Closed(0, ("Sesija", 3));
            game.Tap("SadDugme");
            // The sad answer neither opens the second rating dialog nor calls the rating on the
            // bridge.
            Assert.Null(GameObject.Find("9Rate2Dijalog"));
            Assert.DoesNotContain("RazneFunkcije(RateUS, Engleski)", game.ActivityCalls);
        }

        [Fact]
        public void ALaterStartShowsTheVolumeHintUntilOk()
        {
            Game game = Closed(0);
            Assert.True(GameObject.Find("14VolumeDijalog").activeInHierarchy);
            game.Tap("OkDugme");
            Assert.False(KontrolaDijaloga.aktivanDijalog);
            // Escape opening the exit dialog right after OK shows that no other dialog is still
            // holding the screen.
            game.Key("Escape");
            Assert.True(GameObject.Find("19ExitDijalog").activeInHierarchy);
        }

        [Fact]
        public void TheNotificationPermissionIsAskedOnceAfterASecond()
        {
            Game game = TestGame.Main();
            GameObject protok = GameObject.Find("KontrolaProtokaKrozEkrane");
            // Calls UpaliPermisujuNotifikacijeDijalog by name. The 1.1 s wait covers the
            // one-second delay before the dialog appears.
            protok.SendMessage("UpaliPermisujuNotifikacijeDijalog");
            game.Wait(1.1f);
            Assert.True(GameObject.Find("16NotifPermisijaDijalog").activeInHierarchy);
            game.Tap("OKDugme");
            // OK asks the bridge for the permission and leaves Time.timeScale at 1.
            Assert.Contains("RazneFunkcije(UpaliPermisijuZaNotif, Engleski)", game.ActivityCalls);
            Assert.Equal(1f, Time.timeScale);
            // A second request opens nothing, so the dialog is shown only once.
            protok.SendMessage("UpaliPermisujuNotifikacijeDijalog");
            game.Wait(1.1f);
            Assert.False(KontrolaDijaloga.aktivanDijalog);
        }
    }
}
