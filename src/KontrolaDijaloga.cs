/*
 * Shows one dialog from dijaloziSvi by index and hides all the others, or hides every dialog.
 * Opening a dialog stops the character's listening, waiting and speech bubbles.
 */
using UnityEngine;
using System.Collections;

public class KontrolaDijaloga : MonoBehaviour
{
    public static bool aktivanDijalog = false;
    public KontrolaAnimacija animacije;
    public GameObject[] dijaloziSvi;
    public KontrolaZvuka pustiZvuk;
    public GameObject sve3D;

    public void PrikaziDijalog(int dijalog)
    {
        if (animacije.isActiveAndEnabled == true)
        {
            animacije.UgasiSlushanje();
        }
        animacije.ZaustaviCekanje(1);
        animacije.UgasiSveBubbles();
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if (i == dijalog)
            {
                dijaloziSvi[i].SetActive(true);
            }
            else
            {
                dijaloziSvi[i].SetActive(false);
            }
        }
        // Every dialog except RewardGames stops all sounds 0.2 s later. The sound started just
        // before the reward dialog therefore keeps playing.
        if (dijalog != (int)DijalogKoji.RewardGames)
        {
            StartCoroutine("ZaustaviSveZvuke");
        }
    }

    IEnumerator ZaustaviSveZvuke()
    {
        yield return new WaitForSeconds(0.2f);
        pustiZvuk.ZaustaviSveZvuke();
    }

    public void UgasiDijaloge()
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            dijaloziSvi[i].SetActive(false);
        }
        // Closing restores normal time. The idle animation plays only when the 3D root is visible.
        Time.timeScale = 1f;
        if (sve3D.activeInHierarchy == true)
        {
            animacije.PustiIdle("gasenjeDijaloga");
        }
    }

}
