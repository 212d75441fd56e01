using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: rock-paper-scissors, music, piano, photos and sharing, selfie, video recording.</summary>
        static void SideRooms(MainScene m)
        {
            // The HUD buttons of the house that open these rooms, where the living room has not laid them out.
            foreach (string n in new[] { "ScreenshotDugme", "SlikajSeDugme", "RecordVideosDugme" })
                if (Wiring.Named(n) == null) Kit.Button(n, m.Zajednicko);
            foreach (string n in new[] { "KlavirDugme", "SlusanjeMuzDugme", "PKMDugme" })
                if (Wiring.Named(n) == null) Kit.Button(n, m.Room(ime_sobe.Dnevna));

            // Rock-paper-scissors: the player's and the pet's picks in 1 = paper, 2 = rock, 3 = scissors order.
            GameObject pkm = m.Room(ime_sobe.PKMsoba);
            var igra = Kit.Script<PapirKamenMakazeSoba>(pkm);
            string[] znaci = { "Papir", "Kamen", "Makaze" };
            foreach (string niz in new[] { "Igrac", "Kuche", "Slonce" })
            {
                foreach (string z in znaci) Kit.Obj(niz + z, pkm, false);
                Wiring.Array(igra, niz + "Ikonice", znaci.Select(z => niz + z).ToArray());
            }
            igra.PKMDugmici = Kit.Obj("PKMDugmici", pkm);
            Kit.Buttons(igra.PKMDugmici, "PapirDugme", "KamenDugme", "MakazeDugme");
            Kit.Buttons(pkm, "ClosePKMDugme", "CoinsHolderDugme");
            igra.pkmTutorijal = Kit.Button("TutorialPKMDugme", pkm);
            m.Tekst("PKMTutorijalTekst", igra.pkmTutorijal, 101);
            igra.novcic = Novcic(pkm);

            // The music room: five songs, their titles in the playlist, the pet dancing in the living room.
            GameObject muz = m.Room(ime_sobe.MuzickaSoba);
            var slusanje = Kit.Script<SlushanjeMuzikeSoba>(muz);
            slusanje.PandaModel = m.Model.transform;
            slusanje.avatarAnim = m.Pet;
            slusanje.avatarAnimMali = m.PetMali;
            Kit.Buttons(muz, "BackDugme", "PlaylistDugme", "PreviousDugme", "NextDugme", "MuteDugme", "CoinsHolderDugme", "ScreenshotDugme");
            slusanje.playDugme = Kit.Button("PlayDugme", muz);
            slusanje.stopDugme = Kit.Button("StopDugme", muz);
            slusanje.soundOfIco = Kit.Obj("SoundOffIkonica", muz, false);
            slusanje.trenutnaPesmaText = Kit.Text("TrenutnaPesma", muz).GetComponent<TextMesh>();
            GameObject playlista = Kit.Obj("Playlista", muz);
            slusanje.playlistAnim = playlista.AddComponent<Animator>();
            var pesme = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                GameObject dugme = Kit.Button("PesmaDugme" + i, playlista);
                pesme[i] = m.Tekst("ImePesme" + i, dugme, 96 + i);
                Kit.Obj("IkonicaPlay" + i, dugme, false);
                Kit.Obj("Pesma" + i, muz).AddComponent<AudioSource>().clip = AudioClip.Create("Pesma" + i, 60 * 1000, 1, 1000, false);
            }
            slusanje.imenaPesama = pesme;
            Wiring.Array(slusanje, "ikonicePlay", Wiring.Numbered("IkonicaPlay", 5));
            Wiring.Array(slusanje, "pesmeAudio", Wiring.Numbered("Pesma", 5));
            slusanje.novcic = Novcic(muz);
            // The room's lights: one of two comes on each time the room opens.
            var svetla = Kit.Script<Muzika>(m.Rooms3D[(int)ime_sobe.MuzickaSoba]);
            svetla.dete1 = Kit.Obj("MuzikaSvetlo1", svetla.gameObject, false);
            svetla.dete2 = Kit.Obj("MuzikaSvetlo2", svetla.gameObject, false);
            // The living room's music button shows the icon of the console chosen in the decor shop.
            var konzola = Kit.Script<podesiMuzicku>(Wiring.Named("SlusanjeMuzDugme"));
            Wiring.Array(konzola, "ikoniceMiniGamesDugme", Wiring.Numbered("MuzickaKonzolaIkonica", 3));

            // The piano: keys Nota1..Nota8, each with its note and its pressed and released art.
            GameObject klavir = m.Room(ime_sobe.KlavirSoba);
            var sviranje = Kit.Script<SviranjeSoba>(klavir);
            sviranje.AvatarAnim = m.Pet;
            sviranje.AvatarAnimMali = m.PetMali;
            sviranje.parLevo = Kit.Obj("ParticleLevo", klavir).AddComponent<ParticleSystem>();
            sviranje.parDesno = Kit.Obj("ParticleDesno", klavir).AddComponent<ParticleSystem>();
            sviranje.HolderPiano = Kit.Obj("HolderPiano", klavir).transform;
            for (int i = 1; i <= 8; i++)
            {
                GameObject nota = Kit.Button("Nota" + i, sviranje.HolderPiano.gameObject);
                nota.AddComponent<AudioSource>().clip = AudioClip.Create("Nota" + i, 1000, 1, 1000, false);
                Kit.Obj("NotaAktivna" + i, nota, false);
                Kit.Obj("NotaNeaktivna" + i, nota);
            }
            Wiring.Array(sviranje, "Note", Wiring.Numbered("Nota", 9).Skip(1).ToArray());
            Wiring.Array(sviranje, "NoteAktivne", Wiring.Numbered("NotaAktivna", 9).Skip(1).ToArray());
            Wiring.Array(sviranje, "NoteNeaktivne", Wiring.Numbered("NotaNeaktivna", 9).Skip(1).ToArray());
            Kit.Buttons(klavir, "CloseSviranjeDuggme", "CoinsHolderDugme", "ScreenshotDugme");
            var klavir3D = Kit.Script<SviranjeKlaviraSoba>(m.Rooms3D[(int)ime_sobe.KlavirSoba]);
            klavir3D.PandaModel = m.Model.transform;
            klavir3D.novcic = Novcic(klavir);

            // Photos: the capture goes onto the share screen's first picture; the HUD camera is off while capturing.
            GameObject share = m.Screen(ekran.Share);
            var galerija = Kit.Script<ShareSlikeEkran>(share);
            var slikanje = Kit.Script<ScreenShotKontroler>("ScreenShotKontroler").GetComponent<ScreenShotKontroler>();
            slikanje.Kamera = m.HudCamera.gameObject;
            slikanje.SlikanaSlika1 = galerija.matGlavni = new Material((Shader)null) { name = "SlikanaSlika1" };
            foreach (string n in new[] { "slika", "slika2" })
            {
                GameObject s = Kit.Obj(n, share);
                s.AddComponent<Animator>();
                s.AddComponent<MenjanjeSlika>();
            }
            galerija.anim1Slika = Wiring.Named("slika").GetComponent<Animator>();
            galerija.anim2Slika = Wiring.Named("slika2").GetComponent<Animator>();
            galerija.StrelicaLevo = Kit.Button("StrelicaLevoDugme", share);
            galerija.StrelicaDesno = Kit.Button("StrelicaDesnoDugme", share);
            Kit.Button("xDugme", share);
            // The bottom row: the social buttons show when their app is installed; share and delete always.
            var red = Kit.Script<SrediDugmice>("DugmiciDole", share);
            string[] dole = { "DefaultDugme", "InstagramDugme", "TwitterDugme", "FaceDugme", "TumblrDugme", "DeleteDugme" };
            Kit.Buttons(red, dole);
            Wiring.Array(red.GetComponent<SrediDugmice>(), "DugmiciDole", dole);

            // The selfie room: the camera's picture behind the pet; the pet's collider answers to the model's name.
            GameObject foto = m.Room(ime_sobe.FotoAparatSoba);
            var selfi = Kit.Script<SlikanjeSaKameru>(foto);
            selfi.Tutorijal = Kit.Button("Tutorijal", foto);
            selfi.TutorijalDeo1 = m.Tekst("TutorijalDeo1", selfi.Tutorijal, 102);
            selfi.switchCameraDugme = Kit.Button("SwitchCameraDugme", foto);
            selfi.PauseDugme = Kit.Button("PauseDugme", foto);
            selfi.UnpauseDugme = Kit.Button("UnpauseDugme", foto);
            Kit.Buttons(foto, "DonePhotoDugme", "BackDugme", "HelpDugme", "ResetDugme");
            GameObject foto3D = m.Rooms3D[(int)ime_sobe.FotoAparatSoba];
            selfi.SlikaPrava = Kit.Obj("SlikaPrava", foto3D);
            var model = Kit.Script<KontrolaModelaSlikanje>(foto3D);
            model.Avatar = model.AvatarDete = m.Model.transform;
            model.avatarAnimator = m.Pet;
            model.avatarAnimatorMali = m.PetMali;
            model.modelCollider = Kit.Obj("3DModel", m.Model, false);
            model.modelCollider.AddComponent<BoxCollider>();

            // Video recording: the record button in the rooms' shared HUD, its icon showing whether it records.
            var snimanje = GameObject.Find("EveryPlayKontrola").GetComponent<EveryPlayKontrola>();
            snimanje.recordDugme = Wiring.Named("RecordVideosDugme");
            snimanje.recordDugme.AddComponent<ProveraUredjaja>();
            snimanje.recordDugme.AddComponent<RecordCamkordDugme>();
            snimanje.recordIco = Kit.Obj("RecordIkonica", snimanje.recordDugme).AddComponent<Animator>();
        }

        /// <summary>A room's coin popup: its picture is moved off screen after each payout.</summary>
        static GameObject Novcic(GameObject room)
        {
            GameObject novcic = Kit.Obj("novcic", room, false);
            Kit.Obj("novcicSlika", novcic);
            return novcic;
        }
    }
}
