/*
 * Exercises the bathroom room and the two scenes opened from it, tooth brushing and makeup, by
 * playing the game through the test host. Each test seeds PlayerPrefs through InBathroom before
 * Game.Start, then taps and drags objects by name and waits in game seconds. Assertions read saved
 * prefs, static fields, the loaded scene index and single texels of the textures that Komunikacija
 * holds. InMakeup builds on InBathroom and only returns once scene 10 is loaded and the makeup
 * flag is set, so makeup tests start from that state.
 */
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BathroomTests
    {
        /// <summary>A later run that opens in the bathroom (the room the makeup and brushing scenes return to).</summary>
        static Game InBathroom(params (string key, int value)[] prefs)
        {
            // Every pref below is written after the game object exists but before Start, so the
            // first frame reads them all as saved state.
            Game game = TestGame.New();
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            PlayerPrefs.SetInt("ScenaSminkanjeAktivna", 1);
            // Caller pairs are written after the fixed keys, so a caller can override
            // ScenaSminkanjeAktivna; each value is stored as an int.
            foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
            // The first start's reset sets level 1: a saved level needs a run past the first.
            if (PlayerPrefs.HasKey("TrenutniLevel")) PlayerPrefs.SetString("PrviPut", "sad");
            return game.Start();
        }

        /// <summary>
        /// GameObject.Find returns only active objects, so this is true only when scene 1 is loaded
        /// and the bathroom room is shown, not merely present.
        /// </summary>
        static bool InBathroomAgain() => Application.loadedLevel == 1 && GameObject.Find("2SobaKupatilo2d") != null;

        /// <summary>
        /// Tests compare this one texel before and after a stroke, so a stroke only registers if it
        /// covers (512, 512).
        /// </summary>
        static Color Lice(Texture2D t) => t.GetPixel(512, 512);

        /// <summary>
        /// Rounding to 0–255 lets a material colour and a texture texel compare equal despite float
        /// error; for example (1, 0.2, 0) gives "255 51 0".
        /// </summary>
        static string Rgb(Color c) => $"{Mathf.Round(c.r * 255)} {Mathf.Round(c.g * 255)} {Mathf.Round(c.b * 255)}";

        /// <summary>
        /// If the named brush is not active, Find returns null and GetComponent throws, which fails
        /// the test at that point.
        /// </summary>
        static string Boja(string cetka) => Rgb(GameObject.Find(cetka).GetComponent<Renderer>().material.color);

        /// <summary>
        /// Looked up again on each access, so after a restart it returns the new instance rather
        /// than a destroyed one.
        /// </summary>
        static Komunikacija Kom => GameObject.Find("Komunikacija").GetComponent<Komunikacija>();

        [Fact]
        public void WashingWithSoapAndShowerMakesThePetCleanAndGivesPoints()
        {
            // A saved trenutnaVrednostCistoce of 0 is what makes prljavJe true right after start,
            // as the next line checks.
            Game game = InBathroom(("trenutnaVrednostCistoce", 0));
            Assert.True(KontrolaEnergija.prljavJe);
            // The default 10 is used when no points key is saved, so the +25 comparison holds
            // whether or not one exists.
            int poeni = PlayerPrefs.GetInt("TrenutniPoeni", 10), koini = CoinsKontroler.brojKoina;
            game.Drag("Sapunce", "drzacPeneMala");
            // The soap drag must leave children under drzacPeneMala; the shower drag below is
            // checked against that holder.
            Assert.NotEqual(0, GameObject.Find("drzacPeneMala").transform.childCount);
            game.Drag("Tush", "drzacPeneMala");
            Assert.False(KontrolaEnergija.prljavJe);
            // Points rise by 25 immediately, while the dialog and the +100 coins only appear after
            // the one-second wait.
            Assert.Equal(poeni + 25, PlayerPrefs.GetInt("TrenutniPoeni"));
            game.Wait(1);
            Assert.True(GameObject.Find("15IpakResavaProblemDijalog").activeInHierarchy);
            Assert.Equal(koini + 100, CoinsKontroler.brojKoina);
        }

        [Fact]
        public void ShoweringWithoutSoapOrWithFoamLeftDoesNotWash()
        {
            Game game = InBathroom(("trenutnaVrednostCistoce", 0));
            // The shower is absent before soap is applied. Tapping it afterwards, rather than
            // dragging it onto the holder, leaves the foam and the dirt in place.
            Assert.Null(game.Find("Tush"));
            game.Drag("Sapunce", "drzacPeneMala");
            game.Tap("Tush");
            Assert.True(KontrolaEnergija.prljavJe);
            Assert.NotEqual(0, GameObject.Find("drzacPeneMala").transform.childCount);
        }

        [Fact]
        public void ThePetUsesTheToiletOnEntryWhenItNeedsTo()
        {
            // At level 3 (60 points to go) the 40 points earned bring no level-up, which would save 0.
            InBathroom(("EnergijaKupatilo", 10), ("TrenutniLevel", 3), ("TrenutniPoeni", 0)).Wait(7f);
            // From 0 saved points, the toilet use on entry within about 7 seconds adds exactly 40.
            Assert.Equal(40, PlayerPrefs.GetInt("TrenutniPoeni"));
        }

        [Fact]
        public void APotionIsDrunkWhileThereIsOneElseTheFridgeOpens()
        {
            Game game = InBathroom();
            // With the default stock of one potion in slot 0, the first tap drinks it and both the
            // label and the saved array drop to 0; the second tap, with none left, opens the
            // fridge.
            game.Tap("SleepKupatiloPotionsDugme");
            Assert.Equal("0", GameObject.Find("SleepKupatiloPotionsText").GetComponent<TextMesh>().text);
            Assert.Equal(0, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[0]);
            game.Tap("SleepKupatiloPotionsDugme");
            Assert.NotNull(GameObject.Find("15FriziderEkran"));
        }

        [Fact]
        public void BrushingCleansTheTeethPaysAndReturnsToTheBathroom()
        {
            // From 20, one stroke brings the teeth value to 25 and pays 5 coins, giving 505 from a
            // 500 balance.
            Game game = InBathroom(("trenutnaVrednostCistoceZuba", 20));
            game.Tap("PranjeZubaDugme");
            game.Wait(1f);
            // The brushing scene is index 14 and needs the one-second wait to load.
            Assert.Equal(14, Application.loadedLevel);
            // Stains are counted by collider name before the stroke; one stroke must remove at
            // least one of them.
            int stains = Object.FindObjectsOfType<BoxCollider>().Count(c => c.name == "ZubiStroka");
            game.Drag("Cetkica", "UstaKolGoreSredina");
            game.Wait(3f);
            Assert.Equal(25, PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
            Assert.Equal(505, PlayerPrefs.GetInt("brojKoina"));
            Assert.Null(GameObject.Find("Prljavo"));
            Assert.True(Object.FindObjectsOfType<BoxCollider>().Count(c => c.name == "ZubiStroka") < stains);
            // x leaves scene 14 and, after a second, the bathroom from InBathroomAgain is shown
            // again.
            game.Tap("xDugme");
            game.Wait(1f);
            Assert.True(InBathroomAgain());
        }

        [Theory]
        [InlineData(25)]
        [InlineData(5)]
        public void CleanTeethPayNothingAndDirtyOnesNeedMoreThanOneStroke(int teeth)
        {
            Game game = InBathroom(("trenutnaVrednostCistoceZuba", teeth));
            game.Tap("PranjeZubaDugme");
            game.Wait(1f);
            game.Drag("Cetkica", "UstaKolGoreSredina");
            game.Wait(3f);
            // The default 500 is only returned when no coin key was saved, so either case means no
            // coins were paid.
            Assert.Equal(500, PlayerPrefs.GetInt("brojKoina", 500));
            // At 5, one stroke is not enough and Prljavo stays; at 25 it is already gone.
            Assert.Equal(teeth == 5, GameObject.Find("Prljavo") != null);
        }

        static Game InMakeup()
        {
            Game game = InBathroom();
            game.Tap("SminkanjeDugme");
            game.Wait(1f);
            // Makeup is scene 10; tests rely on sminkanjeAktivno being true before any brush is
            // used.
            Assert.Equal(10, Application.loadedLevel);
            Assert.True(PocetakSminkanjePranje.sminkanjeAktivno);
            return game;
        }

        [Fact]
        public void PaintingColoursTheFaceSavesItAndTheNextStartLoadsIt()
        {
            Game game = InMakeup();
            Color before = Lice(Kom.novaTekstura);
            // A shadow brush changes only novaTekstura, leaving novaTeksturaGlitter untouched at
            // the sampled texel.
            game.Tap("SenkaDugme");
            game.Drag("CetkaSenka1", "Lice");
            Color painted = Lice(Kom.novaTekstura);
            Assert.NotEqual(before, painted);
            Assert.Equal(before, Lice(Kom.novaTeksturaGlitter));
            game.Tap("xDugme");
            game.Wait(1f);
            Assert.True(InBathroomAgain());
            string data = Application.persistentDataPath;
            // Closing the makeup scene writes the glitter texture under Slike in
            // persistentDataPath.
            Assert.True(File.Exists(data + "/Slike/tempPhotoGlitter.png"));
            // A new game on the same data folder must load the painted texel back from disk at
            // start.
            TestGame.New(data).Start();
            Assert.Equal(painted, Lice(Kom.novaTekstura));
        }

        [Fact]
        public void PowderGoesIntoTheGlitterTextureAndTheRemoverWhitensTheFace()
        {
            Game game = InMakeup();
            Color before = Lice(Kom.novaTekstura);
            game.Drag("CetkaPuder", "Lice");
            // Powder is the reverse case: it changes the glitter texture and leaves novaTekstura
            // as it was.
            Assert.NotEqual(before, Lice(Kom.novaTeksturaGlitter));
            Assert.Equal(before, Lice(Kom.novaTekstura));
            game.Drag("CetkaSkidanje", "Lice");
            // The remover raises the red channel at the sampled texel above its starting value.
            Assert.True(Lice(Kom.novaTekstura).r > before.r);
        }

        [Fact]
        public void ATribalBrushStampsItsColourWhereAPlainOneBlendsIt()
        {
            Game game = InMakeup();
            game.Tap("SenkaDugme");
            game.Drag("CetkaSenka1", "Lice");
            // CetkaSenka1 blends, so the texel differs from its material colour; CetkaSenka15 then
            // overwrites it with exactly its own colour.
            Assert.NotEqual(Boja("CetkaSenka1"), Rgb(Lice(Kom.novaTekstura)));
            game.Drag("CetkaSenka15", "Lice");
            Assert.Equal(Boja("CetkaSenka15"), Rgb(Lice(Kom.novaTekstura)));
        }

        [Fact]
        public void TheMakeupPhotoOpensItsShareScreenXGoesBackAndBrowsingFreesReplacedTextures()
        {
            Game game = InMakeup();
            game.Tap("ScreenshotDugme");
            game.Wait(1f);
            // The screenshot is saved as Photo01.png, and the share view uses a 720/1280 = 0.5625
            // aspect ratio.
            Assert.True(File.Exists(Application.persistentDataPath + "/MyTalkingLadyDog/Photo01.png"));
            Assert.Equal(720f / 1280f, ScreenShotKontrolerSminkanje.odnosShareSlika);
            Assert.Null(GameObject.Find("SminkanjeEkran"));
            game.Tap("xDugme");
            Assert.NotNull(GameObject.Find("SminkanjeEkran"));
            Assert.Equal(10, Application.loadedLevel);
            // Browsing a second photo frees each texture it replaces.
            game.Tap("ScreenshotDugme");
            game.Wait(1f);
            var share = Object.FindObjectOfType<ShareSlikeEkranSminkanje>();
            // Both textures are kept before browsing; Unity's == treats a destroyed texture as
            // null, so after left then right both compare null while matGlavni gets a new one.
            Texture skrivena = share.matGlavni2.mainTexture, prikazana = share.matGlavni.mainTexture;
            game.Tap("StrelicaLevoDugme");
            game.Tap("StrelicaDesnoDugme");
            Assert.True(skrivena == null && prikazana == null);
            Assert.NotNull(share.matGlavni.mainTexture);
        }

        [Fact]
        public void TheArrowsScrollTheBrushesAndWrapAround()
        {
            Game game = InMakeup();
            game.Tap("SenkaDugme");
            // One right tap shifts each brush's stanjeCetke up by one and wraps 17 to 0: brush 16
            // goes from 16 to 17 and brush 17 from 17 to 0. Two left taps then leave a net shift
            // of one left, so brush 17 is 16 and brush 0 wraps to 17.
            game.Tap("StrelicaSenkaDesno");
            var cetke = GameObject.Find("SenkaVrsta").GetComponent<PodesiCetke>().cetke;
            Assert.Equal(0, cetke[17].stanjeCetke);
            Assert.Equal(17, cetke[16].stanjeCetke);
            game.Tap("StrelicaSenkaLevo");
            game.Tap("StrelicaSenkaLevo");
            Assert.Equal(16, cetke[17].stanjeCetke);
            Assert.Equal(17, cetke[0].stanjeCetke);
        }
    }
}
