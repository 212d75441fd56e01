/*
 * Switches the tutorial between rooms and the naming screen by giving the 3D and HUD screen
 * controllers the same command; Start opens the living room. Each room method turns on the
 * transition object and passes one ime_sobe value, cast to int, to both controllers so the scene
 * and the HUD stay in step, while UpaliNameYourPet turns both off before showing the name screen.
 */
using UnityEngine;

public class KontrolaProtokaKrozEkraneTut : MonoBehaviour
{

    public KontrolaEkrana3D ekrani3d;
    public KontrolaEkranaHUD hudEkrani;
    /// <summary>
    /// Set to true by the kitchen's skip-button handler.
    /// </summary>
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
        ekrani3d.PromeniSobu((int)ime_sobe.Dnevna);
        hudEkrani.PromeniSobu((int)ime_sobe.Dnevna);
    }
    public void UpaliSobuKuhinju()
    {
        tranzicijaGame.SetActive(true);
        ekrani3d.PromeniSobu((int)ime_sobe.Kuhinja);
        hudEkrani.PromeniSobu((int)ime_sobe.Kuhinja);
    }
    public void UpaliSobuKupatilo()
    {
        tranzicijaGame.SetActive(true);
        ekrani3d.PromeniSobu((int)ime_sobe.Kupatilo);
        hudEkrani.PromeniSobu((int)ime_sobe.Kupatilo);
    }
    public void UpaliSobuSpavacu()
    {
        tranzicijaGame.SetActive(true);
        ekrani3d.PromeniSobu((int)ime_sobe.Spavaca);
        hudEkrani.PromeniSobu((int)ime_sobe.Spavaca);
        
    }
}
