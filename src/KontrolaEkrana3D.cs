/*
 * Activates one 3D room from sobe3D by its ime_sobe index and deactivates the rest. It also
 * toggles the living-room extras and the shared 3D root. Decoration rooms keep their own room
 * object active but hide sve3D.
 */
using UnityEngine;

public class KontrolaEkrana3D : MonoBehaviour
{
    public GameObject[] sobe3D;
    public GameObject sve3D;
    public GameObject TriDModel;
    public GameObject dodaciDnevna;

    void Start()
    {
    }

    private void UkljuciSobu(int soba)
    {
        Debug.Log("ukljucuje 3d sobu: " + soba);
        // The extras are shown only for Dnevna and Dekoracija.
        if (soba == (int)ime_sobe.Dnevna || soba == (int)ime_sobe.Dekoracija)
        {
            dodaciDnevna.SetActive(true);
        }
        else
        {
            dodaciDnevna.SetActive(false);
        }
        for (int i = 0; i < sobe3D.Length; i++)
        {
            if (soba == i)
            {
                // Any index from Dekoracija through DekoracijaSpavacaSoba hides sve3D, and all
                // others show it. An index past the array end leaves sve3D unchanged and hides
                // every room.
                if (soba >= (int)ime_sobe.Dekoracija && soba <= (int)ime_sobe.DekoracijaSpavacaSoba)
                {
                    sve3D.SetActive(false);
                }
                else
                {
                    sve3D.SetActive(true);
                }

                sobe3D[i].SetActive(true);
            }
            else
            {
                sobe3D[i].SetActive(false);
            }
        }
    }

    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    private void UgasiSveSobe()
    {
        for (int i = 0; i < sobe3D.Length; i++)
        {
            sobe3D[i].SetActive(false);
        }
        dodaciDnevna.SetActive(false);
    }

    public void UgasiSve()
    {
        // UgasiSveSobe leaves sve3D as it is, so the root is hidden separately here.
        UgasiSveSobe();
        sve3D.SetActive(false);
    }
}
