/*
 * Moves the object toward target at speed units per second and destroys it unistisepoosle seconds
 * (0.8 by default) after each enable.
 */
using UnityEngine;
using System.Collections;

public class KretanjeZvezdica : MonoBehaviour {

	public Vector3 target;
	public float speed;
	public float unistisepoosle = 0.8f;


	void OnEnable(){
        StartCoroutine("UnistiSe");
	}
    IEnumerator UnistiSe()
    {
        yield return new WaitForSeconds(unistisepoosle);
        Destroy(gameObject);
    }
	void Update () {
		float step = speed * Time.deltaTime;
		
		// MoveTowards stops at target rather than overshooting it.
		transform.position = Vector3.MoveTowards(transform.position,target, step);
		
		
	}
	
	
}
