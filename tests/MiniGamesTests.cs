/*
 * Drives the mini-games menu and the scenes it loads. Meni opens the menu on the main scene.
 * Flappy goes on from the menu to the Flappy scene. Umoran empties sleep, sets the energy-potion
 * count and taps a game entry to reach the too-tired dialog. Igraj plays Flappy by tapping
 * whenever the bird is below the gap of the nearest pole ahead. The tests check loaded level names
 * and indexes, PlayerPrefs keys including "PlayGames:" entries, coins, and the bridge calls in
 * ActivityCalls.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MiniGamesTests
    {
        /// <summary>The main scene with the mini-games menu open (as its button in a room opens it).</summary>
        static Game Meni()
        {
            Game game = TestGame.Main();
            // The menu is opened by calling UpaliMiniGames directly, and the 0.5 s wait lets it
            // appear before any entry is tapped.
            Object.FindObjectOfType<KontrolaProtokaKrozEkrane>().UpaliMiniGames();
            game.Wait(0.5f);
            return game;
        }

        /// <summary>The Flappy scene, opened from the mini-games menu.</summary>
        static Game Flappy()
        {
            Game game = Meni();
            // Igra6 loads the Flappy scene, which is level 3, and the 1 s wait gives it time to
            // load.
            game.Tap("Igra6");
            game.Wait(1f);
            return game;
        }

        /// <summary>
        /// Looked up on every use, so it is valid only while the Flappy scene is loaded.
        /// </summary>
        static Kontrola K => Object.FindObjectOfType<Kontrola>();

        /// <summary>Taps while the bird is below the next pole's gap, until it has passed that many poles or the run stopped.</summary>
        static void Igraj(Game game, int poena)
        {
            Transform ptica = GameObject.Find("Ptica").transform;
            // The loop runs at most 80 steps. It stops once the score text K.Broj reaches poena or
            // once "revievEkran" appears because the bird fell. With poena 2, for example, it ends
            // when Broj reads "2".
            for (int i = 0; i < 80 && int.Parse(K.Broj.text) < poena && GameObject.Find("revievEkran") == null; i++)
            {
                // Keeps poles whose x plus 0.5 is still ahead of the bird, so a pole stays the
                // target until it is half a unit behind. Of those it takes the nearest and uses
                // its y as the target. First throws if no pole qualifies.
                float cilj = K.Bandere.Select(b => b.transform.position).Where(p => p.x + 0.5f > ptica.position.x).OrderBy(p => p.x).First().y;
                // Taps when the bird is more than 0.2 below the target, otherwise waits 0.1 s.
                // With the target at y 1.0, a bird at 0.7 gets a tap and a bird at 0.85 waits.
                if (ptica.position.y < cilj - 0.2f) game.Tap("Pozadina"); else game.Wait(0.1f);
            }
        }

        [Fact]
        public void MenuEntryLoadsItsGameWhichShowsItsLabelsAndBackReopensTheMenu()
        {
            Game game = Meni();
            game.Tap("Igra8");
            // The first tap on Igra8 loads "6.Snake" and sets "PlayGames:achievement_3" to 1.
            Assert.Equal("6.Snake", Application.loadedLevelName);
            Assert.Equal("Snake 30", GameObject.Find("Natpis4").GetComponent<TextMesh>().text);
            Assert.Equal(1, PlayerPrefs.GetInt("PlayGames:achievement_3"));
            game.Tap("Themes");
            Assert.True(GameObject.Find("ThemesEkran").activeSelf);
            // Escape followed by 1 s returns to level 1 with the mini-games menu still open.
            game.Key("Escape");
            game.Wait(1f);
            Assert.Equal(1, Application.loadedLevel);
            Assert.True(GameObject.Find("4MiniGamesEkran").activeInHierarchy);
            game.Tap("Igra7");
            Assert.Equal("7.WatchOut", Application.loadedLevelName);
            Assert.Equal(1, PlayerPrefs.GetInt("PlayGames:achievement_0"));
        }

        [Fact]
        public void TheRockPaperScissorsEntryOpensTheRoomAndHigherEntriesOpenAnotherApp()
        {
            Game game = Meni();
            game.Tap("Igra12");
            // Igra12 is handed to the bridge as OtvoriIgricu(12), while Igra9 opens the room in
            // the same scene.
            Assert.Contains("OtvoriIgricu(12)", game.ActivityCalls);
            game.Tap("Igra9");
            Assert.True(GameObject.Find("11PKMSoba2d").activeInHierarchy);
        }

        [Fact]
        public void FlappyRoundScoresThenPaysCoinsAndPublishesTheHighScore()
        {
            Game game = Flappy();
            Assert.Equal(3, Application.loadedLevel);
            // Unlike the Snake and WatchOut entries, entering Flappy does not set
            // "PlayGames:achievement_0".
            Assert.False(PlayerPrefs.HasKey("PlayGames:achievement_0"));
            int koina = PlayerPrefs.GetInt("brojKoina");
            // The first background tap starts the run.
            game.Tap("Pozadina");
            Igraj(game, 2);
            // Four seconds without taps lets the bird fall and brings up the revive offer, which
            // NoDugme declines.
            game.Wait(4f);
            game.Tap("NoDugme");
            Assert.True(GameObject.Find("KrajEkran").activeSelf);
            int poena = int.Parse(K.ScoreText.text);
            Assert.True(poena >= 2);
            // Coins rise by the score. A run of 3 points, for example, adds 3 coins, and the same
            // 3 becomes the high score and the leaderboard value.
            Assert.Equal(koina + poena, PlayerPrefs.GetInt("brojKoina"));
            Assert.Equal(poena, PlayerPrefs.GetInt("HighScoreFlappy"));
            Assert.Equal(poena, PlayerPrefs.GetInt("PlayGames:" + KljuceviNewDog.leaderboard_flappy_puppy));
        }

        [Fact]
        public void ReviveAfterTheVideoGoesOnOnceThenTheRunEnds()
        {
            Game game = Flappy();
            game.Tap("Pozadina");
            game.Wait(4f);
            // Yes closes the revive offer and shows the "Objashnjenje" screen so the run can go
            // on.
            game.Tap("YesDugme");
            Assert.Null(GameObject.Find("revievEkran"));
            Assert.True(GameObject.Find("Objashnjenje").activeSelf);
            game.Tap("Pozadina");
            // A second fall goes straight to the end screen, so revive is offered only once per
            // run.
            game.Wait(4f);
            Assert.Null(GameObject.Find("revievEkran"));
            Assert.True(GameObject.Find("KrajEkran").activeSelf);
        }

        [Fact]
        public void PauseFreezesTheBirdAndBackFromThePauseMenuGoesHome()
        {
            Game game = Flappy();
            game.Tap("Pozadina");
            game.Tap("PauzaDugme");
            Assert.True(GameObject.Find("PauzaMeni").activeSelf);
            float y = GameObject.Find("Ptica").transform.position.y;
            game.Wait(3f);
            // The bird's height must not change at all during 3 paused seconds, and no revive
            // offer may appear.
            Assert.Equal(y, GameObject.Find("Ptica").transform.position.y);
            Assert.Null(GameObject.Find("revievEkran"));
            // Escape from the pause menu loads level 1 with the mini-games menu open.
            game.Key("Escape");
            game.Wait(1f);
            Assert.Equal(1, Application.loadedLevel);
            Assert.True(GameObject.Find("4MiniGamesEkran").activeInHierarchy);
        }

        static Game Umoran(int potiona)
        {
            Game game = Meni();
            // Slot 0 of the potion array is set to the requested count and the other three slots
            // to 0.
            PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { potiona, 0, 0, 0 });
            // Taking 100 from sleep empties it, so the next game entry brings up the too-tired
            // dialog.
            Object.FindObjectOfType<KontrolaEnergija>().SmanjiEnergijuSpavanje(100);
            game.Tap("Igra2");
            Assert.True(GameObject.Find("2ToTiredDialog").activeInHierarchy);
            return game;
        }

        [Fact]
        public void TiredPetDrinksAPotionAndGoesOnToTheGame()
        {
            Game game = Umoran(1);
            game.Tap("PotionDugme");
            // One potion lets the chosen game "2.Smash" load, and the potion is spent.
            Assert.Equal("2.Smash", Application.loadedLevelName);
            Assert.Equal(0, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[0]);
            Assert.Equal(1, PlayerPrefs.GetInt("PlayGames:achievement_19"));
            // After the game loads, the static ToTiredDijalog.upaliMiniGames flag reads false.
            Assert.False(ToTiredDijalog.upaliMiniGames);
        }

        [Fact]
        public void TiredPetWithoutPotionsGoesToTheFridgeAndClosingTheDialogForgetsTheMenu()
        {
            Game game = Umoran(0);
            game.Tap("PotionDugme");
            Assert.True(GameObject.Find("15FriziderEkran").activeInHierarchy);
            // With no potion the fridge opens, and upaliMiniGames stays true while it is open.
            Assert.True(ToTiredDijalog.upaliMiniGames);

            // A fresh game shows that closing the dialog with its x button clears upaliMiniGames.
            game = Umoran(0);
            game.Tap("xDugmeToTired");
            Assert.Null(GameObject.Find("2ToTiredDialog"));
            Assert.False(ToTiredDijalog.upaliMiniGames);
        }
    }
}
