/*
 * Checks where a fresh launch and a later launch land, each via TestGame.New, which resets the
 * scripts' statics so every start acts as a new process.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstRunGoesThroughTheIntroToTheTutorial()
        {
            Game game = TestGame.New().Start();
            Assert.Equal(12, Application.loadedLevel);
            Assert.Contains("RazneFunkcije(UnityPokrenut, Engleski)", game.ActivityCalls);
            Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
        }

        [Fact]
        public void LaterRunOpensTheLivingRoomOfTheMainScene()
        {
            string data = TestGame.NewDataFolder();
            TestGame.New(data).Start().Quit();
            // This launch reuses the folder the first run quit from, so only what that run left
            // there sets it apart from a fresh launch.
            TestGame.New(data).Start();
            Assert.Equal(1, Application.loadedLevel);
            Assert.True(GameObject.Find("0.DnevnaSoba2D").activeInHierarchy);
            Assert.Equal(1, PlayerPrefs.GetInt("TrenutniLevel"));
        }
    }
}
