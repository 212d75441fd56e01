/*
 * Deactivates its own object vreme seconds after each enable, 0.7 by default.
 */
using UnityEngine;
using System.Collections;

public class UgasiSe : MonoBehaviour
{
	public float vreme = .7f;
	
	void OnEnable()
	{
		StartCoroutine("Gasi");
	}
	
	IEnumerator Gasi()
	{
		yield return new WaitForSeconds(vreme);
		gameObject.SetActive(false);
	}
}
