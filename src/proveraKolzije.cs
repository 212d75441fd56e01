/*
 * Spawns a splash at each particle hit, placed at the other object's x, this object's y and a z of
 * -0.2.
 */
using UnityEngine;

public class proveraKolzije : MonoBehaviour {
    public GameObject splash;
    Vector3 pozDole;

    void Start(){
	
	}


void OnParticleCollision(GameObject other) 
{
    Debug.Log(" pena "+other.transform.name);
    pozDole = new Vector3(other.transform.position.x,gameObject.transform.position.y, -0.2f);
    Instantiate(splash, pozDole, gameObject.transform.rotation);
}
}
