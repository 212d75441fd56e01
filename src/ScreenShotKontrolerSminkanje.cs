using UnityEngine;

/// <summary>
/// The makeup scene's photo button: the main scene's screenshot, which opens the makeup scene's own
/// share screen in place of the makeup menu.
/// </summary>
public class ScreenShotKontrolerSminkanje : ScreenShotKontroler
{
    public GameObject sminkanjeEkran;
    public GameObject shareEkran;
    public AudioSource zvukSlikanja;

    protected override void PustiZvukSlikanja()
    {
        zvukSlikanja.Play();
    }

    protected override void UpaliShare()
    {
        sminkanjeEkran.SetActive(false);
        shareEkran.SetActive(true);
    }
}
