using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Scene 0: Komunikacija (kept across scenes), the first-scene texts and the two loaders, off until UpaliIgru picks one.</summary>
        static void Start()
        {
            Kit.Cameras();
            GameObject kom = Kit.Script<Komunikacija>("Komunikacija");
            Komunikacija k = kom.GetComponent<Komunikacija>();
            k.novaTekstura = new Texture2D(1024, 1024);
            k.novaTeksturaGlitter = new Texture2D(1024, 1024);
            Kit.Script<GPlaySkripta>("GooglePlay", kom);
            GameObject texts = Kit.Script<xmlParserPrvaScena>("xmlParserPrvaScena");
            Wiring.Array(texts.GetComponent<xmlParserPrvaScena>(), "Tekstovi", Wiring.Numbered("Tekst", 6));
            k.loader = Kit.Script<Loader>("Loader", null, false);
            k.loaderKaIntro = Kit.Script<LoaderIntro>("LoaderIntro", null, false);
            Wiring.Fill();
        }

        /// <summary>Scene 11, the intro: the first commit holds none of its scripts; it leads on to the tutorial loader.</summary>
        static void Intro()
        {
            Kit.Cameras();
            Kit.Script<LoaderTut>("LoaderTut");
            Wiring.Fill();
        }

        /// <summary>Scene 13, between two scenes: PomocnaScena loads the scene that the loader asked for.</summary>
        static void Pomocna()
        {
            Kit.Cameras();
            Kit.Script<PomocnaScena>("PomocnaScena");
            Wiring.Fill();
        }
    }
}
