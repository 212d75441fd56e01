/*
 * On each enable, activates dete1 or dete2 at even odds, leaving the other one unchanged.
 */
using UnityEngine;

public class Muzika : MonoBehaviour {

	public GameObject dete1;
	public GameObject dete2;

	void OnEnable ()
	{
		if(Random.Range(0,100)<50)
		{
			dete1.SetActive(true);
		}
		else
		{
			dete2.SetActive(true);
		}
	}
	
}
