/*
 * Keeps per-slot achievement progress in an int array that is loaded from player prefs in Start
 * and saved in OnDisable. Repeated actions go through PovecajProgres, which adds to a slot and
 * reports the increment to gPlay when it is set. One-time milestones skip the array and ask gPlay
 * to unlock a fixed slot directly.
 */
using UnityEngine;

public class AchCounter : MonoBehaviour {
	int brojWatchOut;
	int brojJump;
	int brojSpikes;
	int brojSnake;
	int brojCatchFood;
	int []progresiAchievementa=new int[50];

	int [] brojkeZaAchievemente=new int[]{50, 50, 50, 50, 50, 1, 1, 1, 1, 1, 10, 20, 20, 20, 20, 20, 20, 20, 1, 10, 20, 30, 40, 50,
				1, 10, 20, 1, 30, 1, 1, 10, 20, 1, 30, 50, 20, 30, 1, 40, 1, 10, 50, 100, 200, 10, 50, 100, 200
};

	void Start () {
		progresiAchievementa = PlayerPrefsX.GetIntArray ("progresiAchievementa", 0, 50);
		brojWatchOut = PlayerPrefs.GetInt ("brojWatchOut", 0);
		brojJump = PlayerPrefs.GetInt ("brojJump", 0);
		brojSpikes = PlayerPrefs.GetInt ("brojSpikes", 0);
		brojSnake = PlayerPrefs.GetInt ("brojSnake", 0);
		brojCatchFood = PlayerPrefs.GetInt ("brojCatchFood", 0);
	}
	void OnDisable(){
		PlayerPrefsX.SetIntArray ("progresiAchievementa", progresiAchievementa);
	}

	public GPlaySkripta gPlay;
	/// <summary>
	/// Adds kolicina to the slot and sends gPlay the increment, not the new total, with the
	/// arguments in (amount, slot) order. Example: slot 20 holding 7 with kolicina 1 stores 8 and
	/// calls PodesiProgress(1, 20). The slot must be a valid index into the loaded array.
	/// </summary>
	public void PovecajProgres(int redBrojAch, int kolicina){
		progresiAchievementa [redBrojAch] += kolicina;
		if (gPlay != null) {
			gPlay.PodesiProgress (kolicina, redBrojAch);
		}
	}

	public void PovecajAchZa1(int redBrojAch){
		PovecajProgres (redBrojAch,1);
	}

	/// <summary>
	/// Each potion or activity bumps a run of slots by one. The gaps between runs (24, 27, 33, 38,
	/// 40) are the slots unlocked directly by the stage methods below.
	/// </summary>
	public void PopioEnergyPotion(){
		PovecajAchZa1(19);
		PovecajAchZa1(20);
		PovecajAchZa1(21);
		PovecajAchZa1(22);
		PovecajAchZa1(23);
	}
	public void PopioHealthPotion(){
		PovecajAchZa1(25);
		PovecajAchZa1(26);
		PovecajAchZa1(28);
	}
	public void PopioHungryPotion(){
		PovecajAchZa1(31);
		PovecajAchZa1(32);
		PovecajAchZa1(34);
		PovecajAchZa1(35);
	}
	public void OkupaoZecicu(){
		PovecajAchZa1(36);
		PovecajAchZa1(37);
		PovecajAchZa1(39);
	}
	public void SviraoKlavir(){
		PovecajAchZa1(41);
		PovecajAchZa1(42);
		PovecajAchZa1(43);
		PovecajAchZa1(44);
	}
	/// <summary>
	/// Milestone unlocks leave the progress array untouched, and they do nothing while gPlay is
	/// unassigned.
	/// </summary>
	public void BackToBabyAch(){
		int red=40;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void PojeoMagicnuSargarepu(){
	}
	/// <summary>
	/// The caller's number is used unchanged as the achievement slot.
	/// </summary>
	public void SminkanjeAch(int kojaSminka){
        Debug.Log("sminkanjeAch " + kojaSminka);
		int red=kojaSminka;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void SelfieAch(){
		int red=9;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void ToddlerAch(){
		int red=18;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void KidAch(){
		int red=24;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void TeenAch(){
		int red=27;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void StudentAch(){
		int red=33;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void AdultAch(){
		int red=38;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void UnlockRusticBackyardAch(){
		int red=29;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}
	public void UnlockBunnyCourtroomAch(){
		int red=30;
		if (gPlay != null) {
			gPlay.OtkljucajAch (red);
		}
	}

	/// <summary>
	/// Slots 0–4 change only in the progress array; the broj… counter fields are not updated here.
	/// </summary>
	public void PovecajWatchOut(){
		PovecajProgres (0,1);
	}
	public void PovecajJump(){
		PovecajProgres (1,1);
	}
	public void PovecajSpikes(){
		PovecajProgres (2,1);
	}
	public void PovecajSnake(){
		PovecajProgres (3,1);
	}
	public void PovecajBanana(){
		PovecajProgres (4,1);
	}
}
