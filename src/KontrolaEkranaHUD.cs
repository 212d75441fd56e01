/*
 * The HUD side of a room switch: activates the 2D panel at the given index in sobe2D and
 * deactivates the rest.
 */
using UnityEngine;

public class KontrolaEkranaHUD : MonoBehaviour
{
    public GameObject[] sobe2D;

    private void UkljuciSobu(int soba)
    {
        // An index outside the array leaves every panel hidden.
        for (int i = 0; i < sobe2D.Length; i++)
        {
            if (soba == i)
            {
                sobe2D[i].SetActive(true);
            }
            else
            {
                sobe2D[i].SetActive(false);
            }
        }
    }

    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    private void UgasiSveSobe()
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
            sobe2D[i].SetActive(false);
        }
    }

    public void UgasiSve()
    {
        UgasiSveSobe();
    }
}
