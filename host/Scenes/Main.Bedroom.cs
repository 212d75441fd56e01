using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: the bedroom and talking to the pet.</summary>
        static void Bedroom(MainScene m)
        {
            GameObject room = m.Room(ime_sobe.Spavaca);
            var soba = room.GetComponent<SpavacaSoba>();
            Kit.Buttons(room, "LampaCol", "PotionsPraznoDugme");
            soba.potionDugmeText = Kit.Text("potionDugmeText", Kit.Button("PotionsDugme", room)).GetComponent<TextMesh>();
            soba.Panda3DModel = m.Model.transform;
            soba.AktivnoDugmeZaSobu = Kit.Obj("AktivnoDugmeSpavaca", room);
            soba.efekatPotionSleep = Kit.Obj("efekatPotionSleep", room, false);
            soba.probudiSeZvuk = Kit.Obj("probudiSeZvuk", room).AddComponent<AudioSource>();

            // The bedroom's need bubbles, by KontrolaAnimacija's bedroom numbers (0 hungry, 1 dirty, 2 ill,
            // 3 toilet, 4 teeth, 5 bored); the room shows three of them itself.
            string[] bubbles = { "bubbleKuhinja", "bubblePrljav", "bubbleBolestan", "bubbleKupatilo", "bubbleZubi", "bubbleDosadno" };
            foreach (string b in bubbles) Kit.Obj(b, room, false);
            var anim = Object.FindObjectOfType<KontrolaAnimacija>();
            Wiring.Array(anim, "bubbles", bubbles);
            // Falling asleep (46), the sleep loop (45) and the interrupted sleep (47) hold the pet until the
            // room's own timers go on; the loop and the bedroom idles (69, 70) leave the head and the lamp free.
            foreach (int i in new[] { 45, 46, 47 }) anim.niz_animacija[i].vraca_se_u_idle = false;
            foreach (int i in new[] { 45, 69, 70 }) anim.niz_animacija[i].blokirajKlik = false;

            // Talking to the pet: the listening object that KontrolaAnimacija switches on, with its microphone.
            GameObject slusanje = Kit.Obj("objekatZaSlushanje", m.Model, false);
            var s = slusanje.AddComponent<slusanjeIsmaranje>();
            s.animVeliki = m.Pet;
            s.animMali = m.PetMali;
            slusanje.AddComponent<MicControlC>().glas = slusanje.AddComponent<AudioSource>();

            // The way in and the pet's head, unless the shared HUD and the pet already have them.
            if (Wiring.Named("SpavacaSobaDugme") == null) Kit.Button("SpavacaSobaDugme", m.Zajednicko);
            if (Wiring.Named("GlavaKol") == null) Kit.Obj("GlavaKol", m.Model).AddComponent<BoxCollider>();
        }
    }
}
