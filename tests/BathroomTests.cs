using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BathroomTests
    {
        /// <summary>A later run that opens in the bathroom (the room a makeup or brushing scene returns to).</summary>
        static Game InBathroom(params (string key, int value)[] prefs)
        {
            Game game = TestGame.New();
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            PlayerPrefs.SetInt("ScenaSminkanjeAktivna", 1);
            foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
            return game.Start();
        }

        [Fact]
        public void WashingWithSoapAndShowerMakesThePetCleanAndGivesPoints()
        {
            Game game = InBathroom(("trenutnaVrednostCistoce", 0));
            Assert.True(KontrolaEnergija.prljavJe);
            Assert.True(game.Drag("Sapunce", "drzacPeneVelika"));
            var s = GameObject.Find("SapunCeo");
            System.Console.WriteLine("soap " + s.transform.position + " cam " + Camera.main.transform.position + " foam " + GameObject.Find("drzacPeneMala").transform.childCount);
            Assert.True(game.Drag("Tush", "drzacPeneVelika"));
            Assert.False(KontrolaEnergija.prljavJe);
            Assert.Equal(25, PlayerPrefs.GetInt("TrenutniPoeni"));
        }
    }
}
