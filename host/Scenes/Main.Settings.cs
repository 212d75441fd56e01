/*
 * Builds the settings side of the main scene. It lays out the settings menu with its language,
 * help, legal, credits, subscribe and load-game screens, the full-game purchase screen and several
 * dialogs, each filled from the screens and dialogs that MainScene hands out. Labels come from
 * m.Tekst with a text number, and sub-parts are hung under their screens by name. The subscribe
 * screen is fetched early because the language screen keeps its transform before the subscribe
 * script itself is added.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: settings, language, help and info screens, load game, purchase screens.</summary>
        static void Settings(MainScene m)
        {
            GameObject settings = m.Screen(ekran.Settings);
            Kit.Script<SettingsEkran>(settings);
            m.Tekst("SettingsNaslov", settings, 120);
            Kit.Button("xDugmeSettings", settings);
            // Each pair names a button and its text number: ("LanguageDugme", 111) makes
            // LanguageDugme on the settings screen and a LanguageDugmeTekst label under it showing
            // text 111.
            var dugmici = new (string ime, int tekst)[] { ("LanguageDugme", 111), ("HowToPlayDugme", 112), ("LegalAndSupportDugme", 113),
                ("LoadGameDugme", 115), ("SubscribeDugme", 119) };
            foreach (var d in dugmici) m.Tekst(d.ime + "Tekst", Kit.Button(d.ime, settings), d.tekst);

            // The flags of the languages that src/Resources ships, in JezikEkran's ImenaLok order.
            GameObject subscribe = m.Screen(ekran.Subscribe);
            // The language screen is taken straight by its index 8 in m.Screens rather than
            // through an ekran value.
            GameObject jezik = m.Screens[8];
            var jezikEkran = Kit.Script<JezikEkran>(jezik);
            jezikEkran.zastaveDrzava = new[] { "JezikDugme0", "JezikDugme1" }.Select(n => Kit.Button(n, jezik)).ToArray();
            // Each flag button gets a SpriteRenderer of its own.
            foreach (GameObject z in jezikEkran.zastaveDrzava) z.AddComponent<SpriteRenderer>();
            // Two tints for the flags: white at full alpha and the same white at alpha 0.4.
            jezikEkran.Neprovidna = Color.white;
            jezikEkran.Providna = new Color(1, 1, 1, 0.4f);
            // Only the subscribe screen's transform is handed over here; its xmlParserSubscribe
            // script is attached further down.
            jezikEkran.SubscribeLokalizacija = subscribe.transform;
            Kit.Button("xDugme", jezik);
            m.Tekst("JezikNaslov", jezik, 121);

            GameObject howTo = m.Screen(ekran.HowToPlay);
            // The tutorial loader starts inactive and is kept by HowToEkran.
            Kit.Script<HowToEkran>(howTo).LoaderTutorial = Kit.Script<LoaderTut>("LoaderTutorial", howTo, false);
            Kit.Button("xDugmeHowToPlay", howTo);
            m.Tekst("HowToNaslov", howTo, 122);
            m.Tekst("HowToTekst", howTo, 124);
            m.Tekst("TutorijalTekst", Kit.Button("TutorijalDugme", howTo), 123);

            GameObject legal = m.Screen(ekran.LegalAndSupport);
            Kit.Script<LegalAndSuppport>(legal);
            Kit.Button("xDugmeLegalAndSupport", legal);
            m.Tekst("LegalNaslov", legal, 125);
            var legalDugmici = new (string ime, int tekst)[] { ("ContactDugme", 126), ("FAQDugme", 127), ("PrivacyDugme", 128), ("CreditsDugme", 129) };
            foreach (var d in legalDugmici) m.Tekst(d.ime + "Tekst", Kit.Button(d.ime, legal), d.tekst);

            GameObject credits = m.Screen(ekran.Credits);
            Kit.Script<CreditsEkran>(credits);
            // Eight buttons in all: the close button, creditedartist, and ccAttributionLink1
            // through ccAttributionLink6.
            Kit.Buttons(credits, new[] { "xDugmeCredits", "creditedartist" }.Concat(Enumerable.Range(1, 6).Select(i => "ccAttributionLink" + i)).ToArray());
            m.Tekst("CreditsNaslov", credits, 130);

            var sub = Kit.Script<xmlParserSubscribe>(subscribe);
            // Tekstovi is filled from the numbered SubscribeTekst objects, and the next line gives
            // each of those TextMesh objects a MeshRenderer.
            Wiring.Array(sub, "Tekstovi", Wiring.Numbered("SubscribeTekst", 11));
            foreach (TextMesh t in sub.Tekstovi) t.gameObject.AddComponent<MeshRenderer>();
            // The name and email fields are InputFields built by Polje, each with a placeholder.
            sub.nameTXT = Polje("nameTXT", subscribe);
            sub.emailTXT = Polje("emailTXT", subscribe);
            Kit.Button("xDugmeSubscribe", subscribe);

            // Komunikacija reports the number of saves to the object "SaveGame"; Yes in AreYouSureToLoad loads the newest.
            GameObject load = Kit.Script<LoadGameEkran>("SaveGame", m.Screen(ekran.LoadEkran));
            Kit.Button("xDugmeLoadGame", load);
            m.Tekst("LoadNaslov", load, 131);
            m.Tekst("LoadTekst", Kit.Button("LoadDugme", load), 132);
            // The confirmation sits inside the load screen and starts hidden.
            GameObject sure = Kit.Script<AreYouSureToLoad>("AreYouSureToLoad", load, false);
            Kit.Buttons(sure, "xDugme", "YesDugme", "NoDugme");
            m.Tekst("AreYouSureTekst", sure, 133);
            // Transform.Find only sees direct children, so YesDugme and NoDugme must already exist
            // under sure from the line above; otherwise Find returns null and .gameObject throws.
            m.Tekst("YesTekst", sure.transform.Find("YesDugme").gameObject, 134);
            m.Tekst("NoTekst", sure.transform.Find("NoDugme").gameObject, 135);

            // The full-game screen and its showcase; its buy button blinks.
            GameObject buy = m.Screen(ekran.BuyFullGame);
            var buyEkran = Kit.Script<BuyFullGameEkran>(buy);
            // BuyEkranAnimacije plays the avatar showcase of this screen (BuyFullGameEkran's own copy is not started).
            var izlog = Kit.Script<BuyEkranAnimacije>(buy);
            // OutFit, Naocare and Kape each get an array of three numbered objects of the same
            // name.
            foreach (string niz in new[] { "OutFit", "Naocare", "Kape" }) Wiring.Array(izlog, niz, Wiring.Numbered(niz, 3));
            Kit.Button("xDugmeBuyFullGame", buy);
            buyEkran.BuyDugme = Kit.Button("BuyFullGameDugme", buy);
            m.Tekst("BuyFullGameNaslov", buy, 137);
            m.Tekst("BuyFullGameTekst", buyEkran.BuyDugme, 138);

            // The dialogs of this part, by DijalogKoji.
            GameObject install = m.Dialog(DijalogKoji.InstallAppDijalog);
            // The install dialog's gamesToUnlock array holds six numbered GameToUnlock objects.
            Wiring.Array(Kit.Script<InstallAppToUnlockDijalog>(install), "gamesToUnlock", Wiring.Numbered("GameToUnlock", 6));
            Kit.Buttons(install, "xDugme", "OkDugme");
            m.Tekst("InstallAppTekst", install, 140);

            GameObject locked = m.Dialog(DijalogKoji.LockedUntilLevel);
            var lockedDijalog = Kit.Script<LockedUntilDijalog>(locked);
            lockedDijalog.brojLevela = Kit.Text("brojLevela", locked).GetComponent<TextMesh>();
            lockedDijalog.cena = Kit.Text("cena", locked).GetComponent<TextMesh>();
            Kit.Buttons(locked, "xDugme", "BuyNowDugme");
            m.Tekst("LockedUntilTekst", locked, 141);

            // Three notices share one shape through Obavestenje, differing only in script and text
            // number (142, 143, 144).
            Obavestenje<CheckInternetConncetion>(m, DijalogKoji.ProveriNetIliClaud, 142);
            Obavestenje<ErrorSavingGame>(m, DijalogKoji.GreskaUSnimanjuNaClaud, 143);
            Obavestenje<SuccsefulSave>(m, DijalogKoji.UspesnoSnimljenoNaClaud, 144);

            // "Try these": the other games, each with its download icon and its installed icon.
            GameObject tryThese = m.Dialog(DijalogKoji.TryThese);
            Kit.Script<TryTheseDijalog>(tryThese);
            var instalirane = Kit.Script<KontrolaInstaliranih>(tryThese);
            // The download icons and the installed icons come as two parallel sets of six.
            Wiring.Array(instalirane, "DecaIkonice", Wiring.Numbered("IkonicaDownload", 6));
            Wiring.Array(instalirane, "DecaIkoniceInstalirane", Wiring.Numbered("IkonicaInstalirana", 6));
            Kit.Button("xDugmeTryThese", tryThese);
            m.Tekst("TryTheseTekst", tryThese, 145);
        }

        static InputField Polje(string name, GameObject parent)
        {
            // The field's placeholder is a Text child named after the field, such as
            // nameTXTPlaceholder.
            var polje = Kit.Obj(name, parent).AddComponent<InputField>();
            polje.placeholder = Kit.Obj(name + "Placeholder", polje.gameObject).AddComponent<Text>();
            return polje;
        }

        /// <summary>A notice dialog: its text and the x and OK buttons that close it.</summary>
        static void Obavestenje<T>(MainScene m, DijalogKoji d, int tekst) where T : Component
        {
            GameObject dijalog = m.Dialog(d);
            Kit.Script<T>(dijalog);
            Kit.Buttons(dijalog, "xDugme", "OKDugme");
            // The label is named after the dialog object, so its name follows whatever name
            // m.Dialog gave that object.
            m.Tekst(dijalog.name + "Tekst", dijalog, tekst);
        }
    }
}
