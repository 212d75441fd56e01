/*
 * Checks the bedroom: sleep and waking by the lamp, a sleeping pet saved across restarts, the
 * toilet bubble, the energy potion and listening through the microphone. Bedroom taps the room
 * button and waits 3 s before checking that the room is shown. StartWith runs and quits one game
 * on a fresh data folder, writes prefs, saves them and starts a second game that reads them as a
 * later run. The pet's state is read from its Animator: the BrojAnimacije integer, and the
 * OtvaranjeUsta float while it talks.
 */
using System;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BedroomTests
    {
        /// <summary>
        /// Tests compare this integer with the values seen after each gesture, for example 45 after
        /// the lamp and 47 after a head tap.
        /// </summary>
        static int Anim() => GameObject.Find("PandaMala").GetComponent<Animator>().GetInteger("BrojAnimacije");

        static KontrolaEnergija Energija() => GameObject.Find("KontrolaEnergija").GetComponent<KontrolaEnergija>();

        static Game Bedroom(Game game)
        {
            // Tap returns whether the button was hit, so a missing button fails here rather than
            // at a later assertion.
            Assert.True(game.Tap("SpavacaSobaDugme"));
            game.Wait(3f);
            Assert.True(GameObject.Find("3SobaSpavaca2d").activeInHierarchy);
            return game;
        }

        [Fact]
        public void LampPutsThePetToSleepTheHeadTapStirsItAndItWakesWhenRested()
        {
            Game game = Bedroom(StartWith(() => PlayerPrefs.SetInt("EnergijaSpavacaSoba", 97)));
            game.Tap("LampaCol");
            game.Wait(4f);
            Assert.Equal(45, Anim());
            // Sleeping is saved as "da" in OstavljenDaSpava and the ambient light turns gray.
            Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
            Assert.Equal(Color.gray, RenderSettings.ambientLight);

            game.Tap("GlavaKol");
            // A head tap switches to 47 for a while and then returns to 45 without waking the pet.
            Assert.Equal(47, Anim());
            game.Wait(4f);
            Assert.Equal(45, Anim());
            Assert.True(SpavacaSoba.spavaAvatar);

            Assert.Equal(97, Energija().VratiEnergijuSpavaca());
            game.Wait(60f);
            // Over 60 seconds energy climbs from 97 to 100, and at that point the pet wakes and
            // the saved flag becomes "ne".
            Assert.Equal(100, Energija().VratiEnergijuSpavaca());
            Assert.False(SpavacaSoba.spavaAvatar);
            Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
        }

        [Fact]
        public void PetLeftAsleepIsInTheBedroomOnTheNextStartAndTheLampWakesIt()
        {
            // Both games share this folder, so the second start reads what the first saved before
            // Quit.
            string data = TestGame.NewDataFolder();
            Game game = TestGame.New(data);
            PlayerPrefs.SetString("PokazaoNekadIntro", "asd");
            Bedroom(game.Start());
            game.Tap("LampaCol");
            game.Wait(4f);
            game.Quit();

            game = TestGame.New(data).Start();
            Assert.True(GameObject.Find("3SobaSpavaca2d").activeInHierarchy);
            Assert.True(SpavacaSoba.spavaAvatar);
            Assert.Equal(45, Anim());

            // The lamp wakes a pet that was restored asleep: white ambient light and "ne" saved.
            game.Tap("LampaCol");
            Assert.False(SpavacaSoba.spavaAvatar);
            Assert.Equal(Color.white, RenderSettings.ambientLight);
            Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
        }

        /// <summary>A later start after the given saved state.</summary>
        static Game StartWith(Action prefs)
        {
            string data = TestGame.NewDataFolder();
            // The first run creates the normal saved state, so the prefs set next override it
            // rather than standing alone.
            TestGame.New(data).Start().Quit();
            prefs();
            // Save flushes the prefs before the second game reads them at Start.
            PlayerPrefs.Save();
            return TestGame.New(data).Start();
        }

        [Fact]
        public void PetLeftAsleepThatHasSleptEnoughWakesInALitRoom()
        {
            // A pet saved as asleep but with energy 100 opens in the bedroom, awake and lit.
            Game game = StartWith(() => { PlayerPrefs.SetString("OstavljenDaSpava", "da"); PlayerPrefs.SetInt("EnergijaSpavacaSoba", 100); });
            Assert.True(GameObject.Find("3SobaSpavaca2d").activeInHierarchy);
            Assert.False(SpavacaSoba.spavaAvatar);
            Assert.Equal(Color.white, RenderSettings.ambientLight);

            // The light is on, so the lamp switches it off (the pet is rested and does not sleep).
            game.Wait(3f);
            game.Tap("LampaCol");
            Assert.Equal(Color.gray, RenderSettings.ambientLight);
            Assert.False(SpavacaSoba.spavaAvatar);
        }

        [Fact]
        public void LampShowsTheToiletBubbleInsteadOfSleepWhenThePetMustGo()
        {
            // With EnergijaKupatilo at 5, the lamp darkens the room and shows bubbleKupatilo but
            // does not put the pet to sleep.
            Game game = Bedroom(StartWith(() => PlayerPrefs.SetInt("EnergijaKupatilo", 5)));
            game.Tap("LampaCol");
            Assert.False(SpavacaSoba.spavaAvatar);
            Assert.NotNull(GameObject.Find("bubbleKupatilo"));
            Assert.Equal(Color.gray, RenderSettings.ambientLight);
        }

        [Fact]
        public void EnergyPotionFillsSleepAndWithNoneLeftOpensTheFridge()
        {
            Game game = Bedroom(TestGame.Main());
            // A plain main start holds one potion in slot 0 and sleep energy below 100.
            Assert.Equal(1, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[0]);
            Assert.True(Energija().VratiEnergijuSpavaca() < 100);
            game.Tap("PotionsDugme");
            Assert.Equal(100, Energija().VratiEnergijuSpavaca());
            Assert.Equal(0, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[0]);

            game.Tap("PotionsDugme");
            // The second tap, with no potion left, sets FriziderIzSpavaceSobe and opens the fridge
            // screen.
            Assert.True(SpavacaSoba.FriziderIzSpavaceSobe);
            Assert.True(GameObject.Find("15FriziderEkran") != null);
        }

        /// <summary>Waits for the pet to listen, with the given sound played into the microphone; the mouth's widest opening and whether it spoke.</summary>
        static (float usta, bool govorio) Talk(float[] zvuk)
        {
            Game game = Bedroom(TestGame.Main());
            GameObject slusanje = Wiring.Named("objekatZaSlushanje");
            // First waits up to 10 s (100 × 0.1) for the listening object to go inactive, then
            // supplies the samples and a 44100 Hz rate that the game reads as microphone input.
            for (int i = 0; i < 100 && slusanje.activeSelf; i++) game.Wait(0.1f);
            (Microphone.input, Microphone.inputFrequency) = (zvuk, 44100);
            // Then waits up to 60 s for listening to start again.
            for (int i = 0; i < 600 && !slusanje.activeSelf; i++) game.Wait(0.1f);
            Assert.True(slusanje.activeSelf);
            float usta = 0f;
            bool govorio = false;
            // Samples up to 300 frames at 30 per second (10 s) while listening, OR-ing whether
            // animation 74 appeared and keeping the largest mouth opening.
            for (int i = 0; i < 300 && slusanje.activeSelf; i++)
            {
                game.Wait(1f / 30);
                govorio |= Anim() == 74;
                usta = Math.Max(usta, GameObject.Find("PandaMala").GetComponent<Animator>().GetFloat("OtvaranjeUsta"));
            }
            Assert.False(slusanje.activeSelf);
            // Listening must have ended with the microphone no longer recording.
            Assert.False(Microphone.IsRecording(null));
            return (usta, govorio);
        }

        [Fact]
        public void PetRepeatsWhatItHeardWithItsMouthFollowingTheSound()
        {
            // A third of a second of a 150 Hz voice-like tone.
            var zvuk = new float[44100 / 3];
            // 14700 samples of a 0.5-amplitude sine, 294 samples per 150 Hz cycle.
            for (int i = 0; i < zvuk.Length; i++) zvuk[i] = 0.5f * (float)Math.Sin(2 * Math.PI * 150 * i / 44100.0);
            (float usta, bool govorio) = Talk(zvuk);
            Assert.True(govorio);
            Assert.True(usta > 0.1f);
        }

        [Fact]
        public void PetThatHearsOnlySilenceStopsListeningWithoutSpeaking()
        {
            (float usta, bool govorio) = Talk(null);
            Assert.False(govorio);
            Assert.Equal(0f, usta);
        }
    }
}
