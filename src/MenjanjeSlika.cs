/*
 * Slides the object in world space toward x = 92.5, 107.5 or 100, depending on stanje, which the
 * public methods set. Disabling returns it to its starting local position and to idle.
 */
using UnityEngine;

public class MenjanjeSlika : MonoBehaviour {
	private int stanje;
	private Vector3 pocetnapoz;
	private float brzina =3f;
	private void Awake(){
		
		pocetnapoz = transform.localPosition;
	}
	void OnDisable(){
		stanje =0;
		transform.localPosition = pocetnapoz;
	}
	void Update () {
		if(stanje ==1)
		{
			// Each frame covers a fraction deltaTime × 3 of the remaining gap, about 0.05 at 60
			// fps, so the motion eases in and never lands exactly on the point.
			transform.position = Vector3.Lerp(transform.position,new Vector3(92.5f,0,0),Time.deltaTime*brzina);
		}
		if(stanje ==2)
		{
			transform.position = Vector3.Lerp(transform.position,new Vector3(107.5f,0,0),Time.deltaTime*brzina);
		}
		if(stanje ==3)
		{
			transform.position = Vector3.Lerp(transform.position,new Vector3(100,0,0),Time.deltaTime*brzina);
		}
		if(stanje ==4)
		{
			transform.position = Vector3.Lerp(transform.position,new Vector3(100,0,0),Time.deltaTime*brzina);
		}
	}
	public void IdleStanje(){
		stanje =0;
	}
	public void ODSredineNaLevo(){
		stanje =1;
      
	}
	public void ODSredineNaDesno(){
		stanje =2;
      
	}
	public void ODLevoNaSredinu(){
		// The moves back to centre first snap to the side point, then ease to 100.
		transform.position = new Vector3(92.5f,0,0);
		stanje =3;
	}
	public void ODDesnoNaSredinu(){
		transform.position = new Vector3(107.5f,0,0);
		stanje =4;
	}
}
