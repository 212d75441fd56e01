using UnityEngine;

/// <summary>
/// Stays visible only when Komunikacija.kasvetanUredjaj is set; the check runs on every enable, not
/// just once.
/// </summary>
public class ProveraUredjaja : MonoBehaviour {

	void OnEnable () {
		if ( ! Komunikacija.kasvetanUredjaj)
		{
			this.gameObject.SetActive(false);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
