using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scene 10, makeup: the menu with its four kinds (eye shadow 0, blush 1, lipstick 2, powder 3), each kind's brush
        /// strip with its arrows, the pet's face that the brushes paint, the tip dialogs, the photo button and the share
        /// screen, and the loader back to the main scene.
        /// </summary>
        static void Makeup()
        {
            Kit.Cameras();
            GameObject ekran = Kit.Obj("SminkanjeEkran");
            var meni = ekran.AddComponent<KontrolaMenijaSminkanje>();
            Kit.Buttons(ekran, "PuderDugme", "SenkaDugme", "RumeniloDugme", "RuzDugme", "xDugme", "ScreenshotDugme");
            string[] vrste = { "Senka", "Rumenilo", "Ruz", "Puder" };
            Wiring.Array(meni, "vrsteSminke", System.Array.ConvertAll(vrste, v => v + "Vrsta"));
            Wiring.Array(meni, "aktivnoObelezi", System.Array.ConvertAll(vrste, v => v + "Obelezeno"));
            foreach (GameObject v in meni.vrsteSminke) v.transform.position = new Vector3(0f, -0.5f, 2.41f);
            Kit.Script<PomeranjeCetke>(meni.vrsteSminke[0]);
            Kit.Script<PomeranjeRumenilo>(meni.vrsteSminke[1]);
            Kit.Script<PomeranjeRuz>(meni.vrsteSminke[2]);
            Kit.Script<PomeranjePuder>(meni.vrsteSminke[3]);
            Kit.Script<PomeranjeSkidanje>(meni.vrsteSminke[3]);
            // Brush strips: 18 eye shadows (14 and above are tribal), 7 blushes, 10 lipsticks; the last slot is the wrap.
            Cetke(meni.vrsteSminke[0], "CetkaSenka", 18, c => c.senkaJe = true);
            Cetke(meni.vrsteSminke[1], "CetkaRumenilo", 7, c => c.rumeniloJe = true);
            Cetke(meni.vrsteSminke[2], "CetkaRuz", 10, c => c.ruzJe = true);
            Cetka("CetkaPuder", meni.vrsteSminke[3], new Color(0.95f, 0.85f, 0.8f));
            Cetka("CetkaSkidanje", meni.vrsteSminke[3], Color.white);

            // The face: the brushes' rays go forward (z) onto its box, which maps onto the face textures.
            GameObject zechica = Kit.Obj("Zechica");
            Animator zechicaAnimator = zechica.AddComponent<Animator>();
            foreach (GameObject v in meni.vrsteSminke)
                foreach (MonoBehaviour pomeranje in v.GetComponents<MonoBehaviour>())
                    pomeranje.GetType().GetField("zechicaAnimator")?.SetValue(pomeranje, zechicaAnimator);
            meni.pozicijaZecice = zechica.transform;
            var lice = Kit.Obj("Lice", zechica).AddComponent<BoxCollider>();
            lice.transform.position = new Vector3(0f, 0f, 3f);
            lice.size = new Vector3(0.6f, 0.6f, 0.1f);
            meni.painter = Kit.Script<TexturePainter>(Kit.Obj("TexturePainter"));
            meni.painter.lice = lice;
            meni.Loader = Kit.Script<LoaderGlavna>("Loader", null, false);
            Kit.Script<SrediTekstureSminkanje>("SrediTekstureSminkanje");

            GameObject hud = Kit.Hud("HUD");
            var sredina = Kit.Script<DugmiciSredina>("DugmiciSredina", hud).GetComponent<DugmiciSredina>();
            Wiring.Array(sredina, "dugmiciEnergija", Wiring.Numbered("DugmeEnergija", 4));
            GameObject dijalog2 = Kit.Script<MakeupDijalog2>("MakeupDijalog2", hud, false);
            Kit.Buttons(dijalog2, "xDugmeRate", "OKMakeupDugme", "IspredGlavneKamere");
            GameObject dijalog = Kit.Script<MakeupDijalog>("MakeupDijalog", hud);
            Kit.Buttons(dijalog, "xDugmeRate", "OKMakeupDugme", "IspredGlavneKamere");
            dijalog.GetComponent<MakeupDijalog>().DrugiDijalog = dijalog2;

            GameObject share = Kit.Script<ShareSlikeEkranSminkanje>("ShareSlikeEkranSminkanje", hud, false);
            var s = share.GetComponent<ShareSlikeEkranSminkanje>();
            Kit.Buttons(share, "xDugme", "DeleteDugme", "InstagramDugme", "TwitterDugme", "FaceDugme", "TumblrDugme", "DefaultDugme");
            s.StrelicaLevo = Kit.Button("StrelicaLevoDugme", share);
            s.StrelicaDesno = Kit.Button("StrelicaDesnoDugme", share);
            s.slika = Kit.Obj("Slika1", share);
            s.slika2 = Kit.Obj("Slika2", share);
            s.anim1Slika = s.slika.AddComponent<Animator>();
            s.anim2Slika = s.slika2.AddComponent<Animator>();
            s.sminkanjeEkran = ekran;
            Wiring.Array(s, "zvuci", "ZvukShare");
            var foto = Kit.Script<ScreenShotKontrolerSminkanje>(Kit.Obj("ScreenShotKontrolerSminkanje"));
            foto.slika = s.slika;
            foto.SlikanaSlika1 = s.matGlavni = new Material((Shader)null) { name = "SlikanaSlika1" };
            foto.sminkanjeEkran = ekran;
            foto.shareEkran = share;
            // The main scene's navigation is not in this scene: the share screen above takes its place.
            foto.kontrolaProtoka = Kit.Script<KontrolaProtokaKrozEkrane>("GlavnaScena", null, false).GetComponent<KontrolaProtokaKrozEkrane>();
            Wiring.Fill();
        }

        /// <summary>A strip of brushes named prefix0 … prefix(n-1), brush i in slot i, each with its own colour.</summary>
        static void Cetke(GameObject vrsta, string prefix, int n, System.Action<CetkaSenka> mod)
        {
            var podesi = Kit.Script<PodesiCetke>(vrsta);
            foreach (MonoBehaviour pomeranje in vrsta.GetComponents<MonoBehaviour>())
                pomeranje.GetType().GetField("podesiCetke")?.SetValue(pomeranje, podesi);
            podesi.cetke = new CetkaSenka[n];
            for (int i = 0; i < n; i++)
            {
                GameObject cetka = Cetka(prefix + i, vrsta, new Color(0.9f, 0.2f + 0.7f * i / n, 0.9f - 0.7f * i / n));
                podesi.cetke[i] = cetka.AddComponent<CetkaSenka>();
                podesi.cetke[i].stanjeCetke = i;
                mod(podesi.cetke[i]);
            }
            Strelica(vrsta, "Strelica" + prefix.Substring(5) + "Desno", 0.3f);
            Strelica(vrsta, "Strelica" + prefix.Substring(5) + "Levo", -0.3f);
        }

        static void Strelica(GameObject vrsta, string name, float x)
        {
            GameObject strelica = Kit.Button(name, vrsta);
            strelica.transform.localPosition = new Vector3(x, 0f, 0f);
            strelica.GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.05f);
        }

        /// <summary>A brush: small enough that a brush dragged over the face has no other brush in its ray, and its colour.</summary>
        static GameObject Cetka(string name, GameObject vrsta, Color boja)
        {
            GameObject cetka = Kit.Button(name, vrsta);
            cetka.GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.2f, 0.05f);
            cetka.AddComponent<MeshRenderer>().material.color = boja;
            return cetka;
        }
    }
}
