/// <summary>
/// Dialogs by index into KontrolaDijaloga.dijaloziSvi. RewardGames is 6, the one dialog that keeps
/// the sound played just before it.
/// </summary>
public enum DijalogKoji
{
    MoraProcitaajDijalog,
    Sargarepa,
    ToTiredToPlay,
    GreskaUSnimanjuNaClaud,
    ProveriNetIliClaud,
    UspesnoSnimljenoNaClaud,
    RewardGames,
    TryThese,
    Rate1,
    Rate2,
    NotEnoughCoins,
    LockedUntilLevel,
    WatchVideoSoon,
    MikrofonIOS,
    VolUp,
    IpakResavaProblem,
    PermisujuNotifikacije,
    BolestanPesDijalog,
    PosleKupovine,
    ExitDijalog,
    InstallAppDijalog
}
