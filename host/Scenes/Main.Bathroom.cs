using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Main scene: the bathroom. The toilet curtain, the soap and the shower in the 3D room (the soap's foam zone is
        /// in front of the foam holders; the shower's water reaches a box below its head), the foam prefabs that the
        /// water washes off, the potions and the ways to the makeup and tooth-brushing scenes.
        /// </summary>
        static void Bathroom(MainScene m)
        {
            GameObject room = m.Room(ime_sobe.Kupatilo), room3D = m.Rooms3D[(int)ime_sobe.Kupatilo];
            var k = room.GetComponent<KupatiloSoba>();
            k.Panda3DModel = m.Model.transform;
            k.AktivnoDugmeZaSobu = Kit.Obj("AktivnoKupatilo", room);
            Kit.Button("SminkanjeDugme", room);
            // The tooth-brush button blinks (KontrolaEnergija.pranjeDugme) while the teeth need brushing.
            Kit.Script<PranjeZubaDugmeSkripta>(Kit.Button("PranjeZubaDugme", room));
            k.SleepButton = Kit.Obj("SleepKupatilo", room);
            k.sleepPotionsDugmeText = Kit.Text("SleepKupatiloPotionsText", Kit.Button("SleepKupatiloPotionsDugme", k.SleepButton)).GetComponent<TextMesh>();
            k.SickButton = Kit.Obj("HealthKupatilo", room);
            k.sickPotionsDugmeText = Kit.Text("HealhKupatiloPotionsText", Kit.Button("HealhKupatiloPotionsDugme", k.SickButton)).GetComponent<TextMesh>();
            k.EfekatSleep = Kit.Obj("EfekatSleepKupatilo", room, false);
            k.EfekatSick = Kit.Obj("EfekatSickKupatilo", room, false);
            k.loaderPranjeZuba = Kit.Script<LoaderKaPranje>("LoaderKaPranje", room, false);
            k.loaderSminkanje = Kit.Script<LoaderKaSminkanje>("LoaderKaSminkanje", room, false);

            k.zavesa = Kit.Button("Zavesa", room3D).transform;
            Kit.Button("Solja", room3D).transform.position = new Vector3(0.3f, -0.3f, 0f);
            k.SapunCeoTransform = Kit.Obj("SapunCeo", room3D).transform;
            k.SapunCeoTransform.position = new Vector3(-0.2f, 0f, -0.5f);
            Kit.Button("Sapunce", k.SapunCeoTransform.gameObject);
            k.Tus = Kit.Obj("TusCeo", room3D);
            k.TusCeoTransform = k.Tus.transform;
            k.TusCeoTransform.position = new Vector3(0.1f, 0.45f, -0.255f);
            Kit.Button("Tush", k.Tus);
            k.vodaTus = Kit.Obj("VodaTus", k.Tus);
            k.vodaTus.transform.localPosition = new Vector3(0f, -0.4f, 0f);
            k.vodaTus.AddComponent<ParticleSystem>();
            k.vodaTus.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1.2f, 1f);
            k.drzacPeneVelika = Kit.Obj("drzacPeneVelika", room3D).transform;
            k.drzacPeneVelika.position = new Vector3(-0.15f, 0.3f, -0.3f);
            k.drzacPeneMala = Kit.Obj("drzacPeneMala", room3D).transform;
            k.drzacPeneMala.position = new Vector3(-0.15f, 0.2f, -0.3f);
            k.BalonciciPene = Kit.Obj("BalonciciPene", room3D, false);
            k.BalonciciPene.AddComponent<ParticleSystem>();
            k.senka1 = Kit.Obj("SenkaKupatilo1", room3D);
            k.senka2 = Kit.Obj("SenkaKupatilo2", room3D);
            Kit.Obj("Senka", k.senka1);
            Kit.Obj("Senka", k.senka2);

            // Prefabs: kept under an inactive holder, so their copies come out active.
            GameObject prefabi = Kit.Obj("PrefabiKupatilo", room3D, false);
            GameObject splash = Kit.Obj("SplashPena", prefabi);
            k.penaPrefab = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                k.penaPrefab[i] = Kit.Obj("Pena" + i, prefabi);
                k.penaPrefab[i].AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.05f);
                k.penaPrefab[i].AddComponent<proveraKolizijePena>();
                k.penaPrefab[i].AddComponent<proveraKolzije>().splash = splash;
            }
        }
    }
}
