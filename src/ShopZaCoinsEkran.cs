using UnityEngine;

/// <summary>
/// The coin shop screen (ekran.CoinsShop).
/// </summary>
public class ShopZaCoinsEkran : MonoBehaviour
{
    public static bool tryOtherGames = false;
    public static bool miniGamesIzShopa = false;

    public void GoogleInviteSuccess()
    {
    }

    public void PodesiDugmicePosleProvere()
    {
    }
}
