/*
 * Logs every trigger contact and hides the entering object when it is named ZubiStroka.
 */
using UnityEngine;

public class KolizijaSaStrokomNaZubima : MonoBehaviour
{

	void OnTriggerEnter(Collider other)
	{
        Debug.Log("Kolizijapena " + other.gameObject.name);
        if (other.gameObject.name == "ZubiStroka")
		{
            other.gameObject.SetActive(false);
		}
	}
}
