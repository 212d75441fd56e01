/*
 * Once at start, it moves the object's x to the right or left screen edge of the main camera at
 * depth daljinaOdKamere. The object keeps its own y and z.
 */
using UnityEngine;

public class ZalepiNaGlavnuKameru : MonoBehaviour 
{
	public float daljinaOdKamere;
	public bool desnaStrana = true;
	
	void Start () 
	{
		Vector3 kraj;

		if(desnaStrana)
		{
			// Screen y 0 is used, but only x of the result is applied below.
			kraj = Camera.main.ScreenToWorldPoint (new Vector3 (Screen.width, 0, daljinaOdKamere));
		}
		else
		{
			kraj = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, daljinaOdKamere));
		}

		transform.position = new Vector3 (kraj.x, transform.position.y, transform.position.z);
		
	}

}
