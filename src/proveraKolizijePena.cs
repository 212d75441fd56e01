/*
 * Destroys its game object on the seventh particle collision; the first six only raise the kocnica
 * counter from 0 to 6.
 */
using UnityEngine;

public class proveraKolizijePena : MonoBehaviour 
{
    int kocnica;
    // Use this for initialization
    void Start()
    {

    }
    void OnParticleCollision(GameObject other) 
    {
        if (kocnica < 6)
        {
            kocnica += 1;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
}
