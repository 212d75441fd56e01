/*
 * Exposes UgasiSe, which deactivates the GameObject this component sits on.
 */
using UnityEngine;

public class Odbrojavanje : MonoBehaviour {




		public void UgasiSe()
		{
		this.gameObject.SetActive(false);
		}


}
