/// <summary>
/// Named sounds by index into KontrolaZvuka.Zvuci, past the indices the scripts play by number.
/// </summary>
public enum zvukEnum
{
    gotovaSobaPotvrda = 98
}
