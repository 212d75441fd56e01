/*
 * Shows exactly one of three icon objects on each enable, chosen from the language string saved
 * under the "jezik" PlayerPrefs key; ikonice needs at least three entries.
 */
using UnityEngine;

public class PodesiNewItem : MonoBehaviour
{
    public GameObject[] ikonice;

	void OnEnable ()
    {
        string jezk = PlayerPrefs.GetString("jezik");
        if (jezk == "Ruski")
        {
            ikonice[0].SetActive(false);
            ikonice[1].SetActive(false);
            ikonice[2].SetActive(true);
        }
        else if (jezk == "Srpski" || jezk == "Hrvatski" || jezk == "Portugalski")
        {
            ikonice[0].SetActive(false);
            ikonice[1].SetActive(true);
            ikonice[2].SetActive(false);
        }
        else
        {
            // Any other stored language, or no saved key at all, shows the first icon.
            ikonice[0].SetActive(true);
            ikonice[1].SetActive(false);
            ikonice[2].SetActive(false);
        }
     }
}
