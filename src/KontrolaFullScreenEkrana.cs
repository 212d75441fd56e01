/*
 * Shows one full-screen screen by index and hides the rest. A static flag records whether any of
 * them is showing.
 */
using UnityEngine;

public class KontrolaFullScreenEkrana : MonoBehaviour
{
    public GameObject[] ekraniFullScreen;
    public static bool ukljucenFullScreenEkran = false;

    void Start()
    {
    }

    public void UkljuciEkran(int ekran)
    {
        Debug.Log("Ukljuci Ekran" + ekran);
        // The flag is set only when an element matches. An out-of-range index hides all screens
        // and leaves the flag as it was, while UgasiSveEkrane always clears it.
        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            if(i == ekran) {
                ekraniFullScreen[i].SetActive(true);
                ukljucenFullScreenEkran = true;
            }
            else {
                ekraniFullScreen[i].SetActive(false);
            }

        }
    }

    public void UgasiSveEkrane()
    {
        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            ekraniFullScreen[i].SetActive(false);
        }
        ukljucenFullScreenEkran = false;
    }
}
