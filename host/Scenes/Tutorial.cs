/*
 * Builds scene 12, the tutorial, as a smaller copy of the main scene's layout. It makes the model
 * with only the small panda, the first four 3D and HUD rooms with their controllers, and the four
 * room buttons with their energy bars, hands and hints. It then puts the tutorial versions of the
 * room, flow, energy and animation scripts on them. One LoaderGlavna object is shared by the name
 * screen, the level-up screen and the energy controller, and Wiring.Fill runs last.
 */
using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scene 12, the tutorial: the main scene's four rooms with the tutorial's scripts (pet, feed, pee, sleep),
        /// the room buttons that unlock step by step with their hands and hints, skip, the name screen, the
        /// tutorial's level-up and the loader to the main scene.
        /// </summary>
        static void Tutorial()
        {
            var (main, hud) = Kit.Cameras();
            GameObject sve3D = Kit.Obj("Sve3D");
            GameObject model = Kit.Obj("3DModel", sve3D);
            GameObject panda = Kit.Obj("PandaMala", model);
            Animator pet = panda.AddComponent<Animator>();
            Kit.Buttons(panda, "StomakKol", "GlavaKol");
            Kit.Obj("senka", Kit.Obj("senka1", model));
            // Take(4) keeps the living room, kitchen, bathroom and bedroom, the same indices 0 to
            // 3 that the main scene uses for them.
            GameObject[] sobe3D = rooms3D.Take(4).Select(n => Kit.Obj(n, sve3D, false)).ToArray();

            GameObject hudRooms = Kit.Hud("KontrolaEkranaHUD");
            GameObject[] sobe2D = rooms2D.Take(4).Select(n => Kit.Obj(n, hudRooms, false)).ToArray();
            GameObject zajednicko = Kit.Obj("ZajednickoZaSobe", hudRooms);

            var e3d = Kit.Obj("Ekrani3D").AddComponent<KontrolaEkrana3D>();
            e3d.sobe3D = sobe3D;
            e3d.sve3D = sve3D;
            e3d.TriDModel = model;
            e3d.dodaciDnevna = Kit.Obj("dodaciDnevna", sve3D);
            hudRooms.AddComponent<KontrolaEkranaHUD>().sobe2D = sobe2D;

            // The room buttons with their energy bars; all but the living room's wait for their step.
            string[] dugmici = { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" };
            // Each button gets its energy text, its red overlay with an animator, a particle
            // holder and two progress sprites; the index decides which button starts visible.
            DugmeSoba[] sobe = dugmici.Select((n, i) =>
            {
                GameObject d = Kit.Button(n, zajednicko);
                var ds = d.AddComponent<DugmeSoba>();
                ds.energijaText = Kit.Text("energijaText", d).GetComponent<TextMesh>();
                ds.crvenoSve = Kit.Script<CrvenoZaDugme>("crvenoSve", d, false);
                ds.crvenoSve.AddComponent<Animator>();
                ds.particle = Kit.Obj("particle", d);
                ds.progressGame = Kit.Obj("progressGame", d).transform;
                ds.bojaProgress1 = Kit.Obj("bojaProgress1", d).AddComponent<SpriteRenderer>();
                ds.bojaProgress2 = Kit.Obj("bojaProgress2", d).AddComponent<SpriteRenderer>();
                // Only the living room's button, at index 0, starts active; the other three are
                // left off until their step.
                d.SetActive(i == 0);
                return ds;
            }).ToArray();
            // Six hands, Ruka0 to Ruka5, and seven hints, Poruka0 to Poruka6, all under the shared
            // HUD.
            GameObject[] ruke = Enumerable.Range(0, 6).Select(i => Kit.Obj("Ruka" + i, zajednicko, false)).ToArray();
            GameObject[] poruke = Enumerable.Range(0, 7).Select(i => Kit.Obj("Poruka" + i, zajednicko, false)).ToArray();
            GameObject skip = Kit.Button("SkipDugme", zajednicko);
            var sredina = zajednicko.AddComponent<DugmiciSredinaTut>();
            sredina.dugmiciEnergija = sobe.Select(d => d.transform).ToArray();
            // Only hands 1, 3 and 4 go to the middle buttons; the full array of hands goes to the
            // energy controller below.
            sredina.rukeDugmici = new[] { ruke[1].transform, ruke[3].transform, ruke[4].transform };

            Kit.Script<DnevnaSobaTut>(sobe2D[0]);
            Kit.Script<KuhinjaSobaTut>(sobe2D[1]).avatarAnimMali = pet;
            // The kitchen gets the fruit button and the mouth position, and the bedroom gets the
            // lamp's collider button.
            Kit.Button("HranaFruits", sobe2D[1]);
            Kit.Obj("pozicijaUsta", sobe2D[1]);
            Kit.Script<KupatiloSobaTut>(sobe2D[2]);
            Kit.Script<SpavacaSobaTut>(sobe2D[3]);
            Kit.Button("LampaCol", sobe2D[3]);

            // After the tutorial: name the pet, the tutorial's level up (its first reward), and the loader to the main scene.
            GameObject ekrani = Kit.Hud("FullScreenEkrani");
            // This one loader object is handed to the name screen, the level-up screen and the
            // energy controller, so all three lead to the same loader.
            GameObject loader = Kit.Script<LoaderGlavna>("LoaderGlavna", ekrani, false);
            GameObject name = Kit.Script<NameYourPat>("NameYourPetEkran", ekrani, false);
            Kit.Buttons(name, "xDugme", "OkDugme", "EditDugme");
            Kit.Text("imeSlonaTXT", name);
            GameObject levelUp = Kit.Script<LevelUpEkranTut>("LevelUpEkranTut", ekrani, false);
            Kit.Script<PodesiNewItem>(levelUp);
            Wiring.Array(levelUp.GetComponent<PodesiNewItem>(), "ikonice", Wiring.Numbered("NewItem", 3));
            // The name screen knows the level-up screen as its reward dialog.
            name.GetComponent<NameYourPat>().RewardDijalog = levelUp;
            name.GetComponent<NameYourPat>().loader = loader;
            levelUp.GetComponent<LevelUpEkranTut>().lodaer = loader;

            var protok = Kit.Obj("KontrolaProtokaKrozEkrane").AddComponent<KontrolaProtokaKrozEkraneTut>();
            protok.nameEkran = name;
            var energija = Kit.Obj("KontrolaEnergija").AddComponent<KontrolaEnergijaTut>();
            energija.dugmiciSobe = sobe.Select(d => d.gameObject).ToArray();
            energija.rukeSobe = ruke;
            energija.porukeSobe = poruke;
            energija.skipDugme = skip;
            energija.loader = loader;
            (energija.dnevnaDugme, energija.kuhinjaDugme, energija.kupatiloDugme, energija.spavacaDugme) = (sobe[0], sobe[1], sobe[2], sobe[3]);
            var anim = Kit.Obj("KontrolaAnimacija").AddComponent<KontrolaAnimacijaTut>();
            anim.avatarAnimator = pet;
            // Ninety animation entries, anim0 to anim89, each numbered by its index and given a
            // length of 2f.
            anim.niz_animacija = Enumerable.Range(0, 90).Select(i => new KontrolaAnimacijaTut.Animacija { ime_animacije = "anim" + i, brojka_animacije = i, duzina_animacije = 2f }).ToArray();
            name.GetComponent<NameYourPat>().kontrolaAnimacije = anim.gameObject;
            // The sound controller is created and given its 99 numbered Zvuk names in one chain,
            // as in the main scene.
            Wiring.Array(Kit.Script<KontrolaZvuka>("Zvuci").GetComponent<KontrolaZvuka>(), "Zvuci", Wiring.Numbered("Zvuk", 99));
            Kit.Script<PozicijePandePoSobamaTut>("PozicijePandePoSobama");
            // Runs last, after every Wiring.Array call of the scene.
            Wiring.Fill();
        }
    }
}
