using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scene 6, the snake mini game: its menu (GamePlay, GlavnaSve on "GLAVNI": Stats and Themes switch the panels, Back
        /// goes home), the labels, the control schemes, the sounds and a board cell. The game's own rules are not in the scripts.
        /// </summary>
        static void Snake()
        {
            Kit.Cameras();
            GameObject glavni = Kit.Script<GlavnaSve>("GLAVNI", null, false);
            string[] paneli = { "StatsEkran", "MeniEkran", "ThemesEkran" };
            foreach (string p in paneli) Kit.Obj(p, glavni, false);
            Wiring.Array(glavni.GetComponent<GlavnaSve>(), "Ekrani", paneli);
            Kit.Buttons(glavni, "Stats", "Themes");
            Natpisi(Kit.Script<xmlSnake>("xmlSnake"), Enumerable.Range(0, 10).Select(i => ("Natpis" + i, glavni)).ToArray());
            Povratak(Kit.Obj("Meni"), glavni);

            // 0 Kontroler, 1 Strele, 2 Joystick: the one saved in "tipKontrola" is switched on.
            GameObject kontrole = Kit.Script<Upravljanjekontrola>("Upravljanjekontrola");
            string[] tipovi = { "Kontroler", "Strele", "Joystick" };
            foreach (string t in tipovi) Kit.Obj(t, kontrole, false);
            Wiring.Array(kontrole.GetComponent<Upravljanjekontrola>(), "tipoviKontrola", tipovi);
            Kit.Script<ZvuciSveZmija>("ZvuciSveZmija");

            // A board cell shows one of its 39 piece sprites at a time.
            GameObject parce = Kit.Script<ParceTableExpert>("Parce", Kit.Obj("Tabla"));
            string[] delovi = Wiring.Numbered("Deo", 39);
            foreach (string d in delovi) Kit.Obj(d, parce, false).AddComponent<SpriteRenderer>();
            Wiring.Array(parce.GetComponent<ParceTableExpert>(), "Deca", delovi);
            Wiring.Fill();
        }

        /// <summary>Scene 4, tic-tac-toe: its localised labels (IksOksXML) and Back home. The game's own rules are not in the scripts.</summary>
        static void IksOks()
        {
            Kit.Cameras();
            GameObject hud = Kit.Obj("IksOks");
            Natpisi(Kit.Script<IksOksXML>("IksOksXML"), Enumerable.Range(0, 9).Select(i => ("Natpis" + i, hud)).ToArray());
            Povratak(Kit.Obj("Meni"), hud);
            Wiring.Fill();
        }

        /// <summary>A mini game's labels, set by its XML script (text, scale, font and material).</summary>
        static void Natpisi(GameObject xml, params (string ime, GameObject roditelj)[] natpisi)
        {
            foreach (var (ime, roditelj) in natpisi) Kit.Text(ime, roditelj);
            Wiring.Array(xml.GetComponent<MonoBehaviour>(), "Tekstovi", natpisi.Select(n => n.ime).ToArray());
        }

        /// <summary>A mini game's menu (GamePlay): it switches its manager on, and Back there starts LoaderGlavna, the way home.</summary>
        static void Povratak(GameObject meni, GameObject manager)
        {
            GamePlay g = meni.AddComponent<GamePlay>();
            g.Manager = manager;
            g.loader = Wiring.Named("LoaderGlavna") ?? Kit.Script<LoaderGlavna>("LoaderGlavna", null, false);
        }
    }
}
