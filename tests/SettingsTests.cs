/*
 * Checks the settings screen and the screens reached from it: language choice and its persistence,
 * help, legal and purchase calls through the bridge, loading a saved game from files, the
 * cloud-reply dialogs, and text scales read from language files under a decimal-comma culture.
 * Tok, Vidi and Tekst look up scene objects by name each time they are called, and screens are
 * opened by calling KontrolaProtokaKrozEkrane methods directly instead of tapping room buttons.
 */
using System.Globalization;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// The component is found again on every call, so it stays valid after a restart.
        /// </summary>
        static KontrolaProtokaKrozEkrane Tok() => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
        /// <summary>
        /// GameObject.Find returns only active objects, so Vidi is false for a screen that is
        /// hidden as well as for one that does not exist.
        /// </summary>
        static bool Vidi(string ime) => GameObject.Find(ime) != null;
        static string Tekst(string ime) => GameObject.Find(ime).GetComponent<TextMesh>().text;

        [Fact]
        public void SettingsButtonsOpenTheirScreensAndBack()
        {
            Game game = TestGame.Main();
            // Each tuple holds a settings button, the screen it must open and the close button
            // that must lead back to settings.
            var screens = new (string dugme, string ekran, string nazad)[] { ("LanguageDugme", "8JezikEkran", "xDugme"),
                ("HowToPlayDugme", "7HowToEkran", "xDugmeHowToPlay"), ("LegalAndSupportDugme", "9LegalAndSupportEkran", "xDugmeLegalAndSupport"),
                ("LoadGameDugme", "2LoadGameEkran", "xDugmeLoadGame"), ("SubscribeDugme", "0SubscribeEkran", "xDugmeSubscribe") };
            foreach (var s in screens)
            {
                Tok().UpaliSettings();
                game.Wait(0.5f);
                Assert.Equal("Settings", Tekst("SettingsNaslov"));
                game.Tap(s.dugme);
                // The second argument names the screen in the failure message.
                Assert.True(Vidi(s.ekran), s.ekran);
                // Settings must be hidden while the sub-screen is shown.
                Assert.False(Vidi("5SettingsEkran"));
                game.Tap(s.nazad);
                Assert.True(Vidi("5SettingsEkran"), s.nazad);
            }
            Tok().UpaliSettings();
            game.Wait(0.5f);
            // The settings close button returns to the living room, "0.DnevnaSoba2D".
            game.Tap("xDugmeSettings");
            Assert.False(Vidi("5SettingsEkran"));
            Assert.True(Vidi("0.DnevnaSoba2D"));
            Tok().UpaliOdabirJezika();
            // The language screen is opened straight from the room here, yet Escape still goes
            // back to settings rather than to the room.
            game.Key("Escape");
            Assert.True(Vidi("5SettingsEkran"));
            game.Tap("SubscribeDugme");
            // Escape steps back one screen at a time: Subscribe to settings, then settings to the
            // room.
            game.Key("Escape");
            Assert.True(Vidi("5SettingsEkran"));
            game.Key("Escape");
            Assert.True(Vidi("0.DnevnaSoba2D"));
        }

        [Fact]
        public void LanguagePickChangesTheTextsAndIsKeptForTheNextStart()
        {
            // Both starts use this folder, so the language saved in the first is read by the
            // second.
            string data = TestGame.NewDataFolder();
            Game game = TestGame.Main(data);
            Tok().UpaliOdabirJezika();
            game.Wait(0.5f);
            // Picking JezikDugme1 switches the texts to French at once, including the inactive
            // subscribe text that Wiring.Named reaches.
            game.Tap("JezikDugme1");
            Assert.Equal("Choisissez une langue", Tekst("JezikNaslov"));
            Assert.Equal("Abonnement 9", Wiring.Named("SubscribeTekst0").GetComponent<TextMesh>().text);
            game.Quit();

            // The restart on the same folder must show the settings title and language button in
            // French.
            game = TestGame.New(data).Start();
            Tok().UpaliSettings();
            game.Wait(0.5f);
            Assert.Equal("Paramètres", Tekst("SettingsNaslov"));
            Assert.Equal("Langue", Tekst("LanguageDugmeTekst"));
        }

        [Fact]
        public void HelpLegalAndCreditsGoThroughTheBridgeAndBack()
        {
            Game game = TestGame.Main();
            Tok().UpaliLeagalandSupport();
            game.Wait(0.5f);
            // Contact and FAQ both go through the bridge, carrying the language name and locale as
            // arguments.
            game.Tap("ContactDugme");
            game.Tap("FAQDugme");
            Assert.Contains("RazneFunkcije(MailUS, Engleski)", game.ActivityCalls);
            Assert.Contains("OtvoriFAQ(en_US)", game.ActivityCalls);
            game.Tap("CreditsDugme");
            // Closing the credits returns to the legal and support screen.
            game.Tap("xDugmeCredits");
            Assert.True(Vidi("9LegalAndSupportEkran"));

            Tok().UpaliHowToPlay();
            game.Wait(0.5f);
            // The tutorial button loads level 12, and the 2 s wait lets the load finish.
            game.Tap("TutorijalDugme");
            game.Wait(2f);
            Assert.Equal(12, Application.loadedLevel);
        }

        [Fact]
        public void LoadGameRestoresTheSavedProgress()
        {
            string data = TestGame.NewDataFolder();
            // Each save line holds a type, a key and a value. The test expects the values of
            // playerInfo2.dat to be restored, not the 1 coin in playerInfo1.dat.
            File.WriteAllLines(data + "/playerInfo1.dat", new[] { "int brojKoina 1" });
            File.WriteAllLines(data + "/playerInfo2.dat", new[] { "int brojKoina 1234", "int TrenutniLevel 3", "int EnergijaKuhinja 99", "string OstavljenDaSpava ne" });
            Game game = TestGame.Main(data);
            Tok().UpaliLoadGameEkran();
            game.Wait(0.5f);
            game.Tap("LoadDugme");
            game.Tap("NoDugme");
            Assert.False(Vidi("AreYouSureToLoad"));
            // No leaves the starting 500 coins untouched.
            Assert.Equal(500, CoinsKontroler.brojKoina);
            game.Tap("LoadDugme");
            game.Tap("YesDugme");
            // After Yes the game reloads level 1 with the level, coins and kitchen value taken
            // from the file.
            game.Wait(2f);
            Assert.Equal(1, Application.loadedLevel);
            Assert.Equal(3, PlayerPrefs.GetInt("TrenutniLevel"));
            Assert.Equal(1234, CoinsKontroler.brojKoina);
            Assert.Equal(99, PlayerPrefs.GetInt("EnergijaKuhinja"));
        }

        [Fact]
        public void TheFullGamePurchaseStaysUnpaid()
        {
            Game game = TestGame.Main();
            Tok().UpaliBuyFullGame();
            game.Wait(0.5f);
            game.Tap("BuyFullGameDugme");
            Tok().UpaliSpecialOffer();
            game.Wait(0.5f);
            game.Tap("BuySpecialDugme");
            game.Wait(3f);
            // Each of the two buy buttons sends one "KupiFullGame(inapp1)" call, giving exactly 2.
            Assert.Equal(2, game.ActivityCalls.FindAll(c => c == "KupiFullGame(inapp1)").Count);
            // No purchase result arrives, so the game stays unbought after 3 s and the
            // after-purchase dialog does not appear.
            Assert.False(Komunikacija.kupljeno);
            Assert.Equal(0, PlayerPrefs.GetInt("KupioIgru", 0));
            Assert.False(Vidi("18PosleKupovineDijalog"));
        }
    
        [Fact]
        public void TheOtherDialogsOpenAndClose()
        {
            Game game = TestGame.Main();
            // Each pair links a reply name sent to Komunikacija with the dialog that the reply
            // must open.
            var oblak = new (string odgovor, string dijalog)[] { ("UspesnoSnimljenoNaClaud", "5UspesnoSnimljenoDijalog"),
                ("GreskaUSnimanju", "3GreskaUSnimanjuDijalog"), ("NijeDostupanClaud", "4ProveriNetDijalog") };
            foreach (var o in oblak)
            {
                // The reply is delivered with SendMessage and an empty string argument, and OK
                // must close the dialog it opened.
                GameObject.Find("Komunikacija").SendMessage(o.odgovor, "");
                game.Wait(0.5f);
                Assert.True(Vidi(o.dijalog), o.dijalog);
                game.Tap("OKDugme");
                Assert.False(Vidi(o.dijalog));
            }

            Tok().UpaliInstallAppDijalog();
            game.Wait(0.5f);
            Assert.True(Vidi("GameToUnlock0"));
            game.Tap("OkDugme");
            // OK on the install dialog asks the bridge to open game 10 and closes the dialog.
            Assert.Contains("OtvoriIgricu(10)", game.ActivityCalls);
            Assert.False(Vidi("20InstallAppDijalog"));

            Tok().UpaliTryThese();
            game.Wait(0.5f);
            GameObject.Find("7TryTheseDijalog").SendMessage("PodesiIkonice", "inini");
            Assert.True(Vidi("IkonicaInstalirana0") && !Vidi("IkonicaDownload0") && Vidi("IkonicaDownload1") && Vidi("IkonicaDownload5"));
            game.Tap("xDugmeTryThese");
            Assert.False(Vidi("7TryTheseDijalog"));
        }

        [Fact]
        public void ALanguageNotYetSavedReadsAsEnglishAndTheActivitysLanguageIsKept()
        {
            Game game = TestGame.Main();
            Spisak_Tekstova spisak = GameObject.Find("Spisak_Tekstova").GetComponent<Spisak_Tekstova>();
            // No "jezik" key is saved yet, so text 120 must read in English.
            Assert.False(PlayerPrefs.HasKey("jezik"));
            Assert.Equal("Settings", spisak.VratiMiTekst2(120));

            // PromeniJezikECL saves the given language name under "jezik".
            spisak.PromeniJezikECL("Francuski");
            Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
            Tok().UpaliOdabirJezika();
            game.Wait(0.5f);
            // The picker shows JezikDugme1 in white after the language is set this way.
            Assert.Equal(Color.white, GameObject.Find("JezikDugme1").GetComponent<SpriteRenderer>().color);
            Assert.Equal("Paramètres", spisak.VratiMiTekst2(120));
        }

        [Fact]
        public void TextScalesWrittenWithAPeriodReadTheSameOnADeviceWithADecimalComma()
        {
            // A language whose files give every text the scale "1.5", written with a period as language files are.
            string[] delovi = { "Interfejs", "MiniIgrice", "Subscription", "ImenaItema", "Notifikacije" };
            // Builds the path BaseDirectory/Resources/Lokalizacija/<part>/<language>.xml.
            string Fajl(string deo, string jezik) => Path.Combine(System.AppContext.BaseDirectory, "Resources", "Lokalizacija", deo, jezik + ".xml");
            // Copies each English file to a "Probni" file, replacing every scale of "1" with
            // "1.5".
            foreach (string deo in delovi) File.WriteAllText(Fajl(deo, "Probni"), File.ReadAllText(Fajl(deo, "Engleski")).Replace("scale=\"1\"", "scale=\"1.5\""));
            CultureInfo kultura = CultureInfo.CurrentCulture;
            // fr-FR writes decimals with a comma, so culture-sensitive parsing of "1.5" would not
            // yield 1.5.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            // The finally block restores the culture and deletes the copied files even when an
            // assertion fails, so other tests see neither.
            try
            {
                Game game = TestGame.New();
                PlayerPrefs.SetString("jezik", "Probni");
                PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
                // The language and the intro key are saved before scene 0 is loaded directly, so
                // its texts are read from the "Probni" files.
                Engine.LoadNow(0);
                game.Wait(0.01f);
                Assert.Equal(1.5f, Wiring.Named("Tekst0").transform.localScale.x);
                game.Wait(3f);
                Tok().UpaliSettings();
                game.Wait(0.5f);
                game.Tap("SubscribeDugme");
                // Compared to 3 decimal places.
                Assert.Equal(1.2f, Wiring.Named("SubscribeTekst1").transform.localScale.x, 3);
                Tok().UpaliMiniGames();
                game.Wait(0.5f);
                game.Tap("Igra1");
                // The check also covers mini-game scenes: Igra1 loads "4.IksOks", and Igra6 later
                // loads level 3.
                Assert.Equal("4.IksOks", Application.loadedLevelName);
                Assert.Equal(1.5f, GameObject.Find("Natpis0").transform.localScale.x);
                game.Key("Escape");
                game.Wait(1f);
                game.Tap("Igra6");
                game.Wait(1f);
                Assert.Equal(3, Application.loadedLevel);
                Assert.Equal(1.5f, Wiring.Named("Natpis0").transform.localScale.x);
            }
            finally
            {
                CultureInfo.CurrentCulture = kultura;
                foreach (string deo in delovi) File.Delete(Fajl(deo, "Probni"));
            }
        }
    }
}
