/*
 * Shows one of several "install this other game" panels and, on confirmation, logs an event and
 * asks the Android activity to open that game. OnEnable picks the panel from the static
 * indexAppToUnlock, which a caller must set before enabling the object. OnEnable also raises the
 * shared KontrolaDijaloga.aktivanDijalog flag, and OnDisable clears it. Update turns a press and a
 * release over the same collider into a click using RaycastFunct2DCamera, animates the button
 * through AnimacijaDugmeta and routes the click to KlikNa2DObjekat. Escape and resuming the app
 * both close the dialogs.
 */
using UnityEngine;

public class InstallAppToUnlockDijalog : MonoBehaviour {
    public KontrolaDijaloga kontrolaDijaloga;

    public Camera HudCamera;
    private string rez2dKamera;

    /// <summary>
    /// Index into gamesToUnlock and into the 0..5 id table in OtvoriExternuIgru; it is static so a
    /// caller can set it before this dialog is enabled.
    /// </summary>
    public static int indexAppToUnlock = 0;

    public KontrolaZvuka kojiZvuk;
    /// <summary>
    /// Name of the object pressed last; AnimacijaDugmeta stores it on press so the release can
    /// clear the same button's animation.
    /// </summary>
    string pom = string.Empty;
    public GameObject[] gamesToUnlock;
    void OnEnable()
    {
        SetGameToUnlock(indexAppToUnlock);

        KontrolaDijaloga.aktivanDijalog = true;
    }
    void OnDisable()
    {
        KontrolaDijaloga.aktivanDijalog = false;
    }

    /// <summary>
    /// Deactivates every panel, then activates only the one at index, so exactly one panel stays
    /// visible; an index outside the array throws after all panels are already hidden.
    /// </summary>
    public void SetGameToUnlock(int index)
    {
        for (int i = 0; i < gamesToUnlock.Length; i++)
        {
            gamesToUnlock[i].SetActive(false);
        }
        gamesToUnlock[index].SetActive(true);
    }

    /// <summary>
    /// Returns the index after the last active panel and wraps to 0. With 6 panels, active 2 gives
    /// 3 and active 5 gives 0; with no panel active, temp stays -1 and becomes 0.
    /// </summary>
    int getTempPlus()
    {
        int temp = -1;
        for (int i = 0; i < gamesToUnlock.Length; i++)
        {
            if (gamesToUnlock[i].activeInHierarchy)
            {
                temp = i;
            }
        }
        if (temp >= gamesToUnlock.Length - 1)
        {
            temp = 0;
        }
        else
        {
            temp++;
        }
        return temp;
    }
    /// <summary>
    /// Mirror of getTempPlus that steps backwards: active 3 gives 2, active 0 wraps to Length - 1,
    /// and no active panel (-1) also gives Length - 1.
    /// </summary>
    int getTempMinus()
    {
        int temp = -1;
        for (int i = 0; i < gamesToUnlock.Length; i++)
        {
            if (gamesToUnlock[i].activeInHierarchy)
            {
                temp = i;
            }
        }
        if (temp <= 0)
        {
            temp = gamesToUnlock.Length - 1;
        }
        else
        {
            temp--;
        }
        return temp;
    }
    void Update()
    {
        // While Komunikacija.Chartboost is set, Escape is forwarded to the Komunikacija object as
        // SkloniChartboost and the dialog stays open; otherwise Escape closes all dialogs.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrolaDijaloga.UgasiDijaloge();
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {

            // A click counts only when the release hits the same object name as the press.
            // Pressing and releasing over nothing gives two empty strings, which also match.
            string rez2dKamera1 = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == rez2dKamera1)
            {

                KlikNa2DObjekat(rez2dKamera1);

            }
            // Clears the pressed state on every release, whether or not the release counted as a
            // click.
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    // ovo zovem kada kliknem na neki objekat sa kolajderom 
    void KlikNa2DObjekat(string imeObjekta)
    {
        // Plays sound 0 for every counted click, including a click on empty space that matches no
        // button below.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme")
        {
            kontrolaDijaloga.UgasiDijaloge();

        }

        else if (imeObjekta == "OkDugme")
        {
            // OtvoriExternuIgru runs before the dialogs close, so it still reads indexAppToUnlock
            // and sends its messages while this object is active.
            OtvoriExternuIgru();
            kontrolaDijaloga.UgasiDijaloge();
        }
    }
    /// <summary>
    /// pause is false when the app resumes, so returning to the app closes the dialogs.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            kontrolaDijaloga.UgasiDijaloge();
        }
    }
    void OtvoriExternuIgru()
    {
        string idIgrice = string.Empty;
        string gameName = string.Empty;
        // Maps indexAppToUnlock to the id sent to Java and the name used in the event. For
        // example, 2 gives id "12" and event "Install_Panda_to_unlock_item", and any other index
        // leaves both empty. The mapping follows the static index, not whichever panel is active.
        if (indexAppToUnlock == 0)
        {
            idIgrice = "10";
            gameName = "Emma";
        }
        if (indexAppToUnlock == 1)
        {
            idIgrice = "11";
            gameName = "Dog2";
        }
        if (indexAppToUnlock == 2)
        {
            idIgrice = "12";
            gameName = "Panda";
        }
        if (indexAppToUnlock == 3)
        {
            idIgrice = "13";
            gameName = "Zub";
        }
        if (indexAppToUnlock == 4)
        {
            idIgrice = "14";
            gameName = "Slonce";
        }
        if (indexAppToUnlock == 5)
        {
            idIgrice = "15";
            gameName = "Dog";
        }
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Install_" + gameName + "_to_unlock_item");
        }
        // Gets the current Unity Android activity and calls its Java method OtvoriIgricu with the
        // id; the using blocks dispose both Java references afterwards.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("OtvoriIgricu", idIgrice);
            }
        }



    }
    // animacija dugmeta 
    void AnimacijaDugmeta(string arg, int on)
    {

        // on == 0 means press: store the name and set dugmePritisnuto to true. Any other value
        // means release, which uses the stored pom and ignores arg.
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }

        }
        else if (GameObject.Find(pom) != null)
        {
            if (GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    /// <summary>
    /// Casts a 3D physics ray from HudCamera through the screen point, up to 30 units. Returns the
    /// hit object's name, or an empty string on a miss, so buttons are told apart only by their
    /// names.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
