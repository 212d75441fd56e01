/*
 * At startup it edits two textures in place. It reads each one's pixels, sets alpha to 0 on every
 * pixel that is not pure white, writes them back and calls Apply to upload the change.
 */
using UnityEngine;

public class SrediTekstureSminkanje : MonoBehaviour 
{
	public Texture2D tekstura;
	public Texture2D tekstura2;

	void Start () 
	{
		Color[] pixeli = tekstura.GetPixels();
		
		for(int i = 0; i < pixeli.Length; i++)
		{
			// Color.white has alpha 1, so only exactly opaque white survives. Every other pixel
			// keeps its RGB but becomes fully transparent.
			if(pixeli[i] != Color.white || pixeli[i].a < 1)
			{
				pixeli[i].a = 0.0f;
			}
		}

		tekstura.SetPixels(pixeli);
		tekstura.Apply ();

		Color[] pixeli2 = tekstura2.GetPixels();
		
		for(int i = 0; i < pixeli2.Length; i++)
		{
			if(pixeli2[i] != Color.white || pixeli2[i].a < 1)
			{
				pixeli2[i].a = 0.0f;
			}
		}
		
		tekstura2.SetPixels(pixeli2);
		tekstura2.Apply ();
	}

}
