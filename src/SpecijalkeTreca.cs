/*
 * Shows textISlika together with the one Deca child whose index matches, or hides everything; an
 * out-of-range index still shows textISlika but no child.
 */
using UnityEngine;

public class SpecijalkeTreca : MonoBehaviour {
	public GameObject[] Deca;
	public GameObject textISlika;
	
	public void IskljuciSve()
	{
		textISlika.SetActive(false);
		for (int n=0; n<Deca.Length; n++)
		{
			Deca[n].SetActive(false);
		}
	}
	public void UkljuciDete(int dete)
	{
		textISlika.SetActive(true);
		for (int n=0; n<Deca.Length; n++)
		{
			if(n==dete)
			{
				Deca[n].SetActive(true);
			}
			else
			{
				Deca[n].SetActive(false);
			}
		}
	}
}
