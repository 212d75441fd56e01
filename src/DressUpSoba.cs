using UnityEngine;

/// <summary>
/// The dress-up room (room 8: 8ChangeDressUpSoba2dVelika for the big pet, 8ChangeDressUpSoba2dMala for the small one).
/// </summary>
public class DressUpSoba : MonoBehaviour
{
    /// <summary>
    /// Set when the clothes were changed; the rooms play the pet's reaction once and clear it.
    /// </summary>
    public static bool promenioOdecu = false;

    public Camera HudCamera;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    string pritisnut = string.Empty;

    /// <summary>
    /// The badge: clothes, eyes, glasses, hats and skins that the current level unlocked.
    /// </summary>
    public int VratiBrojkuNotifikacijeDressUp()
    {
        return GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>().BrojNovihItema(LevelKontroler.Ikonica.Skin,
            LevelKontroler.Ikonica.Outfit, LevelKontroler.Ikonica.Oci, LevelKontroler.Ikonica.Naocare, LevelKontroler.Ikonica.Kape);
    }

    /// <summary>
    /// After the installed-apps check: the dress-up badge is counted again.
    /// </summary>
    public void ProveriDeo()
    {
        GameObject.Find("PozicijePandePoSobama").SendMessage("ProveriNotifikacijeDressUp");
    }

    /// <summary>
    /// The x and Back return to the room it was opened from (kojaSoba is left unchanged by this room).
    /// </summary>
    void Update()
    {
        if (SettingsEkran.Klik(HudCamera, ref pritisnut) == "xDugme" || Input.GetKeyUp(KeyCode.Escape))
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
        }
    }
}
