using UnityEngine;
using System.Globalization;
using System.IO;

/// <summary>
/// The load-game screen: loads a saved game's progress. The saves are the
/// persistentDataPath/playerInfoN.dat files that the cloud leaves; Komunikacija counts them and
/// reports the count here (object "SaveGame", PodesiLoadSaveEkranNaPocetku). A save holds one
/// PlayerPrefs value a line: "int|float|string key value".
/// </summary>
public class LoadGameEkran : MonoBehaviour
{
    public Camera HudCamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    /// <summary>Shown only while there is a save to load; it opens AreYouSureToLoad.</summary>
    public GameObject LoadDugme;
    public GameObject AreYouSureToLoad;

    int brojProgresa;
    string pritisnut = string.Empty;

    void OnEnable()
    {
        PodesiLoadSaveEkranNaPocetku(PlayerPrefs.GetInt("brojSacuvanihProgresa", 0));
    }

    public void PodesiLoadSaveEkranNaPocetku(int broj)
    {
        brojProgresa = broj;
        LoadDugme.SetActive(broj > 0);
    }

    /// <summary>Loads the newest save (playerInfo{count}.dat) and restarts the main scene on it.</summary>
    public void UcitajProgress()
    {
        foreach (string red in File.ReadAllLines(Application.persistentDataPath + "/playerInfo" + brojProgresa.ToString() + ".dat"))
        {
            string[] deo = red.Split(new char[] { ' ' }, 3);
            if (deo[0] == "int")
            {
                PlayerPrefs.SetInt(deo[1], int.Parse(deo[2], CultureInfo.InvariantCulture));
            }
            else if (deo[0] == "float")
            {
                PlayerPrefs.SetFloat(deo[1], float.Parse(deo[2], CultureInfo.InvariantCulture));
            }
            else if (deo[0] == "string")
            {
                PlayerPrefs.SetString(deo[1], deo[2]);
            }
        }
        PlayerPrefs.Save();
        GPlaySkripta.mozeDisable = false;
        Application.LoadLevel(1);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            kontrolaProtoka.UpaliSettings();
        }
        KlikNa2DObjekat(SettingsEkran.Klik(HudCamera, ref pritisnut));
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeLoadGame")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "LoadDugme")
        {
            kojiZvuk.PustiZvuk(0);
            AreYouSureToLoad.SetActive(true);
        }
    }
}
