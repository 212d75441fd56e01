/*
 * Spreads four column transforms evenly across the HUD camera's visible width once at start,
 * changing only their x positions and keeping y and z.
 */
using UnityEngine;

public class SrediKolone : MonoBehaviour 
{
    public Transform[] kolone;
    public Camera HUDCamera;
	void Start () 
    {
        float x1razlika=(HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0))).x;
        float x2razlika=(HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0))).x;
        // The outer columns sit 0.7 world units inside the left and right screen edges.
        float prvaPozZaKolonuX = x1razlika +0.7f; 
        float zadnjaPozZaKolonuX=x2razlika-0.7f;
       
        // The inner columns split the span into thirds; e.g. outer x values of -4 and 4 put them
        // at about -1.33 and 1.33.
        float PozZaOstaleX1 =prvaPozZaKolonuX+((zadnjaPozZaKolonuX - prvaPozZaKolonuX)/3);
        float PozZaOstaleX2 = zadnjaPozZaKolonuX - ((zadnjaPozZaKolonuX - prvaPozZaKolonuX) / 3);

        kolone[0].position = new Vector3(prvaPozZaKolonuX, kolone[0].position.y, kolone[0].position.z);
        kolone[1].position = new Vector3(PozZaOstaleX1, kolone[1].position.y, kolone[1].position.z);
        kolone[2].position = new Vector3(PozZaOstaleX2, kolone[2].position.y, kolone[2].position.z);
        kolone[3].position = new Vector3(zadnjaPozZaKolonuX, kolone[3].position.y, kolone[3].position.z);

	}

}
