/*
 * Checks feeding, refusal, potions and the shops in the kitchen. Kuhinja saves hunger, bathroom
 * and health values, starts the game and opens the kitchen, and its defaults of 45, 43 and 25 are
 * values at which the pet eats. Results are read back through KontrolaEnergija, the PlayerPrefsX
 * potion array of four slots, and object visibility.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class KitchenTests
    {
        /// <summary>A later run with these needs saved, in the kitchen.</summary>
        static Game Kuhinja(int glad = 45, int kupatilo = 43, int zdravlje = 25)
        {
            Game game = TestGame.New();
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            PlayerPrefs.SetInt("EnergijaKuhinja", glad);
            PlayerPrefs.SetInt("EnergijaKupatilo", kupatilo);
            PlayerPrefs.SetInt("trenutnaVrednostZdravlja", zdravlje);
            game.Start();
            game.Tap("KuhinjaSobaDugme");
            return game;
        }

        static KontrolaEnergija Energije => Object.FindObjectOfType<KontrolaEnergija>();
        /// <summary>
        /// Read fresh on each access, so it always reflects the last saved stock.
        /// </summary>
        static int[] Potions => PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        static bool Vidi(string ime) => GameObject.Find(ime) != null;

        [Fact]
        public void FoodDraggedToTheMouthIsEatenAndANewOneComesOnThePlate()
        {
            Game game = Kuhinja();
            int poeni = PlayerPrefs.GetInt("TrenutniPoeni", 10);
            // One food adds 10 hunger (45 → 55), takes 3 from the bathroom value (43 → 40) and
            // gives 10 points, and a new HranaDrinks1 replaces the eaten one.
            Assert.True(game.Drag("HranaDrinks1", "pozicijaUsta"));
            Assert.Equal(55, Energije.VratiEnergijuKuhinja());
            Assert.Equal(40, Energije.VratiEnergijuKupatilo());
            Assert.Equal(poeni + 10, PlayerPrefs.GetInt("TrenutniPoeni"));
            Assert.True(Vidi("HranaDrinks1"));
        }

        [Theory]
        [InlineData(100, 43, 25, false)] // full
        [InlineData(45, 9, 25, false)]   // needs the bathroom
        [InlineData(45, 43, 2, false)]   // sick
        [InlineData(45, 10, 25, true)]   // bathroom at 10 is not yet a need
        public void FoodIsRefusedWhenFullNeedingTheBathroomOrSick(int glad, int kupatilo, int zdravlje, bool jede)
        {
            Game game = Kuhinja(glad, kupatilo, zdravlje);
            // Two right taps bring the group that holds HranaFruits3 onto the plate.
            game.Tap("StrelicaDesnoDugme");
            game.Tap("StrelicaDesnoDugme");
            Vector3 tanjir = GameObject.Find("HranaFruits3").transform.position;
            game.Drag("HranaFruits3", "pozicijaUsta");
            // In the eating row hunger goes 45 → 55 and the bathroom value 10 → 7; in refused rows
            // both stay and the food returns to its plate position. The bathroom rows show 9
            // refused and 10 accepted.
            Assert.Equal(jede ? glad + 10 : glad, Energije.VratiEnergijuKuhinja());
            Assert.Equal(jede ? kupatilo - 3 : kupatilo, Energije.VratiEnergijuKupatilo());
            Assert.Equal(tanjir, GameObject.Find("HranaFruits3").transform.position);
        }

        [Fact]
        public void APotionIsDrunkEvenWhenSickAndTakenFromTheStock()
        {
            // The first sickness gives one health potion.
            Game game = Kuhinja(zdravlje: 2);
            // Health 2 counts as sick, and the first sickness puts one potion into slot 2.
            Assert.Equal(1, Potions[2]);
            game.Tap("StrelicaLevoDugme");
            Assert.True(Vidi("GrupaPotions"));
            // Potions with no stock are hidden, so slot 1 shows nothing.
            Assert.False(Vidi("HranaPotions1"));
            game.Drag("HranaPotions2", "pozicijaUsta");
            Assert.False(KontrolaEnergija.bolestanJe);
            Assert.Equal(0, Potions[2]);
            // Drinking clears bolestanJe, empties slot 2 and hides the now-empty potion.
            Assert.False(Vidi("HranaPotions2"));
        }

        [Fact]
        public void BuyingAPotionSpendsCoinsAndDropsItIntoTheBasket()
        {
            Game game = Kuhinja();
            game.Tap("PotionsDugme");
            game.Tap("Hrana1");
            // From 500 coins the first item costs 200 and lands in HolderKorpa; the stock count is
            // saved by the time x closes the shop.
            Assert.Equal(300, CoinsKontroler.brojKoina);
            Assert.Equal(1, GameObject.Find("HolderKorpa").transform.childCount);
            game.Tap("xDugme");
            Assert.Equal(1, Potions[1]);
            game.Tap("StrelicaLevoDugme");
            Assert.True(Vidi("HranaPotions1"));
        }

        [Fact]
        public void NotEnoughCoinsOpensTheDialogAndBuysNothing()
        {
            Game game = Kuhinja();
            game.Tap("PotionsDugme");
            game.Tap("Hrana3");
            Assert.True(Vidi("10NotEnoughCoinsDijalog"));
            // Hrana3 costs more than the 500 held, so nothing is charged or added to the basket.
            Assert.Equal(500, CoinsKontroler.brojKoina);
            Assert.Equal(0, GameObject.Find("HolderKorpa").transform.childCount);
            game.Tap("GoDugme");
            Assert.True(Vidi("6ShopZaCoinsEkran"));
            Assert.False(Vidi("10NotEnoughCoinsDijalog"));
        }

        [Fact]
        public void TheCoinShopGoesBackWhereItWasOpenedFrom()
        {
            Game game = Kuhinja();
            game.Tap("PotionsDugme");
            game.Tap("CoinsHolderDugme");
            game.Tap("xShopDugme");
            // The shop closes back to the fridge when opened from it, and to the kitchen when
            // opened from the HUD.
            Assert.True(Vidi("15FriziderEkran"));
            game.Tap("xDugme");
            game.Tap("CoinsHolderDugme");
            game.Tap("xShopDugme");
            Assert.True(Vidi("1SobaKuhinjaa"));
            PapirKamenMakazeSoba.shopIzPKM = true;
            game.Tap("CoinsHolderDugme");
            // With shopIzPKM set, Escape goes to the PKM room and clears the flag.
            game.Key("Escape");
            Assert.True(Vidi("11PKMSoba2d"));
            Assert.False(PapirKamenMakazeSoba.shopIzPKM);
        }

        [Fact]
        public void TheHudAndTheShopOpenTheMiniGamesAndTheShopShowsTheOfferWallWhenThereAreOffers()
        {
            Game game = Kuhinja();
            game.Tap("MiniGamesDugme");
            Assert.True(Vidi("4MiniGamesEkran"));
            game.Key("Escape");
            Assert.True(Vidi("1SobaKuhinjaa"));
            game.Tap("CoinsHolderDugme");
            Assert.False(Vidi("TryOtherGamesDugme"));
            // TryOtherGamesDugme only appears once Komunikacija receives ImaPonudaBee7 with "da".
            GameObject.Find("Komunikacija").SendMessage("ImaPonudaBee7", "da");
            Assert.True(Vidi("TryOtherGamesDugme"));
            game.Tap("MiniGamesShopDugme");
            // Opening the mini games from the shop sets miniGamesIzShopa.
            Assert.True(ShopZaCoinsEkran.miniGamesIzShopa);
            Assert.True(Vidi("4MiniGamesEkran"));
        }
    }
}
