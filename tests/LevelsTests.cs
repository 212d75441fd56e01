/*
 * Checks levelling, growth, the level-up and special-offer screens, renaming, the tutorial and the
 * item-name parser. MainAt saves PrviPut, level, points and the growth level before Start, so the
 * game opens as a later run at that level. Several tests wait several seconds after start because
 * the bar fills and the level-up screens appear over time. Tutorial tests start from a fresh
 * TestGame.New with no prefs at all.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelsTests
    {
        /// <summary>A later run in the main scene, at the given saved level, points and growth.</summary>
        static Game MainAt(int level, int points = 10, int smanjenaNaLevel = 0)
        {
            Game game = TestGame.New();
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            PlayerPrefs.SetString("PrviPut", "sad");
            PlayerPrefs.SetInt("TrenutniLevel", level);
            PlayerPrefs.SetInt("TrenutniPoeni", points);
            PlayerPrefs.SetInt("prethodnoSmanjenaZecicaNaLevel", smanjenaNaLevel);
            return game.Start();
        }

        static LevelKontroler Levels => Object.FindObjectOfType<LevelKontroler>();
        static bool Active(string name) => GameObject.Find(name) != null;

        [Fact]
        public void PointsFillTheBarLevelThePetUpPayCoinsAndTheUnlockedItemOpensItsRoom()
        {
            Game game = MainAt(1);
            int coins = CoinsKontroler.brojKoina;
            // Starting at level 1 with 10 points, adding 10 reaches 20 and levels up: the level
            // becomes 2, points reset to 0 and 20 coins are paid. Adding 9 instead, as in the next
            // test, stays at level 1.
            Levels.PovecajPoene(10);
            game.Wait(8f);
            Assert.Equal(2, PlayerPrefs.GetInt("TrenutniLevel"));
            Assert.Equal(0, PlayerPrefs.GetInt("TrenutniPoeni"));
            Assert.Equal(coins + 20, CoinsKontroler.brojKoina);
            Assert.True(Active("14LevelUpEkran"));
            Assert.Equal("Level 2 item 1", GameObject.Find("LevelUpEkranTekst1").GetComponent<TextMesh>().text);
            game.Wait(4f);
            // Tapping the unlocked item closes the level-up screen and opens the dress-up room.
            game.Tap("2_oci");
            Assert.False(Active("14LevelUpEkran"));
            Assert.True(Active("8ChangeDressUpSoba2d"));
        }

        [Fact]
        public void TheBarWaitsBelowTheThreshold()
        {
            Game game = MainAt(1);
            Levels.PovecajPoene(9);
            game.Wait(8f);
            Assert.Equal(1, LevelKontroler.level);
        }

        [Fact]
        public void EveryFifthLevelThePetGrowsWithItsAchievement()
        {
            // At level 5, 100 saved points are enough: level 6 shows the growth screen, saves
            // trenutnaVelicina 1 and shows 40 coins.
            Game game = MainAt(5, 100);
            game.Wait(8f);
            Assert.Equal(6, LevelKontroler.level);
            Assert.True(Active("16LevelUpRasteEkran"));
            Assert.Equal(1, PlayerPrefs.GetInt("trenutnaVelicina"));
            Assert.Equal("40", GameObject.Find("NovacTekstRaste").GetComponent<TextMesh>().text);
        }

        [Fact]
        public void GrowingPastTheLastItemLevelStillPaysItsCoins()
        {
            Game game = MainAt(105, 1200, 100);
            game.Wait(8f);
            Assert.Equal(106, LevelKontroler.level);
            Assert.True(Active("16LevelUpRasteEkran"));
            // Level 105 with 1200 points still pays 420 coins at the growth level-up, on top of
            // the 500 balance.
            Assert.Equal(500 + 420, CoinsKontroler.brojKoina);
        }

        [Fact]
        public void TheLevelInfoScreenRenamesThePetWithTheKeyboard()
        {
            Game game = MainAt(1);
            game.Tap("LevelDugme");
            // The name shown before any rename is "Daisy".
            Assert.Equal("Daisy", GameObject.Find("ImePande").GetComponent<TextMesh>().text);
            game.Tap("IzaberiImeDugme");
            game.Type("Bamboo");
            Assert.Equal("Bamboo", PlayerPrefs.GetString("imePande"));
            Assert.Equal("Bamboo", GameObject.Find("ImePande").GetComponent<TextMesh>().text);

            // In Farsi, as in Arabic, the name is shown with its letters joined, right to left.
            PlayerPrefs.SetString("jezik", "Farsi");
            game.Tap("IzaberiImeDugme");
            game.Type("سارا");
            Assert.Equal("سارا", PlayerPrefs.GetString("imePande"));
            // The raw text is saved, while the label shows the ArabicFixer form.
            Assert.Equal(ArabicSupport.ArabicFixer.Fix("سارا"), GameObject.Find("ImePande").GetComponent<TextMesh>().text);
        }

        [Fact]
        public void TheSpecialOfferOfEveryFifthLevelStaysUnpaid()
        {
            // Level 4 with 80 points levels up to 5 during the 12-second wait.
            Game game = MainAt(4, 80);
            game.Wait(12f);
            game.Tap("LevelNumberLevelUpDesnoTxt");
            game.Tap("DiscountDugme");
            game.Tap("BuySpecialDugme");
            // Buying only sends the purchase call; KupioIgru is written once KupioInApp reports
            // the same product, which also clears prikaziSpecial and shows the post-purchase
            // dialog.
            Assert.Contains("KupiSpecialGame(inapp2)", game.ActivityCalls);
            Assert.False(PlayerPrefs.HasKey("KupioIgru"));
            Assert.True(Komunikacija.prikaziSpecial);
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().KupioInApp("inapp2");
            game.Wait(1f);
            Assert.Equal(1, PlayerPrefs.GetInt("KupioIgru"));
            Assert.False(Komunikacija.prikaziSpecial);
            Assert.True(Active("18PosleKupovineDijalog"));
        }

        /// <summary>The tutorial's first run: pet, feed, pee, sleep, wake, name, its level up, then the main scene.</summary>
        [Fact]
        public void TheTutorialLeadsThroughTheRoomsToTheMainScene()
        {
            Game game = TestGame.New().Start();
            game.Hold("GlavaKol", 2f);
            game.Tap("KuhinjaSobaDugme");
            game.Drag("HranaFruits", "pozicijaUsta");
            game.Tap("KupatiloSobaDugme");
            game.Wait(8f);
            game.Tap("SpavacaSobaDugme");
            game.Tap("LampaCol");
            game.Wait(10f);
            game.Tap("LampaCol");
            game.Wait(6f);
            game.Type("Bamboo");
            game.Tap("OkDugme");
            Assert.True(Active("LevelUpEkranTut"));
            game.Wait(4f);
            game.Tap("NewItem0");
            game.Wait(3f);
            Assert.Equal(1, Application.loadedLevel);
            Assert.Equal("Bamboo", PlayerPrefs.GetString("imePande"));
            // The tutorial reward leaves 600 coins, where a skipped tutorial keeps the default
            // 500.
            Assert.Equal(600, PlayerPrefs.GetInt("brojKoina"));
        }

        /// <summary>The tutorial's clips are found by their animator numbers, here in a table with one more entry at its head.</summary>
        [Fact]
        public void TheTutorialPlaysEachClipByItsNumber()
        {
            Game game = TestGame.New().Start();
            // Entry i holds clip number i - 1 and entry 0 holds 90, so position and number
            // disagree; for example clip 29 sits at entry 30.
            Object.FindObjectOfType<KontrolaAnimacijaTut>().niz_animacija = Enumerable.Range(0, 91).Select(i => new KontrolaAnimacijaTut.Animacija
                { ime_animacije = "anim" + i, brojka_animacije = i == 0 ? 90 : i - 1, duzina_animacije = 2f }).ToArray();
            Animator pet = GameObject.Find("PandaMala").GetComponent<Animator>();
            game.Hold("GlavaKol", 2f);
            game.Tap("KuhinjaSobaDugme");
            game.Drag("HranaFruits", "pozicijaUsta");
            game.Tap("KupatiloSobaDugme");
            game.Wait(1f);
            Assert.Equal(29, pet.GetInteger("BrojAnimacije"));
            game.Wait(7f);
            game.Tap("SpavacaSobaDugme");
            game.Tap("LampaCol");
            Assert.Equal(46, pet.GetInteger("BrojAnimacije"));
        }

        [Fact]
        public void SkippingTheTutorialNamesThePetWithoutTheReward()
        {
            Game game = TestGame.New().Start();
            game.Tap("SkipDugme");
            game.Tap("OkDugme");
            game.Wait(3f);
            Assert.Equal(1, Application.loadedLevel);
            Assert.Contains("LogujFlurryDogadjaj(Skip Tutorial)", game.ActivityCalls);
            // Skipping logs the Flurry event and pays nothing, so no coin key is saved and the
            // default 500 is returned.
            Assert.Equal(500, PlayerPrefs.GetInt("brojKoina", 500));
        }

        [Fact]
        public void TheNameScreenShowsFarsiNamesJoinedRightToLeft()
        {
            Game game = TestGame.New().Start();
            // The language is set before the name screen opens; its default name is shown through
            // ArabicFixer.
            PlayerPrefs.SetString("jezik", "Farsi");
            game.Tap("SkipDugme");
            Assert.Equal(ArabicSupport.ArabicFixer.Fix("لوسي"), GameObject.Find("imeSlonaTXT").GetComponent<TextMesh>().text);
            game.Type("سارا");
            Assert.Equal(ArabicSupport.ArabicFixer.Fix("سارا"), GameObject.Find("imeSlonaTXT").GetComponent<TextMesh>().text);
            game.Tap("EditDugme");
            game.Type("سارا سارا سارا سارا");
            // The saved name is cut to 13 characters: "سارا سارا سار" is 4 + 1 + 4 + 1 + 3.
            Assert.Equal(ArabicSupport.ArabicFixer.Fix("سارا سارا سار"), GameObject.Find("imeSlonaTXT").GetComponent<TextMesh>().text);
            Assert.Equal("سارا سارا سار", PlayerPrefs.GetString("imePande"));
            game.Tap("EditDugme");
            game.Type("");
            // Empty input brings back the default name.
            Assert.Equal(ArabicSupport.ArabicFixer.Fix("لوسي"), GameObject.Find("imeSlonaTXT").GetComponent<TextMesh>().text);
        }

        [Fact]
        public void TheItemNamesOfTheOtherStoreVersionsWakeWithoutAnError()
        {
            Game game = MainAt(1);
            xmlParser xml = Object.FindObjectOfType<xmlParser>();
            int greske = 0;
            // Counts only exceptions logged while the clones are made; the handler is removed in
            // finally so it cannot affect later tests.
            Application.LogCallback log = (m, s, t) => { if (t == LogType.Exception) greske++; };
            Application.logMessageReceived += log;
            try
            {
                foreach (tipStora verzija in new[] { tipStora.appStore, tipStora.windowsStore })
                {
                    xml.verzijaStora = verzija;
                    // Instantiate runs the clone's Awake with each store setting, and item 6 must
                    // still read "Level 2 item 1".
                    Assert.Equal("Level 2 item 1", Object.Instantiate(xml.gameObject).GetComponent<xmlParser>().VratiMiTekst(6));
                }
            }
            finally { Application.logMessageReceived -= log; }
            Assert.Equal(0, greske);
        }
    }
}
