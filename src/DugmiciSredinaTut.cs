/*
 * Lays out HUD buttons to fit the screen width at startup. Four energy buttons are spread evenly
 * between points 0.7 units inside the HUD camera's left and right edges. Three hand buttons take
 * the x of energy buttons 1 to 3, shifted by -99.5, and every button keeps its own y and z.
 */
using UnityEngine;

public class DugmiciSredinaTut : MonoBehaviour 
{
	public Camera HUDCamera;

	public Transform[] dugmiciEnergija;
	public Transform[] rukeDugmici;
	// Use this for initialization
	void Start () 
	{
		float desniKutHudKamere = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - 0.7f;
		float levikutHudKamere = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + 0.7f;


		dugmiciEnergija [0].position = new Vector3(levikutHudKamere, dugmiciEnergija [0].position.y, dugmiciEnergija [0].position.z);
		// The gap is a third of the span. With edges at -4.3 and 4.3 it is about 2.87, placing the
		// buttons at -4.3, -1.43, 1.43 and 4.3.
		float razmak = (desniKutHudKamere - levikutHudKamere)/3;

		dugmiciEnergija [1].position = new Vector3(levikutHudKamere+razmak, dugmiciEnergija [1].position.y, dugmiciEnergija [1].position.z);
		dugmiciEnergija [2].position = new Vector3(desniKutHudKamere-razmak, dugmiciEnergija [2].position.y, dugmiciEnergija [2].position.z);
		dugmiciEnergija [3].position = new Vector3(desniKutHudKamere, dugmiciEnergija [3].position.y, dugmiciEnergija [3].position.z);
		
		// The arrays need at least three and four entries respectively, or these index reads
		// throw.
		rukeDugmici [0].position = new Vector3(levikutHudKamere+razmak - 99.5f, rukeDugmici [0].position.y, rukeDugmici [0].position.z);
		rukeDugmici [1].position = new Vector3(desniKutHudKamere-razmak - 99.5f, rukeDugmici [1].position.y, rukeDugmici [1].position.z);
		rukeDugmici [2].position = new Vector3(desniKutHudKamere - 99.5f, rukeDugmici [2].position.y, rukeDugmici [2].position.z);
	}
}
