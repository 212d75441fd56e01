/*
 * Drives a menu scene. Escape shows loader. A click opens a screen on GLAVNI only when press and
 * release raycast to the same object: Stats gives screen 0 and Themes gives screen 2.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
	public GameObject Manager;
	public GameObject loader;
	private string rez = string.Empty;
	
	void Start()
	{
		Manager.SetActive(true);
	}
	
	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			loader.SetActive(true);
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			
		}
		// Comparing both names cancels a click that was dragged off the object where it began.
		if (Input.GetMouseButtonUp(0) && rez != string.Empty)
		{
			string rez2 = RaycastFunct(Input.mousePosition);
			if(rez == rez2)
			{
				if(rez2 == "Stats")
				{
					GameObject.Find("GLAVNI").SendMessage("UkljuciEkran", "0");
				}
				if(rez2 == "Themes")
				{
					GameObject.Find("GLAVNI").SendMessage("UkljuciEkran", "2");
				}
			}
		}
	}
	
	string RaycastFunct (Vector3 tach)
	{
		RaycastHit hit;
		
		// Construct a ray from the current mouse coordinates
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30)) 
		{
			return hit.transform.name;
		}
		
		return string.Empty;
	}
}
