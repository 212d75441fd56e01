/*
 * Spreads four energy buttons evenly across the HUD camera's visible width, keeping each button's
 * own y and z.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour {
public Camera HUDCamera;
public Transform[] dugmiciEnergija;
	void Start () {
		float desnaPoslednjaX;
		if (Application.loadedLevel==10){
			// Scene build index 10 uses a smaller right inset (0.7) than the other scenes (1.85).
			desnaPoslednjaX=HUDCamera.ScreenToWorldPoint (new Vector3(Screen.width,0,0)).x-0.7f;
		}else{
			desnaPoslednjaX=HUDCamera.ScreenToWorldPoint (new Vector3(Screen.width,0,0)).x-1.85f;
		}
		float leftX=HUDCamera.ScreenToWorldPoint (new Vector3(0,0,0)).x+0.57f;
		dugmiciEnergija[0].position=new Vector3 (leftX,dugmiciEnergija[0].position.y,dugmiciEnergija[0].position.z);
		// Dividing by 3 gives the gaps between four buttons. Example: left -4 and right 5 give a
		// spacing of 3, so the buttons sit at -4, -1, 2 and 5. The array needs at least four
		// entries.
		float razmak=(desnaPoslednjaX-leftX)/3;
		dugmiciEnergija[1].position=new Vector3 (leftX+razmak,dugmiciEnergija[1].position.y,dugmiciEnergija[1].position.z);
		dugmiciEnergija[2].position=new Vector3 (desnaPoslednjaX-razmak,dugmiciEnergija[2].position.y,dugmiciEnergija[2].position.z);
		dugmiciEnergija[3].position=new Vector3 (desnaPoslednjaX,dugmiciEnergija[3].position.y,dugmiciEnergija[3].position.z);
	}
}
