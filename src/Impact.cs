/*
 * Any trigger entry ends the round by messaging KrajIgre to Kontrola.
 */
using UnityEngine;

public class Impact : MonoBehaviour
{
	void OnTriggerEnter(Collider col)
	{
		Debug.Log("kraj igre");
		GameObject.Find("Kontrola").SendMessage("KrajIgre");
	}
}
