/*
 * Checks that saved decoration and hat choices are applied to the lists in PozicijePandePoSobama
 * at start, and that each room's decoration screen and the dress-up screen close back to the right
 * room by Escape and by x. A second test checks the badge counts on a later run at level 3. Prefs
 * are set between TestGame.New and Start so the first frame reads them.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DecorationTests
    {
        static bool Vidi(string ime) => GameObject.Find(ime) != null;

        [Fact]
        public void SavedChoicesDressTheHouseAndThePetAtStartAndTheRoomsAreLeftByBackAndX()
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
            // The saved carpet value 8 shows element 1, so that pref is not a direct index into
            // the list, while the bed value 3 and hat value 2 are.
            Assert.True(pozicije.tepisiFinalKupatilo[1].activeSelf);
            Assert.True(pozicije.kapeListaVeliki[2].activeSelf && pozicije.kapeListaMali[2].activeSelf);
            Assert.False(pozicije.kapeListaVeliki[0].activeSelf);

            // Back and x leave a decoration room for the room it decorates, and the dress-up room for the room it was opened from.
            foreach (var (soba, ime, decor) in new[] { ("DnevnaSobaDugme", "0.DnevnaSoba2D", "4DecorDnevnaSoba2d"),
                ("KuhinjaSobaDugme", "1SobaKuhinjaa", "5DecorKuhinjaSoba2d"), ("KupatiloSobaDugme", "2SobaKupatilo2d", "6DecorKupatiloSoba2d"),
                ("SpavacaSobaDugme", "3SobaSpavaca2d", "7DecorSpavacaSoba2d") })
            {
                // The room button is tapped first so that the decor and dress-up buttons open from
                // that room.
                game.Tap(soba);
                foreach (var (dugme, ekran) in new[] { ("DecorDugme", decor), ("DressUpDugme", "8ChangeDressUpSoba2d") })
                {
                    game.Tap(dugme);
                    // The second argument names the screen in the failure message.
                    Assert.True(Vidi(ekran), ekran);
                    game.Key("Escape");
                    Assert.True(Vidi(ime), ime);
                    // Reopened so that x is tested as a second way out of the same screen.
                    game.Tap(dugme);
                    game.Tap("xDugme");
                    Assert.True(Vidi(ime), ime);
                }
            }
        }
    
        [Fact]
        public void BadgesCountTheItemsOfTheirRoomThatTheLevelUnlocked()
        {
            Game game = TestGame.New();
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            // PrviPut is set so the saved level 3 survives start instead of being reset.
            PlayerPrefs.SetString("PrviPut", "sad");
            PlayerPrefs.SetInt("TrenutniLevel", 3);
            game.Start();

            // Level 3 unlocks a hat and a living-room wall.
            Assert.Equal("1", GameObject.Find("brojkaNotifDecor").GetComponent<TextMesh>().text);
            Assert.Equal("1", GameObject.Find("brojkaNotifDress").GetComponent<TextMesh>().text);
            game.Swipe("left");
            // A left swipe removes the decor badge.
            Assert.Null(GameObject.Find("notifDecor"));
        }
    }
}
