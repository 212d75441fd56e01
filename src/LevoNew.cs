/*
 * On Awake, snaps this object's x to the left screen edge as seen through HudKamera, keeping its y
 * and z.
 */
using UnityEngine;

public class LevoNew : MonoBehaviour {

    public Camera HudKamera;

    void Awake()
    {

        transform.position = new Vector3(HudKamera.ScreenToWorldPoint(new Vector3(0,0)).x, transform.position.y, transform.position.z);




    }

    void Start()
	{

	}
	
}
