/*
 * Tells kamcord a button turned on, when kasvetanUredjaj holds.
 */
using UnityEngine;

public class RecordCamkordDugme : MonoBehaviour {

	public EveryPlayKontrola kamcord;

	void OnEnable () {
		if (Komunikacija.kasvetanUredjaj)
		{
			kamcord.UpaliloSeDugme();
		}
	}
}
