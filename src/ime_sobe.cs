/// <summary>
/// Rooms by index into KontrolaEkrana3D and KontrolaEkranaHUD: 0-3 the house, 4-7 the decoration
/// rooms, 8 dress-up, then the side rooms.
/// </summary>
public enum ime_sobe
{
    Dnevna,
    Kuhinja,
    Kupatilo,
    Spavaca,
    Dekoracija,
    DekoracijaKuhinja,
    DekoracijaKupatilo,
    DekoracijaSpavacaSoba,
    DresUp,
    MuzickaSoba,
    KlavirSoba,
    PKMsoba,
    FotoAparatSoba
}
