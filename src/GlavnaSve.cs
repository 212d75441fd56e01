/*
 * Keeps one screen of Ekrani active: index 1 at start, then whichever index UkljuciEkran parses
 * from its string.
 */
using UnityEngine;

public class GlavnaSve : MonoBehaviour
{
	public GameObject[] Ekrani;
	
	void Start()
	{
		Ekrani[1].SetActive(true);
	}
	
	public void UkljuciEkran(string pom)
	{
		int indeks = int.Parse(pom);
		for (int i = 0; i < Ekrani.Length; i++)
		{
			if (i == indeks)
			{
				Ekrani[i].SetActive(true);
			}
			else
			{
				Ekrani[i].SetActive(false);
			}
		}
	}
}
