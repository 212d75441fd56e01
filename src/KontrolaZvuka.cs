/*
 * Plays and stops AudioSources chosen by their index in Zvuci.
 */
using UnityEngine;

public class KontrolaZvuka : MonoBehaviour {
	public AudioSource[] Zvuci;

    public void PustiZvuk(int zvuk)
    {
        if(Zvuci[zvuk]!=null)
            Zvuci[zvuk].Play();
    }
public void PustiLoop(int zvuk)
    {
        // Starts only when the source is not already playing, so repeated calls do not restart a
        // loop. Unlike PustiZvuk, there is no null check.
        if(!Zvuci[zvuk].isPlaying)
            Zvuci[zvuk].Play();
    }

public void ZaustaviLoop(int zvuk)
    {
        Debug.Log("--------------------------------------------------");
        if(Zvuci[zvuk]!=null)
            Zvuci[zvuk].Stop();
    }

    public void ZaustaviZvuk()
    {        
        // Stops every source in Zvuci.
        for (int i = 0; i < Zvuci.Length; i++)
        {
            Zvuci[i].Stop();
        }

    }
	public void ZaustaviSveZvuke(){
		for (int i = 0; i < Zvuci.Length; i++)
		{
			Zvuci[i].Stop();
		}
	}
}
