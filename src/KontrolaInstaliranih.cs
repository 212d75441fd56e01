/*
 * Shows which entries in two parallel icon arrays are installed, based on a message string of 'i'
 * and 'n' characters, and stores each index's state in PlayerPrefs under "InstaliranaIgrica" plus
 * the index. When the component is enabled, and whenever the app resumes, it sends ProveriDownload
 * to the "Komunikacija" object. After updating the icons, PodesiIkonice sends ProveriDeo to a
 * dress-up room object. Half a second after Start, a Google Play sign-in message is sent once per
 * PlayerPrefs store.
 */
using UnityEngine;
using System.Collections;

public class KontrolaInstaliranih : MonoBehaviour
{
	/// <summary>
	/// DecaIkonice and DecaIkoniceInstalirane are read together by index, so the second array needs
	/// at least as many elements as the first.
	/// </summary>
	public GameObject[] DecaIkonice;
	public GameObject[] DecaIkoniceInstalirane;

	void Start()
	{	
		StopCoroutine("LogujSeGoogle");
		StartCoroutine("LogujSeGoogle");
	}
    IEnumerator LogujSeGoogle()
    {
        yield return new WaitForSeconds(0.5f);
        // The key is saved before the message is sent, so the one attempt is used up even when no
        // GooglePlay object is found.
        if (!PlayerPrefs.HasKey("LogujSeJednom"))
        {
            PlayerPrefs.SetString("LogujSeJednom","sss");
            if(GameObject.Find("GooglePlay")!=null)
                GameObject.Find("GooglePlay").SendMessage("LogujSeIzMiniGames",false);
        }
    }

    void OnEnable()
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriDownload");
        }
    }
    void OnApplicationPause(bool paused)
    {
        // Only resuming (paused is false) triggers the check. Pausing does nothing.
        if(!paused)
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ProveriDownload");
            }
    }
    public void PodesiIkonice(string poruka)
    {

        // A message shorter than 6 characters gets one 'n' added. For example, "iinin" becomes
        // "iininn", so index 5 reads as not installed.
        if (poruka.Length < 6)
        {
            poruka = poruka + "n";
        }
        for (int i = 0; i < DecaIkonice.Length; i++)
        {
            // 'i' shows the installed icon and hides the plain one. Any other character counts as
            // not installed.
            if (poruka[i] == 'i')
            {
                DecaIkonice[i].SetActive(false);
                DecaIkoniceInstalirane[i].SetActive(true);
                PlayerPrefs.SetString("InstaliranaIgrica" + i, "i");
          
            }
            else
            {
                DecaIkonice[i].SetActive(true);
                DecaIkoniceInstalirane[i].SetActive(false);
                PlayerPrefs.SetString("InstaliranaIgrica" + i, "n");
            }
        }
        
        // Only one room gets ProveriDeo. It is the large one if found, and the small one is looked
        // up only when the large one is not found.
        if (GameObject.Find("8ChangeDressUpSoba2dVelika") != null)
        {
            if (GameObject.Find("8ChangeDressUpSoba2dVelika").activeInHierarchy)
            {
                GameObject.Find("8ChangeDressUpSoba2dVelika").SendMessage("ProveriDeo");
            }
        }
        else
        {
            if (GameObject.Find("8ChangeDressUpSoba2dMala") != null)
            {
                if (GameObject.Find("8ChangeDressUpSoba2dMala").activeInHierarchy)
                {
                    GameObject.Find("8ChangeDressUpSoba2dMala").SendMessage("ProveriDeo");
                }
            }
        }
    }
    void ProveriDobitak(string poruka)
    {
        string s = string.Empty;
        int brojac = 0;
        for (int i = 0; i < DecaIkonice.Length; i++)
        {
            if (poruka[i] == 'i') {

                // Only entries stored as "n", or never stored (which defaults to "n"), are marked
                // "i" and counted in brojac. Entries already stored as "i" add 'n' to s.
                if (PlayerPrefs.GetString("InstaliranaIgrica" + i, "n") == "n")
                {
                    PlayerPrefs.SetString("InstaliranaIgrica" + i, "i");
                    brojac = brojac + 1;
                    s = s + "i";
                }
                else
                {
                    s = s + "n";
                }

            }
            else {
                s = s + "n";
            }
        }
    }
}
