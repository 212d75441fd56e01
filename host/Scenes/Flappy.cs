using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scene 3, the flappy mini game (Kontrola): the bird, the ground and ten poles 3.5 apart, each with an obstacle above
        /// and below its gap (Impact) and the gap's point trigger (CollTrigger) with its candy; the HUD with the pause button,
        /// the tap-to-start hint, the pause menu and end screen (Back there goes home), and the revive offer on the HUD camera.
        /// Any tap that is not the pause button starts or flaps: "tap Pozadina".
        /// </summary>
        static void Flappy()
        {
            Kit.Cameras();
            Kontrola k = Kit.Script<Kontrola>("Kontrola").GetComponent<Kontrola>();
            k.Pozadina = Kit.Obj("Pozadina").AddComponent<Animator>();
            k.Pozadina2 = Kit.Obj("Pozadina2").AddComponent<Animator>();

            // The bird waits (kinematic) for the first tap; its sprite tilts with its speed.
            GameObject ptica = Kit.Obj("Ptica");
            ptica.transform.position = new Vector3(0, 1.5f, 0);
            ptica.AddComponent<Rigidbody>().isKinematic = true;
            k.MajmunCol = Okidac(ptica, Vector3.zero, new Vector3(0.6f, 0.6f, 1));
            Kit.Script<KriviSe>("MajmunSlika", ptica);

            Okidac(Kit.Obj("Zemlja"), new Vector3(0, -5, 0), new Vector3(100000, 2, 1)).gameObject.AddComponent<Impact>();
            GameObject bandere = Kit.Obj("Bandere");
            for (int i = 0; i < 10; i++)
            {
                GameObject b = Kit.Obj("Bandera" + i, bandere);
                b.transform.localPosition = new Vector3(5 + 3.5f * i, 0, 0);
                Okidac(Kit.Obj("Gore" + i, b), new Vector3(0, 7, 0), new Vector3(0.8f, 10, 1)).gameObject.AddComponent<Impact>();
                Okidac(Kit.Obj("Dole" + i, b), new Vector3(0, -7, 0), new Vector3(0.8f, 10, 1)).gameObject.AddComponent<Impact>();
                GameObject prolaz = Kit.Obj("Prolaz" + i, b);
                Okidac(prolaz, Vector3.zero, new Vector3(0.2f, 4, 1));
                prolaz.AddComponent<CollTrigger>().Dete = Kit.Obj("Bombona" + i, b);
            }
            Wiring.Array(k, "Bandere", Wiring.Numbered("Bandera", 10));
            Wiring.Array(k, "Bombone", Wiring.Numbered("Bombona", 10));

            GameObject hud = Kit.Obj("HUD");
            Kit.Button("PauzaDugme", hud);
            Kit.Text("Broj", hud, "0");
            Kit.Text("Broj2", hud, "0");
            GameObject objasnjenje = Kit.Obj("Objashnjenje");
            GameObject pauza = Kit.Obj("PauzaMeni", null, false);
            GameObject kraj = Kit.Obj("KrajEkran", null, false);
            Kit.Text("ScoreText", kraj);
            Kit.Text("HighScoreText", kraj);
            Kit.Text("coinsWon", kraj);
            Povratak(pauza, pauza);
            Povratak(kraj, kraj);
            GameObject revive = Kit.Script<ReviveEkranFlappy>("revievEkran", Kit.Hud("Revive"), false);
            Kit.Buttons(revive, "YesDugme", "NoDugme");

            Natpisi(Kit.Script<XMLMini>("XMLMini"), ("Natpis0", objasnjenje), ("Natpis1", kraj), ("Natpis2", kraj), ("Natpis3", kraj),
                ("Natpis4", pauza), ("Natpis5", revive), ("Natpis6", revive), ("Natpis7", revive), ("Natpis8", kraj), ("Natpis9", hud));
            Wiring.Fill();
        }

        /// <summary>A box trigger on the object, placed and sized in its own space.</summary>
        static Collider Okidac(GameObject go, Vector3 mesto, Vector3 velicina)
        {
            go.transform.localPosition = mesto;
            BoxCollider c = go.AddComponent<BoxCollider>();
            c.size = velicina;
            c.isTrigger = true;
            return c;
        }
    }
}
