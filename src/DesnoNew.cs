/*
 * On Awake, snaps this object's x to the right screen edge as seen through HudKamera, keeping its
 * y and z.
 */
using UnityEngine;

public class DesnoNew : MonoBehaviour {


    public Camera HudKamera;
    void Awake ()
	{
		
		transform.position = new Vector3 (HudKamera.ScreenToWorldPoint(new Vector3(Screen.width,0)).x, transform.position.y, transform.position.z);
		
		
		
		
	}
	
    void Start()
    {
        
    }

}
