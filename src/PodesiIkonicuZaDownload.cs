/*
 * Hides every icon in nizIkonica and then shows only the one at index rb.
 */
using UnityEngine;

public class PodesiIkonicuZaDownload : MonoBehaviour
{
	public GameObject[] nizIkonica;
	public void PodesiIkonicu(int rb)
	{
		for (int i = 0; i < nizIkonica.Length; i++)
		{
			nizIkonica[i].SetActive(false);
		}
		nizIkonica[rb].SetActive(true);
	}
}
