/*
 * Builds scene 1, the main game, and holds what its builders share. Glavna makes the cameras, the
 * 3D model with its two pandas, and the room, menu and dialog objects from the name tables. It
 * then hands those same arrays to their controllers and calls each part builder with one
 * MainScene. The parts reach rooms, screens and dialogs through the index helpers and register
 * localised texts through Tekst. Only after every part has run does Glavna give the texts to
 * Spisak_Tekstova and call Wiring.Fill.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>What the parts of the main scene share: the cameras, the pet, and the rooms, menus and dialogs by index.</summary>
    public class MainScene
    {
        public Camera MainCamera, HudCamera;
        public GameObject Sve3D, Model, PandaVelika, PandaMala, Zajednicko, Zvuci;
        /// <summary>
        /// Pet animates PandaVelika and PetMali animates PandaMala; both are created in Glavna and
        /// passed on to the room scripts that drive either pet.
        /// </summary>
        public Animator Pet, PetMali;
        /// <summary>By ime_sobe: the 3D rooms and the HUD rooms that hold the room scripts.</summary>
        public GameObject[] Rooms3D, Rooms2D;
        /// <summary>By ekran (and the raw indices 3, 8, 12, 16).</summary>
        public GameObject[] Screens;
        /// <summary>By DijalogKoji.</summary>
        public GameObject[] Dialogs;
        /// <summary>
        /// Each helper casts its enum to an index into the array built from the matching name
        /// table, so a table's order has to follow the enum's order; an index past the table's end
        /// throws.
        /// </summary>
        public GameObject Room(ime_sobe r) => Rooms2D[(int)r];
        public GameObject Screen(ekran e) => Screens[(int)e];
        public GameObject Dialog(DijalogKoji d) => Dialogs[(int)d];

        /// <summary>The scene's localised texts (Spisak_Tekstova.tekstovi): a TextMesh and its position in Interfejs/&lt;jezik&gt;.xml.</summary>
        public readonly List<Spisak_Tekstova.Tekstovi> Texts = new List<Spisak_Tekstova.Tekstovi>();
        /// <summary>
        /// Creates the text through Kit.Text, adds a MeshRenderer and records it with its XML
        /// position and its own name as the description; Glavna copies Texts into Spisak_Tekstova
        /// only after every part has run, so a text made after that would not be listed.
        /// </summary>
        public GameObject Tekst(string name, GameObject parent, int xmlIndex)
        {
            GameObject t = Kit.Text(name, parent);
            t.AddComponent<MeshRenderer>();
            Texts.Add(new Spisak_Tekstova.Tekstovi { transform_teksta = t.transform, redni_broj_u_xml_u = xmlIndex, opis_teksta = name });
            return t;
        }
    }

    public static partial class Scenes
    {
        // HUD rooms, each holding its room's script, and the 3D rooms, in ime_sobe order.
        static readonly string[] rooms2D = { "0.DnevnaSoba2D", "1SobaKuhinjaa", "2SobaKupatilo2d", "3SobaSpavaca2d", "4DecorDnevnaSoba2d",
            "5DecorKuhinjaSoba2d", "6DecorKupatiloSoba2d", "7DecorSpavacaSoba2d", "8ChangeDressUpSoba2d", "9MuzickaSoba2d", "10KlavirSoba2d",
            "11PKMSoba2d", "12FotoAparatSoba2d" };
        /// <summary>
        /// Tutorial builds its rooms from the first four entries of rooms2D and rooms3D, so those
        /// must stay the living room, kitchen, bathroom and bedroom, in that order.
        /// </summary>
        static readonly string[] rooms3D = { "0DnevnaSoba", "1SobaKuhinja", "2SobaKupatilo", "3SobaSpavaca", "4DecorDnevnaSoba", "5DecorKuhinjaSoba",
            "6DecorKupatiloSoba", "7DecorSpavacaSoba", "8DressUpSoba", "9MuzickaSoba", "10KlavirSoba", "11PKMSoba", "12FotoAparatSoba" };
        // Full-screen menus by ekran, with the raw indices 3 (level info), 8 (language), 12 (level up) and 16 (growing up).
        static readonly string[] screens = { "0SubscribeEkran", "1SaveGame", "2LoadGameEkran", "3LevelInfoEkran", "4MiniGamesEkran", "5SettingsEkran",
            "6ShopZaCoinsEkran", "7HowToEkran", "8JezikEkran", "9LegalAndSupportEkran", "10PrivacyEkran", "11CreditsEkran", "12LevelUpNoviEkran",
            "13ShareEkran", "14LevelUpEkran", "15FriziderEkran", "16LevelUpRasteEkran", "17BuyFullGameEkran", "18SpecialOfferEkran" };
        // Dialogs by DijalogKoji.
        static readonly string[] dialogs = { "0MoraProcitajDijalog", "1SargarepaDijalog", "2ToTiredDialog", "3GreskaUSnimanjuDijalog",
            "4ProveriNetDijalog", "5UspesnoSnimljenoDijalog", "6RewardDijalog", "7TryTheseDijalog", "8Rate1Dijalog", "9Rate2Dijalog",
            "10NotEnoughCoinsDijalog", "11LockedUntilDijalog", "12WatchVideoDijalog", "13MikrofonDijalog", "14VolumeDijalog",
            "15IpakResavaProblemDijalog", "16NotifPermisijaDijalog", "17BolestanDijalog", "18PosleKupovineDijalog", "19ExitDijalog",
            "20InstallAppDijalog" };

        /// <summary>Scene 1, the main game: the house, the pet, the HUD, the menus and dialogs, and their controllers.</summary>
        static void Glavna()
        {
            var m = new MainScene();
            (m.MainCamera, m.HudCamera) = Kit.Cameras();

            m.Sve3D = Kit.Obj("Sve3D");
            m.Model = Kit.Obj("3DModel", m.Sve3D);
            m.PandaVelika = Kit.Obj("PandaVelika", m.Model);
            m.PandaMala = Kit.Obj("PandaMala", m.Model);
            m.Pet = m.PandaVelika.AddComponent<Animator>();
            m.PetMali = m.PandaMala.AddComponent<Animator>();
            // Rooms3D and Rooms2D are built from tables of the same length, 13 names each, so one
            // ime_sobe index picks both the 3D half and the HUD half of a room.
            m.Rooms3D = rooms3D.Select(n => Kit.Obj(n, m.Sve3D, false)).ToArray();

            GameObject hudRooms = Kit.Hud("KontrolaEkranaHUD");
            m.Rooms2D = rooms2D.Select(n => Kit.Obj(n, hudRooms, false)).ToArray();
            m.Zajednicko = Kit.Obj("ZajednickoZaSobe", hudRooms);
            GameObject full = Kit.Hud("FullScreenEkrani");
            m.Screens = screens.Select(n => Kit.Obj(n, full, false)).ToArray();
            GameObject dijalozi = Kit.Hud("Dijalozi");
            m.Dialogs = dialogs.Select(n => Kit.Obj(n, dijalozi, false)).ToArray();

            var e3d = Kit.Obj("Ekrani3D").AddComponent<KontrolaEkrana3D>();
            e3d.sobe3D = m.Rooms3D;
            e3d.sve3D = m.Sve3D;
            e3d.TriDModel = m.Model;
            e3d.dodaciDnevna = Kit.Obj("dodaciDnevna", m.Sve3D);
            // The controllers get the same arrays that MainScene indexes, so the controllers and
            // the part builders agree on which index is which room, screen or dialog.
            hudRooms.AddComponent<KontrolaEkranaHUD>().sobe2D = m.Rooms2D;
            full.AddComponent<KontrolaFullScreenEkrana>().ekraniFullScreen = m.Screens;
            dijalozi.AddComponent<KontrolaDijaloga>().dijaloziSvi = m.Dialogs;

            Kit.Script<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
            Kit.Script<KontrolaEnergija>("KontrolaEnergija");
            Kit.Script<LevelKontroler>("LevelKontroler");
            Kit.Script<CoinsKontroler>("CoinsKontroler");
            Kit.Script<PozicijePandePoSobama>("PozicijePandePoSobama");
            var anim = Kit.Obj("KontrolaAnimacija").AddComponent<KontrolaAnimacija>();
            anim.avatarAnimator = m.Pet;
            anim.avatarAnimatorMali = m.PetMali;
            anim.niz_animacija = Animacije();
            anim.kuhinjaSoba = m.Room(ime_sobe.Kuhinja);
            anim.spavacaSoba = m.Room(ime_sobe.Spavaca);
            m.Zvuci = Kit.Script<KontrolaZvuka>("Zvuci");
            // Fills the sound controller's Zvuci array by name with the 99 numbered Zvuk names.
            Wiring.Array(m.Zvuci.GetComponent<KontrolaZvuka>(), "Zvuci", Wiring.Numbered("Zvuk", 99));
            var spisak = Kit.Obj("Spisak_Tekstova").AddComponent<Spisak_Tekstova>();
            Kit.Script<xmlParser>("xmlParser");
            Kit.Script<AchCounter>("brojacAchivement");
            Kit.Script<EveryPlayKontrola>("EveryPlayKontrola");

            // The four main rooms get their scripts here, before the parts lay out the objects
            // inside them.
            Kit.Script<DnevnaSoba>(m.Room(ime_sobe.Dnevna));
            Kit.Script<KuhinjaSoba>(m.Room(ime_sobe.Kuhinja));
            Kit.Script<KupatiloSoba>(m.Room(ime_sobe.Kupatilo));
            Kit.Script<SpavacaSoba>(m.Room(ime_sobe.Spavaca));

            // Each part of the game lays out its own rooms, menus and dialogs.
            LivingRoom(m);
            Kitchen(m);
            Bathroom(m);
            Bedroom(m);
            Levels(m);
            MiniGames(m);
            // SideRooms adds its HUD buttons only when Wiring.Named finds none of that name, so it
            // runs after LivingRoom, which can lay them out first.
            SideRooms(m);
            Settings(m);
            Decoration(m);

            // This is done after all the parts, so that every text registered through Tekst is in
            // the array.
            spisak.tekstovi = m.Texts.ToArray();
            // Called last, once every object of the scene exists and every Wiring.Array call has
            // been made.
            Wiring.Fill();
        }
    }
}
