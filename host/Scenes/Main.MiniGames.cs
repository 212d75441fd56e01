using System.Linq;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Main scene: the mini-games menu and the too-tired dialog.</summary>
        static void MiniGames(MainScene m)
        {
            // Entries Igra1-9 are the games (9 the rock-paper-scissors room), Igra10-15 the other apps; the list scrolls in sliderHolder.
            GameObject meni = m.Screen(ekran.Igrice);
            Kit.Script<MiniGamesEkran>(meni);
            Kit.Buttons(Kit.Obj("sliderHolder", meni), Enumerable.Range(1, 15).Select(i => "Igra" + i).ToArray());
            Kit.Buttons(meni, "xMiniDugme", "CoinsHolderDugme");
            m.Tekst("MiniGamesNaslov", meni, 86);
        }
    }
}
