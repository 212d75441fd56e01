using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The unlocked-item pictures of the level-up screens, in LevelKontroler.Ikonica order; LevelUpEkran opens a room by these names.
        static readonly string[] ikonice = { "0_skin", "1_outfit", "2_oci", "3_naocare", "4_kape", "5_dnevna_bck", "6_tepih", "7_pod",
            "8_igracka_konzola", "9_muz_konzola", "10_kuhinja_set", "11_frizider", "12_kuhElement", "13_kupatilo_set", "14_ogledalo",
            "15_lavabo", "16_solja", "17_spavaca_set", "18_lampa", "19_krevet", "20_prozor", "21_prozor_kuhinja" };

        static GameObject[] Ikonice(GameObject parent) => ikonice.Select(n => Kit.Button(n, parent)).ToArray();

        /// <summary>Main scene: levels, the level-up and level-info screens, the special offer.</summary>
        static void Levels(MainScene m)
        {
            // The level button and the offer button shared by the four rooms.
            GameObject levelDugme = Kit.Button("LevelDugme", m.Zajednicko);
            Kit.Text("LevelNumberGlavaScenaTXT", levelDugme);
            GameObject discount = Kit.Button("DiscountDugme", m.Zajednicko);
            Kit.Text("vreme", discount);

            var lk = GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>();
            lk.slika = Kit.Obj("LevelBar", levelDugme).AddComponent<Image>();
            lk.levelAnim = levelDugme.GetComponent<Animator>();
            lk.kuhinjaSoba = m.Room(ime_sobe.Kuhinja);
            lk.specialOfferDugme = discount;
            // One item entry per level up to maksimalniLevel, each at its level's place.
            // Two items a level; which kinds is inspector data the first commit lacks: the 22 kinds in turn.
            lk.nizItema = Enumerable.Range(1, LevelKontroler.maksimalniLevel).Select(l => new LevelKontroler.LevelItem { level = l,
                icon1 = (LevelKontroler.Ikonica)((2 * l - 2) % 22), icon2 = (LevelKontroler.Ikonica)((2 * l - 1) % 22) }).ToArray();

            // The pet's growth stages: 0-2 the small model, 3-5 the big one, each a little larger.
            var pozicije = GameObject.Find("PozicijePandePoSobama").GetComponent<PozicijePandePoSobama>();
            pozicije.maliObjekat = m.PandaMala;
            pozicije.velikiObjekat = m.PandaVelika;
            pozicije.scaleObjekat = m.Model.transform;
            pozicije.velicine = Enumerable.Range(0, 6).Select(i => Vector3.one * (0.8f + 0.1f * (i % 3))).ToArray();

            // Level up (14), level up past the items (12), level up while growing (16): each a LevelUpEkran.
            GameObject levelUp = m.Screen(ekran.LevelUp), novi = m.Screens[12], raste = m.Screens[16];
            m.Tekst("LevelUpNaslov", levelUp, 71);
            m.Tekst("OtkljucanoTekst", levelUp, 72);
            foreach (string t in new[] { "LevelUpEkranTekst1", "LevelUpEkranTekst2", "NovacTekst", "NovacTekstSenka", "LevelNumberLevelUpDesnoTxt" })
                Kit.Text(t, levelUp);
            lk.IkoniceLevelUp1 = Ikonice(Kit.Obj("Item1", levelUp));
            lk.IkoniceLevelUp2 = Ikonice(Kit.Obj("Item2", levelUp));
            m.Tekst("LevelUpNaslovNovi", novi, 71);
            Kit.Text("LevelUpNumberPosleNekogNiovaTXT", novi);
            m.Tekst("RasteNaslov", raste, 73);
            GameObject unlocked1 = Kit.Obj("Unlocked1", raste), unlocked2 = Kit.Obj("Unlocked2", raste);
            m.Tekst("skloniText", raste, 72);
            foreach (string t in new[] { "LevelUpEkranRasteTekst1", "LevelUpEkranRasteTekst2", "NovacTekstRaste", "NovacTekstRasteSenka", "LevelNumberLevelUpRasteDesnoTxt" })
                Kit.Text(t, raste);
            lk.IkoniceLevelUpRaste1 = Ikonice(unlocked1);
            lk.IkoniceLevelUpRaste2 = Ikonice(unlocked2);
            foreach (GameObject s in new[] { levelUp, novi, raste })
            {
                var e = s.AddComponent<LevelUpEkran>();
                e.rasteEkran = s == raste;
                e.velicinaText = Kit.Text("VelicinaText", s).GetComponent<TextMesh>();
            }

            // Level info (3): the pet's name and size, this level and what the next one unlocks.
            GameObject info = m.Screens[3];
            var ie = info.AddComponent<LevelInfoEkran>();
            ie.avatarMali = Kit.Obj("AvatarMali", info);
            ie.avatarVeliki = Kit.Obj("AvatarVeliki", info);
            ie.ime_karaktera_tekst = Kit.Text("ImePande", info).GetComponent<TextMesh>();
            ie.velicinaText = Kit.Text("VelicinaPande", info).GetComponent<TextMesh>();
            Kit.Buttons(info, "xDugmeLevelInfo", "IzaberiImeDugme", "AchievementDugme");
            foreach (string t in new[] { "trenutniNivoInfoEkran", "trenutniNivoInfoEkranIza" })
                Kit.Text(t, info);
            GameObject sledeci = Kit.Obj("SledeciNivo", info);
            m.Tekst("SledeciNivoNaslov", sledeci, 74);
            foreach (string t in new[] { "sledeciNivoInfoEkran", "sledeciNivoInfoEkranIza", "InfoEkranTekst1", "InfoEkranTekst2" })
                Kit.Text(t, sledeci);
            lk.IkoniceInfo1 = ikonice.Select(n => Kit.Obj(n, Kit.Obj("InfoItem1", sledeci))).ToArray();
            lk.IkoniceInfo2 = ikonice.Select(n => Kit.Obj(n, Kit.Obj("InfoItem2", sledeci))).ToArray();
            ie.zaGasenje = new[] { sledeci };
            ie.upaliti = m.Tekst("MaksimalniNivo", info, 75);
            ie.upaliti.SetActive(false);

            // The special offer (18): both prices, the countdown and the buy button.
            GameObject offer = m.Screen(ekran.SpecialOffer);
            var so = offer.AddComponent<SpecialOfferDijalog>();
            m.Tekst("SpecialOfferNaslov", offer, 76);
            so.cenaTrenutna = Kit.Text("CenaTrenutna", offer).GetComponent<TextMesh>();
            so.cenaSaPopustom = Kit.Text("CenaSaPopustom", offer).GetComponent<TextMesh>();
            Kit.Text("vreme2", offer);
            so.BuyDugme = Kit.Button("BuySpecialDugme", offer);
            Kit.Button("xDugmeBuyFullGame", offer);
        }
    }
}
