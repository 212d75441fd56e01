using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DecorationTests
    {
        [Fact]
        public void SavedChoicesDressTheHouseAndThePetAtStart()
        {
            Game game = TestGame.New();
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            PlayerPrefs.SetInt("SelektovanKrevet", 3);
            PlayerPrefs.SetInt("SelektovanStoKuhinja", 14);
            PlayerPrefs.SetInt("SelektovanTepihKupatilo", 8);
            PlayerPrefs.SetInt("SelektovanaKapa", 2);
            game.Start();

            var pozicije = Object.FindObjectOfType<PozicijePandePoSobama>();
            Assert.True(pozicije.Kreveti[3].activeSelf);
            Assert.False(pozicije.Kreveti[0].activeSelf);
            Assert.Equal(new Vector2(0f, -0.54f), pozicije.stolnjakKuhinja.mainTextureOffset);
            Assert.True(pozicije.tepisiFinalKupatilo[1].activeSelf);
            Assert.True(pozicije.kapeListaVeliki[2].activeSelf && pozicije.kapeListaMali[2].activeSelf);
            Assert.False(pozicije.kapeListaVeliki[0].activeSelf);
        }
    
        [Fact]
        public void BadgesCountTheItemsOfTheirRoomThatTheLevelUnlocked()
        {
            Game game = TestGame.New();
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            PlayerPrefs.SetString("PrviPut", "sad");
            PlayerPrefs.SetInt("TrenutniLevel", 3);
            game.Start();

            // Level 3 unlocks a hat and a living-room wall.
            Assert.Equal("1", GameObject.Find("brojkaNotifDecor").GetComponent<TextMesh>().text);
            Assert.Equal("1", GameObject.Find("brojkaNotifDress").GetComponent<TextMesh>().text);
            game.Swipe("left");
            Assert.Null(GameObject.Find("notifDecor"));
        }
    }
}
