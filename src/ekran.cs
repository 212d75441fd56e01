/// <summary>
/// Full-screen menus by index into KontrolaFullScreenEkrana.ekraniFullScreen. KontrolaProtokaKrozEkrane
/// opens 3 (level info), 8 (language), 12 (level up, new item) and 16 (level up, growing) by number.
/// </summary>
public enum ekran
{
    Subscribe = 0,
    SaveEkran = 1,
    LoadEkran = 2,
    Igrice = 4,
    Settings = 5,
    CoinsShop = 6,
    HowToPlay = 7,
    LegalAndSupport = 9,
    Privacy = 10,
    Credits = 11,
    Share = 13,
    LevelUp = 14,
    Frizider = 15,
    BuyFullGame = 17,
    SpecialOffer = 18
}
