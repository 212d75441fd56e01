using UnityEngine;

/// <summary>
/// Holds the coin balance and animates displayed counters toward it. The displayed value, not the
/// target, is what the counting saves; a pause saves the target.
/// </summary>
public class CoinsKontroler : MonoBehaviour
{
    public Camera HudCamera;
    public static int brojKoina = 1000;

    private int trenutnoPrikazanBroj;
    public TextMesh[] brojCoinaTextovi;
    private float vremePromene;
    private bool pauza;
    void Start()
    {
        // A missing save starts the balance at 500.
        brojKoina = PlayerPrefs.GetInt("brojKoina", 500);
        trenutnoPrikazanBroj = brojKoina;
        for (int i = 0; i < brojCoinaTextovi.Length; i++)
        {
            brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
        }
        // Set once at start, so the resume refresh runs only after Start has run.
        pauza = true;
    }

    public void PovecajBrojKoina(int broj)
    {
        Debug.Log("Povecavam broj koina");
        brojKoina += broj;
        // Saving here persists only what Update last wrote. The new target is stored as the
        // counter moves.
        PlayerPrefs.Save();
    }

    public void OsveziBrojKoina()
    {
        brojKoina = PlayerPrefs.GetInt("brojKoina", 500);
    }

    public void SmanjiBrojKoina(int broj)
    {
        brojKoina -= broj;
    }

    /// <summary>
    /// The check also spends coins: on success it deducts immediately. A cost equal to the balance
    /// succeeds and leaves 0.
    /// </summary>
    public bool ProveriDaLiImaDovoljnoKoina(int broj)
    {
        if (broj <= brojKoina)
        {
            brojKoina -= broj;
            return true;
        }
        return false;
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // The screen point is offset along the z axis before casting. Hits are limited to 30 units
        // and return an empty name on a miss.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.N))
        {
            PovecajBrojKoina(1000);
        }

        // Counts up at most once per 0.01 s. Steps shrink as it nears the target: a 1200 gap moves
        // by 400, a 300 gap by 10, a 50 gap by 5, small gaps by 1.
        if (trenutnoPrikazanBroj < brojKoina && Time.time - vremePromene > 0.01f)
        {
            vremePromene = Time.time;
            if (brojKoina - trenutnoPrikazanBroj > 500)
            {
                trenutnoPrikazanBroj += 400;
            }
            else if (brojKoina - trenutnoPrikazanBroj > 100)
            {
                trenutnoPrikazanBroj += 10;
            }
            else if (brojKoina - trenutnoPrikazanBroj > 10)
            {
                trenutnoPrikazanBroj += 5;
            }
            else
            {
                trenutnoPrikazanBroj += 1;
            }

            for (int i = 0; i < brojCoinaTextovi.Length; i++)
            {
                brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
            }

            // Saving the shown value means quitting mid-animation without a pause stores a partial
            // total.
            PlayerPrefs.SetInt("brojKoina", trenutnoPrikazanBroj);
        }
        else if (trenutnoPrikazanBroj > brojKoina && Time.time - vremePromene > 0.01f)
        {
            vremePromene = Time.time;
            // Counts down in steps of 50, 10, 5 or 1.
            if (trenutnoPrikazanBroj - brojKoina > 500)
            {
                trenutnoPrikazanBroj -= 50;
            }
            else if (trenutnoPrikazanBroj - brojKoina > 100)
            {
                trenutnoPrikazanBroj -= 10;
            }
            else if (trenutnoPrikazanBroj - brojKoina > 10)
            {
                trenutnoPrikazanBroj -= 5;
            }
            else
            {
                trenutnoPrikazanBroj -= 1;
            }

            for (int i = 0; i < brojCoinaTextovi.Length; i++)
            {
                brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
            }

            PlayerPrefs.SetInt("brojKoina", trenutnoPrikazanBroj);
        }
    }

    void OnApplicationPause(bool paused)
    {
        // On pause the target is saved, so the counting not yet done is kept. On resume, reloads
        // the saved total (with what the activity added meanwhile) and snaps the display to it.
        if (pauza && paused)
        {
            PlayerPrefs.SetInt("brojKoina", brojKoina);
        }
        if (pauza && !paused)
        {
            brojKoina = PlayerPrefs.GetInt("brojKoina", 500);
            trenutnoPrikazanBroj = brojKoina;
            for (int i = 0; i < brojCoinaTextovi.Length; i++)
            {
                brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
            }
        }
    }
}
