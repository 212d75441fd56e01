using UnityEngine;
using System.Collections;

/// <summary>
/// Camera effects that play with the pet's reactions: the camera filters on the main camera, off
/// until one of them is picked at random and played for trajanje seconds.
/// </summary>
public class KameraEfekti : MonoBehaviour
{
    public MonoBehaviour[] efekti;
    /// <summary>
    /// The magic carrot blocks clicks for 10.6 s and plays the effect 5.65 s in, so it ends with
    /// the carrot after 4.95 s.
    /// </summary>
    public float trajanje = 4.95f;

    public void PustiEfekatNaRandom()
    {
        for (int i = 0; i < efekti.Length; i++)
        {
            efekti[i].enabled = false;
        }
        StopCoroutine("UgasiEfekat");
        StartCoroutine("UgasiEfekat", Random.Range(0, efekti.Length));
    }

    IEnumerator UgasiEfekat(int koji)
    {
        efekti[koji].enabled = true;
        yield return new WaitForSeconds(trajanje);
        efekti[koji].enabled = false;
    }
}
