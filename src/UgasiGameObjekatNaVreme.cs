/*
 * Deactivates its game object vreme seconds after each enable, or at once through UgasiOdmah,
 * which first stops the pending timer.
 */
using UnityEngine;
using System.Collections;

public class UgasiGameObjekatNaVreme : MonoBehaviour 
{
    public float vreme=1;
    void OnEnable()
    {
        StartCoroutine("Ugasi");
    }

    public void UgasiOdmah()
    {
        StopCoroutine("Ugasi");
        gameObject.SetActive(false);
    }
    IEnumerator Ugasi()
    {
        yield return new WaitForSeconds(vreme);
        gameObject.SetActive(false);
    }

}
