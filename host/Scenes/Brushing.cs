using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scene 14, tooth brushing: the pet's head with the mouth colliders in front of the brush's tip ray, the stains the
        /// tip rubs off, the fake eyes that watch the brush, the coins and the loader back to the main scene.
        /// </summary>
        static void Brushing()
        {
            Kit.Cameras();
            var k = Kit.Obj("KontrolaCetkice").AddComponent<KontrolaCetkice>();
            Wiring.Array(k, "zvuciSvi", Wiring.Numbered("ZvukCetkice", 5));
            k.pozicijaZecice = Kit.Obj("Zechica").transform;
            k.zechicaAnimator = k.pozicijaZecice.gameObject.AddComponent<Animator>();
            GameObject glava = Kit.Obj("Glava", k.pozicijaZecice.gameObject);

            // The mouth: a ray from the brush's tip forward (z) meets these boxes.
            k.sredinaUsta = Kit.Obj("SredinaUsta").transform;
            k.sredinaUsta.position = new Vector3(0f, 0f, 3f);
            Usta("UstaKolGoreSredina", 0.05f);
            Usta("UstaKolDoleSredina", -0.05f);
            // The teeth (upper and lower, left, middle and right), each with a stain behind the mouth boxes: the brush's
            // tip hides the stains where it rubs.
            GameObject zubi = Kit.Obj("Zubi");
            string[] strane = { "Levo", "Sredina", "Desno" };
            for (int i = 0; i < 6; i++)
            {
                GameObject zub = Kit.Obj("Zub" + (i < 3 ? "Gore" : "Dole") + strane[i % 3], zubi);
                zub.transform.position = new Vector3(-0.1f + 0.1f * (i % 3), i < 3 ? 0.05f : -0.05f, 3.3f);
                Kit.Obj("ZubiStroka", zub).AddComponent<BoxCollider>().size = new Vector3(0.04f, 0.04f, 0.1f);
            }
            k.pljuvackaSkin = Kit.Obj("Pljuvacka", glava).AddComponent<SkinnedMeshRenderer>();
            k.prljavo = Kit.Obj("Prljavo", glava);

            k.cetkaJedna = Kit.Button("Cetkica", null).transform;
            k.cetkaJedna.position = new Vector3(0f, 0.02f, 2.41f);
            k.vrhCetkice = Kit.Obj("VrhCetkice", k.cetkaJedna.gameObject).transform;
            // The tip's trigger is on the layer that rays ignore (2), so the tip ray does not meet it.
            k.vrhCetkice.gameObject.layer = 2;
            var vrh = k.vrhCetkice.gameObject.AddComponent<BoxCollider>();
            vrh.isTrigger = true;
            vrh.size = new Vector3(0.01f, 0.01f, 0.01f);
            k.vrhCetkice.gameObject.AddComponent<Rigidbody>().isKinematic = true;
            k.vrhCetkice.gameObject.AddComponent<KolizijaSaStrokomNaZubima>();
            k.drzacPene = Kit.Obj("drzacPene").transform;

            // Real eyes, and fake ones in holders that watch the brush while it moves.
            k.praveOci1 = Kit.Obj("PraveOci1", glava);
            k.praveOci2 = Kit.Obj("PraveOci2", glava);
            k.oko1Drzac = Kit.Obj("Oko1Drzac", glava).transform;
            k.oko2Drzac = Kit.Obj("Oko2Drzac", glava).transform;
            k.lazneOci1 = Kit.Script<LookAtScript>("LazneOci1", k.oko1Drzac.gameObject, false);
            k.lazneOci2 = Kit.Script<LookAtScript>("LazneOci2", k.oko2Drzac.gameObject, false);
            k.lazneOci1.GetComponent<LookAtScript>().target = k.lazneOci2.GetComponent<LookAtScript>().target = k.vrhCetkice;

            Kit.Button("xDugme", null).transform.position = new Vector3(0.6f, 1.5f, 2f);
            k.rukaNaX = Kit.Obj("RukaNaX", null, false);
            k.efekatOpraoZube = Kit.Obj("EfekatOpraoZube", null, false);
            GameObject hud = Kit.Hud("HUD");
            var coins = Kit.Script<CoinsKontroler>("CoinsKontroler", hud).GetComponent<CoinsKontroler>();
            Wiring.Array(coins, "brojCoinaTextovi", "CoinsText");
            k.CoinsKontroler = coins.transform;
            k.novcic = Kit.Obj("Novcic", hud, false);
            Kit.Obj("NovcicSlika", k.novcic);
            Wiring.Array(k, "novciciTarget", "CoinsHolder");
            GameObject prefabi = Kit.Obj("PrefabiPranje", null, false);
            k.penaPasta = Kit.Obj("PenaPasta", prefabi);
            k.zvezdice = Kit.Script<KretanjeZvezdica>("ZvezdiceNovcic", prefabi);
            k.Loader = Kit.Script<LoaderGlavna>("Loader", null, false);
            Wiring.Fill();
        }

        static void Usta(string name, float y)
        {
            GameObject usta = Kit.Obj(name);
            usta.transform.position = new Vector3(0f, y, 3f);
            usta.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.1f, 0.2f);
        }
    }
}
