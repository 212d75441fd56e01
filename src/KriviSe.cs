/*
 * Tilts this object 3 degrees per unit of its parent's vertical speed, clamped to ±45; a speed of
 * 20 gives 45.
 */
using UnityEngine;

public class KriviSe : MonoBehaviour
{
	void Start()
	{
	}
	
	void FixedUpdate()
	{
		float promenaY = Mathf.Clamp(transform.parent.GetComponent<Rigidbody>().velocity.y* 3, -45,45);
		transform.rotation = Quaternion.Euler (0, 0, promenaY);
	}
}
