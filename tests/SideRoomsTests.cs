/*
 * Covers the rooms reached from the living room: rock-paper-scissors, music, piano, the screenshot
 * and share screen, the selfie camera, and video recording. Energija, Pesma and Foto read the fun
 * value, the playing song and the path of a numbered photo each time they are called. The gesture
 * tests use Host's Input to move, press and release the pointer and to add extra touches, then
 * wait short simulated spans so the game reads each step on a separate frame.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class SideRoomsTests
    {
        static int Energija() => Object.FindObjectOfType<KontrolaEnergija>().VratiEnergijuDnevna();

        /// <summary>
        /// Returns the index 0 to 4 of the first of Pesma0 to Pesma4 that is playing, or -1 when
        /// none is, as Array.FindIndex does.
        /// </summary>
        static int Pesma() => Array.FindIndex(Enumerable.Range(0, 5).Select(i => GameObject.Find("Pesma" + i).GetComponent<AudioSource>()).ToArray(), p => p.isPlaying);

        /// <summary>
        /// With n = 1 the path ends in "/MyTalkingLadyDog/Photo01.png".
        /// </summary>
        static string Foto(int n) => Application.persistentDataPath + "/MyTalkingLadyDog/Photo0" + n + ".png";

        [Fact]
        public void RockPaperScissorsPaysFiveCoinsOnlyForAWinAndLeavingAddsFun()
        {
            Game game = TestGame.Main();
            game.Tap("PKMDugme");
            string[] znaci = { "Papir", "Kamen", "Makaze" };
            bool pobedio = false;
            // Six rounds cycle the player through Papir, Kamen and Makaze twice.
            for (int partija = 0; partija < 6; partija++)
            {
                int igrac = partija % 3, koini = CoinsKontroler.brojKoina;
                Assert.True(game.Tap(znaci[igrac] + "Dugme"));
                // The pet's pick is the sign whose "Slonce" object exists, or -1 if none does.
                int ljubimac = Array.FindIndex(znaci, z => GameObject.Find("Slonce" + z) != null);
                game.Wait(6f);
                // Paper beats rock, rock beats scissors, scissors beat paper.
                bool pobeda = ljubimac == (igrac + 1) % 3;
                pobedio |= pobeda;
                // Exactly 5 coins for a win and none for a loss or a draw. PapirDugme must still
                // be there for the next round.
                Assert.Equal(pobeda ? 5 : 0, CoinsKontroler.brojKoina - koini);
                Assert.NotNull(GameObject.Find("PapirDugme"));
            }
            // At least one of the six rounds must be a win, or the test fails.
            Assert.True(pobedio);
            int zabava = Energija();
            game.Tap("ClosePKMDugme");
            // Leaving adds 10 fun, capped at 100, so 95 becomes 100.
            Assert.Equal(Math.Min(100, zabava + 10), Energija());
        }

        [Fact]
        public void MusicPlaysNextPreviousAndPickedSongsAdvancesAtTheEndAndPaysWhileListening()
        {
            Game game = TestGame.Main();
            game.Tap("SlusanjeMuzDugme");
            int prva = Pesma();
            Assert.NotEqual(-1, prva);
            game.Tap("NextDugme");
            // Next moves one song forward, wrapping from 4 to 0, and Previous moves back.
            Assert.Equal((prva + 1) % 5, Pesma());
            game.Tap("PreviousDugme");
            Assert.Equal(prva, Pesma());
            game.Tap("PlaylistDugme");
            game.Tap("PesmaDugme4");
            Assert.Equal(4, Pesma());
            Assert.Equal("Panda Party", GameObject.Find("TrenutnaPesma").GetComponent<TextMesh>().text);
            int koini = CoinsKontroler.brojKoina;
            // After 61 s song 4 has ended and play moves on to song 0, and listening has paid 20
            // coins.
            game.Wait(61f);
            Assert.Equal(0, Pesma());
            Assert.Equal(koini + 20, CoinsKontroler.brojKoina);
        }

        [Fact]
        public void StoppedMusicStaysStoppedPastTheSongsEndAndMuteIsSaved()
        {
            Game game = TestGame.Main();
            game.Tap("SlusanjeMuzDugme");
            int pesma = Pesma();
            game.Tap("StopDugme");
            game.Wait(61f);
            // A stopped song does not start again when its time runs out.
            Assert.Equal(-1, Pesma());
            game.Tap("PlayDugme");
            Assert.Equal(pesma, Pesma());
            game.Tap("MuteDugme");
            // Mute saves "MuzikaOn" as 2 and silences the listener, and the second tap saves 1 and
            // restores full volume.
            Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
            Assert.Equal(0f, AudioListener.volume);
            game.Tap("MuteDugme");
            Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
            Assert.Equal(1f, AudioListener.volume);
        }

        [Fact]
        public void PianoKeyPlaysItsNoteLightsUpAndLetsThePetMoveAndPaysEveryFifteenSeconds()
        {
            Game game = TestGame.Main();
            game.Tap("KlavirDugme");
            game.Wait(5f);
            Animator pet = Wiring.Named("PandaVelika").GetComponent<Animator>();
            // While no key is held, the pet's Animator reports Playback, and while a key is
            // pressed it reports Offline.
            Assert.Equal(AnimatorRecorderMode.Playback, pet.recorderMode);
            GameObject key = game.Find("Nota3");
            // The pointer is moved onto the key's screen point before the press, so the press
            // lands on that key.
            Input.MovePointer(Game.ScreenPoint(key), key);
            Input.Press();
            game.Wait(0.1f);
            Assert.True(key.GetComponent<AudioSource>().isPlaying);
            Assert.NotNull(GameObject.Find("NotaAktivna3"));
            Assert.Equal(AnimatorRecorderMode.Offline, pet.recorderMode);
            Input.Release();
            game.Wait(0.5f);
            Assert.Null(GameObject.Find("NotaAktivna3"));
            Assert.Equal(AnimatorRecorderMode.Playback, pet.recorderMode);
            int koini = CoinsKontroler.brojKoina;
            game.Wait(15f);
            // Playing pays 5 coins after 15 s.
            Assert.Equal(koini + 5, CoinsKontroler.brojKoina);
        }

        [Fact]
        public void ScreenshotSavesAPhotoAndTheShareScreenBrowsesSharesAndDeletes()
        {
            Game game = TestGame.Main();
            game.Tap("ScreenshotDugme");
            // The first screenshot saves Photo01, asks the bridge to refresh the gallery and opens
            // the share screen.
            Assert.True(File.Exists(Foto(1)));
            Assert.Contains($"OsveziGaleriju({Foto(1)})", game.ActivityCalls);
            Assert.NotNull(GameObject.Find("13ShareEkran"));
            game.Tap("xDugme");
            game.Tap("ScreenshotDugme");
            Assert.True(File.Exists(Foto(2)));
            // The left arrow moves from the newest photo to Photo01, which is then shared with the
            // default share call.
            game.Tap("StrelicaLevoDugme");
            game.Tap("DefaultDugme");
            game.Wait(0.2f);
            Assert.Contains($"ShareSlikeDefault({Foto(1)})", game.ActivityCalls);
            game.Tap("DeleteDugme");
            // Delete removes only the photo being shown, and with one photo left the left arrow
            // disappears.
            Assert.False(File.Exists(Foto(1)));
            Assert.True(File.Exists(Foto(2)));
            Assert.Null(GameObject.Find("StrelicaLevoDugme"));
            game.Tap("DeleteDugme");
            // Deleting the last photo closes the share screen.
            Assert.Null(GameObject.Find("13ShareEkran"));
        }

        [Fact]
        public void SelfieShowsTheCameraAndHelpOnceMovesThePetAndDoneTakesAPhoto()
        {
            Game game = TestGame.Main();
            game.Tap("SlikajSeDugme");
            Assert.True(GameObject.Find("SlikaPrava").activeSelf);
            // The help overlay appears on the first opening and has to be tapped away before the
            // model can be dragged.
            Assert.True(game.Tap("Tutorijal"));
            Transform model = Object.FindObjectOfType<KontrolaModelaSlikanje>().Avatar;
            Vector3 start = model.position;
            GameObject telo = game.Find("3DModel");
            Input.MovePointer(Game.ScreenPoint(telo), telo);
            Input.Press();
            game.Wait(0.1f);
            // Dragging 256 pixels to the right must move the model 2 units along x.
            Input.MovePointer(Game.ScreenPoint(telo) + new Vector3(256, 0, 0), telo);
            game.Wait(0.1f);
            Input.Release();
            game.Wait(0.5f);
            Assert.Equal(start + new Vector3(2, 0, 0), model.position);
            game.Tap("DonePhotoDugme");
            Assert.True(File.Exists(Foto(1)));
            game.Tap("xDugme");
            game.Tap("SlikajSeDugme");
            // The second opening shows no help, and the model is back at its starting position.
            Assert.Null(GameObject.Find("Tutorijal"));
            Assert.Equal(start, model.position);
        }

        [Fact]
        public void SelfiePinchAfterADragScalesTwistTurnsPauseFreezesAndResetRestores()
        {
            Game game = TestGame.Main();
            game.Tap("SlikajSeDugme");
            game.Tap("Tutorijal");
            KontrolaModelaSlikanje kontrola = Object.FindObjectOfType<KontrolaModelaSlikanje>();
            GameObject telo = game.Find("3DModel");
            float skala = kontrola.AvatarDete.localScale.x;
            Vector2 p = Game.ScreenPoint(telo);
            Input.MovePointer(p, telo);
            Input.Press();
            game.Wait(0.01f);
            // A drag first: the pinch starts where the fingers are when the second goes down.
            Input.MovePointer(p + new Vector2(0, 50), telo);
            game.Wait(0.01f);
            // The first finger rests at p + (0, 50) after the drag. The second lands at p + (100,
            // 50), 100 away, so the pinch starts from there and the scale is unchanged.
            Input.SetExtraTouches(new Touch { fingerId = 1, position = p + new Vector2(100, 50), phase = TouchPhase.Began });
            game.Wait(0.01f);
            Assert.Equal(skala, kontrola.AvatarDete.localScale.x, 3);
            // The second finger moves to p + (100, 150). The vector between the fingers is (100,
            // 100), with length 141.4 against 100, so the scale ratio is 1.414 and the angle 45
            // degrees.
            Input.SetExtraTouches(new Touch { fingerId = 1, position = p + new Vector2(100, 150), phase = TouchPhase.Moved });
            game.Wait(0.01f);
            Assert.Equal(1.414f, kontrola.AvatarDete.localScale.x / skala, 2);
            Assert.Equal(45f, kontrola.Avatar.rotation.eulerAngles.x, 1);
            // A twist past a quarter turn holds from frame to frame.
            Input.SetExtraTouches(new Touch { fingerId = 1, position = p + new Vector2(-100, 150), phase = TouchPhase.Moved });
            // The check runs on two frames in a row, so the 135-degree turn must hold rather than
            // jump back.
            for (int frame = 0; frame < 2; frame++)
            {
                game.Wait(0.01f);
                Assert.True(kontrola.Avatar.rotation == Quaternion.Euler(135f, 0f, 0f));
            }
            // Clears the extra touches before the first finger is released.
            Input.SetExtraTouches();
            Input.Release();
            game.Wait(0.5f);
            game.Tap("PauseDugme");
            // Pause turns off the avatar's Animator, and Unpause turns it back on.
            Assert.False(kontrola.avatarAnimator.enabled);
            game.Tap("ResetDugme");
            // Reset brings the scale back to 1 and the x rotation back to 0.
            Assert.Equal(1f, kontrola.AvatarDete.localScale.x);
            Assert.Equal(0f, kontrola.Avatar.rotation.eulerAngles.x, 1);
            game.Tap("UnpauseDugme");
            Assert.True(kontrola.avatarAnimator.enabled);
        }

        [Fact]
        public void RecordButtonShowsStartsAndStopsAndOpensTheShareModalWithTheCaption()
        {
            Game game = TestGame.Main();
            PlayerPrefs.SetString("jezik", "Francuski");
            string modal = null;
            // Captures the first log message that starts with "Everyplay: sharing", which is where
            // the share caption appears.
            Application.LogCallback log = (m, s, t) => { if (m.StartsWith("Everyplay: sharing")) modal = m; };
            Application.logMessageReceived += log;
            try
            {
                // Waits 2 s and then expects the record button tap to succeed.
                game.Wait(2f);
                Assert.True(game.Tap("RecordVideosDugme"));
                Assert.True(Everyplay.IsRecording());
                Assert.True(GameObject.Find("RecordIkonica").GetComponent<Animator>().GetBool("snima"));
                game.Tap("RecordVideosDugme");
                Assert.False(Everyplay.IsRecording());
                // With the language set to French, the share caption is the French text.
                Assert.Contains("Regardez mon animal qui parle !", modal);
            }
            finally { Application.logMessageReceived -= log; }
        }
    }
}
