/*
 * On enable, snaps this object's x to the camera's right screen edge in world space.
 */
using UnityEngine;

public class zalepiDesno : MonoBehaviour
{
    public Camera GlavnaKameran;
    float xPoz;
    void OnEnable()
    {
        xPoz = (GlavnaKameran.ScreenToWorldPoint(new Vector3 (Screen.width,0,0))).x;
        transform.position = new Vector3(xPoz, transform.position.y, transform.position.z);
    }
}
