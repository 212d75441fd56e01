using UnityEngine;

/// <summary>
/// Switches rooms by index: 0 living room, 1 kitchen, 2 bathroom, 3 bedroom. The 3D and HUD screens
/// always get the same index, after the transition object is turned on.
/// </summary>
public class KontrolaProtokaKrozEkraneTut : MonoBehaviour
{

    public KontrolaEkrana3D ekrani3d;
    public KontrolaEkranaHUD hudEkrani;
    public static bool skipovaoTut = false;
   public GameObject tranzicijaGame;

    public GameObject nameEkran;
    void Start()
    {
        UpaliSobuDnevnu();
    }
    public void UpaliNameYourPet()
    {
        ekrani3d.UgasiSve();
        hudEkrani.UgasiSve();
        nameEkran.SetActive(true);

    }
    public void UpaliSobuDnevnu()
    {
        tranzicijaGame.SetActive(true);
        ekrani3d.PromeniSobu(0);
        hudEkrani.PromeniSobu(0);
    }
    public void UpaliSobuKuhinju()
    {
        tranzicijaGame.SetActive(true);
        ekrani3d.PromeniSobu(1);
        hudEkrani.PromeniSobu(1);
    }
    public void UpaliSobuKupatilo()
    {
        tranzicijaGame.SetActive(true);
        ekrani3d.PromeniSobu(2);
        hudEkrani.PromeniSobu(2);
    }
    public void UpaliSobuSpavacu()
    {
        tranzicijaGame.SetActive(true);
        ekrani3d.PromeniSobu(3);
        hudEkrani.PromeniSobu(3);
        
    }
}
