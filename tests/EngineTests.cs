using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EngineTests
    {
        [Fact]
        public void DialogOpensThroughKontrolaDijalogaAndClosesOnItsXButton()
        {
            Game game = TestGame.New();
            GameObject dialog = null;
            Engine.Build(() =>
            {
                Kit.Cameras();
                GameObject control = Kit.Script<KontrolaDijaloga>("KontrolaDijaloga");
                dialog = Kit.Script<NotEnoughCoinsDijalog>("NotEnoughCoinsDijalog", Kit.Hud("Dijalozi"), false);
                Kit.Button("xDugmeNotEnough", dialog);
                Wiring.Array(control.GetComponent<KontrolaDijaloga>(), "dijaloziSvi", "NotEnoughCoinsDijalog");
                Wiring.Array(Object.FindObjectOfType<KontrolaZvuka>() ?? Kit.Script<KontrolaZvuka>(Kit.Obj("Zvuci")), "Zvuci", Wiring.Numbered("Zvuk", 1));
                Wiring.Fill();
            });
            game.Wait(0.1f);

            Object.FindObjectOfType<KontrolaDijaloga>().PrikaziDijalog(0);
            game.Wait(0.1f);
            Assert.True(dialog.activeSelf);
            Assert.True(KontrolaDijaloga.aktivanDijalog);

            Assert.True(game.Tap("xDugmeNotEnough"));
            Assert.False(dialog.activeSelf);
            Assert.False(KontrolaDijaloga.aktivanDijalog);
        }
    }
}
