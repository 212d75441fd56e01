using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>How many pieces of each kind of furniture and clothing the scene holds (as many as the patterns).</summary>
        const int brojKomada = 20;

        /// <summary>
        /// Main scene: the decoration rooms (4-7) and the dress-up room (8), the furniture and clothes that
        /// PozicijePandePoSobama switches by the saved choices, and the decor and dress-up badges.
        /// </summary>
        static void Decoration(MainScene m)
        {
            var dnevna = Kit.Script<DecorDnevnaSoba>(m.Room(ime_sobe.Dekoracija));
            var kuhinja = Kit.Script<DecorKuhinjaSoba>(m.Room(ime_sobe.DekoracijaKuhinja));
            var kupatilo = Kit.Script<DecorKupatiloSoba>(m.Room(ime_sobe.DekoracijaKupatilo));
            var spavaca = Kit.Script<DecorSpavacaSoba>(m.Room(ime_sobe.DekoracijaSpavacaSoba));
            GameObject dressUp = m.Room(ime_sobe.DresUp);
            var velika = Kit.Script<DressUpSoba>(Kit.Obj("8ChangeDressUpSoba2dVelika", dressUp));
            var mala = Kit.Script<DressUpSoba>(Kit.Obj("8ChangeDressUpSoba2dMala", dressUp, false));
            foreach (GameObject soba in new[] { dnevna.gameObject, kuhinja.gameObject, kupatilo.gameObject, spavaca.gameObject, dressUp }) Kit.Button("xDugme", soba);

            var pozicije = Object.FindObjectOfType<PozicijePandePoSobama>() ?? Wiring.Named("PozicijePandePoSobama").GetComponent<PozicijePandePoSobama>();
            pozicije.dnevna = dnevna;
            pozicije.kuhinja = kuhinja;
            pozicije.kupatilo = kupatilo;
            pozicije.spavaca = spavaca;
            pozicije.dressSoba = velika;
            var energija = Wiring.Named("KontrolaEnergija").GetComponent<KontrolaEnergija>();
            energija.dressSobaVelika = velika;
            energija.dressSobaMala = mala;

            // Furniture in the rooms: one object per piece, the saved choice shows one of them.
            Pieces(pozicije, m.Rooms3D[0], "dodaciZaZidove", "IgrackeKonzole", "MuzickeKonzole");
            Pieces(pozicije, m.Rooms3D[1], "Frizideri", "Prozori", "KuhinjskiElementi");
            Pieces(pozicije, m.Rooms3D[2], "ObliciTepiha", "Lavaboi", "OgledalaKupatilo", "Solje");
            Wiring.Array(pozicije, "tepisiFinalKupatilo", Wiring.Numbered("tepisiFinalKupatilo", 3));
            Pieces(pozicije, m.Rooms3D[3], "Kreveti", "Lampe", "ProzoriSpavaca");
            // Clothes on the big and the small pet.
            Pieces(pozicije, m.PandaVelika, "naocareSve", "outfitiSvi");
            Pieces(pozicije, m.PandaMala, "naocareSveMali", "outfitiSviMali");
            pozicije.kapeListaVeliki = Wiring.Numbered("kapa", brojKomada).Select(n => Kit.Obj(n, m.PandaVelika)).ToList();
            pozicije.kapeListaMali = Wiring.Numbered("kapaMala", brojKomada).Select(n => Kit.Obj(n, m.PandaMala)).ToList();

            // The badges on the HUD.
            pozicije.notifDecor = Kit.Obj("notifDecor", m.Zajednicko);
            pozicije.brojkaNotifDecor = Kit.Text("brojkaNotifDecor", pozicije.notifDecor).GetComponent<TextMesh>();
            pozicije.notifDress = Kit.Obj("notifDress", m.Zajednicko);
            pozicije.brojkaNotifDress = Kit.Text("brojkaNotifDress", pozicije.notifDress).GetComponent<TextMesh>();
        }

        static void Pieces(MonoBehaviour script, GameObject parent, params string[] fields)
        {
            foreach (string field in fields)
            {
                foreach (string name in Wiring.Numbered(field, brojKomada)) Kit.Obj(name, parent);
                Wiring.Array(script, field, Wiring.Numbered(field, brojKomada));
            }
        }
    }
}
