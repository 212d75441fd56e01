using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        // The food groups the kitchen's arrows page through, in the order KuhinjaSoba names them, and
        // the foods on a group's plates (the achievements name up to HranaVeggies7).
        static readonly string[] grupeHrane = { "Drinks", "Fast", "Fruits", "Meals", "Sweet", "Veggies", "Potions" };
        const int tanjira = 8;

        /// <summary>Main scene: the kitchen, the fridge potion shop and the coin shop.</summary>
        static void Kitchen(MainScene m)
        {
            // The shared HUD's buttons and the mouth anchor the kitchen needs, where the living room has not laid them out.
            foreach (string n in new[] { "KuhinjaSobaDugme", "DnevnaSobaDugme", "CoinsHolderDugme" })
                if (Wiring.Named(n) == null) Kit.Button(n, m.Zajednicko);
            Transform usta = (Wiring.Named("pozicijaUsta") ?? Kit.Obj("pozicijaUsta", m.Zajednicko)).transform;

            // The kitchen: plates of food and potions dragged to the mouth, the arrows, the fridge button.
            GameObject room = m.Room(ime_sobe.Kuhinja);
            var k = room.GetComponent<KuhinjaSoba>();
            Kit.Buttons(room, "StrelicaLevoDugme", "StrelicaDesnoDugme");
            k.friziderDugme = Kit.Button("PotionsDugme", room);
            k.AktivnoDugmeZaSobu = Kit.Obj("AktivnoDugmeKuhinja", room, false);
            k.baloncicKupatilo = Kit.Obj("baloncicKupatilo", room, false);
            k.efekatHrana = Kit.Obj("efekatHrana", room, false);
            GameObject kuhinja3D = m.Rooms3D[(int)ime_sobe.Kuhinja];
            k.efekatPotionSleep = Kit.Obj("efekatPotionSleepKuhinja", kuhinja3D, false);
            k.efekatPotionHungry = Kit.Obj("efekatPotionHungry", kuhinja3D, false);
            k.efekatPotionHealth = Kit.Obj("efekatPotionHealthKuhinja", kuhinja3D, false);
            k.pozicijaUsta = usta;
            k.Panda3DModel = m.Model.transform;
            k.velicinaMale = m.PandaMala.transform;
            k.avatarAnim = m.Pet;
            k.avatarAnimMali = m.PetMali;
            GameObject tanjiri = Kit.Obj("Tanjiri", room);
            k.tanjiriAnim = Enumerable.Range(0, tanjira).Select(i => Kit.Obj("Tanjir" + i, tanjiri).AddComponent<Animator>()).ToArray();

            var hrana = Kit.Obj("KontrolaHrane", room).AddComponent<KontrolaHraneNova>();
            k.kontrolaHrane = hrana;
            hrana.grupeHrane = grupeHrane.Select(g =>
            {
                GameObject grupa = Kit.Obj("Grupa" + g, hrana.gameObject);
                for (int i = 0; i < (g == "Potions" ? 4 : tanjira); i++)
                    Kit.Button("Hrana" + g + i, grupa).transform.localPosition = new Vector3(i - 3.5f, -4f, 0f);
                return grupa;
            }).ToArray();
            hrana.hranaPotions = Enumerable.Range(0, 4).Select(i => Wiring.Named("HranaPotions" + i)).ToArray();
            hrana.brojPotionaText = Enumerable.Range(0, 4).Select(i => Kit.Text("BrojPotiona" + i, hrana.grupeHrane[6]).GetComponent<TextMesh>()).ToArray();

            // The fridge potion shop: HranaN buys potion N, which drops into the basket.
            GameObject fr = m.Screen(ekran.Frizider);
            var f = Kit.Script<Frizider7Potions>(fr);
            Kit.Buttons(fr, "Hrana0", "Hrana1", "Hrana2", "Hrana3", "xDugme", "CoinsHolderDugme");
            m.Tekst("FriziderNaslov", fr, 33);
            for (int i = 0; i < 4; i++) m.Tekst("ImePotiona" + i, fr, 34 + i);
            f.holderZaKupljenuHranu = Kit.Script<HolderKorpa>("HolderKorpa", fr).transform;
            f.hraneZaPozicije = Enumerable.Range(0, 4).Select(i => Kit.Obj("PozicijaHrane" + i, fr).transform).ToArray();
            for (int i = 0; i < 4; i++) f.hraneZaPozicije[i].position = new Vector3(98.5f + i, 1f, 0f);
            // The falling potions are prefabs: kept out of the scene's active objects, cloned on purchase.
            GameObject prefabi = Kit.Hud("PrefabiPotiona", null, false);
            f.hraneKojePadaju = Enumerable.Range(0, 4).Select(i => Kit.Script<PadajPotion>("Hrana" + i, prefabi)).ToArray();
            f.notCoinsDijalog = m.Dialog(DijalogKoji.NotEnoughCoins);

            GameObject nec = m.Dialog(DijalogKoji.NotEnoughCoins);
            Kit.Script<NotEnoughCoinsDijalog>(nec);
            Kit.Buttons(nec, "xDugmeNotEnough", "GoDugme");
            m.Tekst("NotEnoughNaslov", nec, 30);
            m.Tekst("NotEnoughPoruka", nec, 31);
            m.Tekst("GoTekst", nec.transform.Find("GoDugme").gameObject, 32);

            // The coin shop.
            GameObject shop = m.Screen(ekran.CoinsShop);
            var s = Kit.Script<ShopZaCoinsEkran>(shop);
            Kit.Buttons(shop, "xShopDugme", "MiniGamesShopDugme");
            s.inviteDugme = Kit.Button("InviteDugme", shop);
            s.tryOtherGamesDugme = Kit.Obj("TryOtherGamesDugme", shop);
            m.Tekst("ShopNaslov", shop, 38);
            m.Tekst("MiniGamesTekst", shop.transform.Find("MiniGamesShopDugme").gameObject, 39);
            m.Tekst("InviteTekst", s.inviteDugme, 40);
            m.Tekst("TryOtherGamesTekst", s.tryOtherGamesDugme, 41);
        }
    }
}
