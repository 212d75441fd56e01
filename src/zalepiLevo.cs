/*
 * On enable, snaps this object's x to the camera's left screen edge in world space.
 */
using UnityEngine;

public class zalepiLevo : MonoBehaviour
{
    public Camera GlavnaKamera;
    float xPoz;
    void OnEnable()
    {
        xPoz = (GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, 0))).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
