/*
 * Shows one cell piece as a single active child from Deca, tinted with a color from bojeSve.
 * UkljuciDeo maps a TipParceta to a child index and calls UkljuciDete, which hides the previously
 * shown child, shows the new one and recolors it. IskljuciSve, reached for PraznoPolje, hides
 * whatever is shown. The index of the last shown child is the only state shared between these
 * calls.
 */
using UnityEngine;

public class ParceTableExpert : MonoBehaviour {
	public GameObject[] Deca;
	public Color[] bojeSve;
	/// <summary>
	/// Index in Deca of the child currently shown, or -1 when none is; it lets each call hide just
	/// one child instead of looping over all of them.
	/// </summary>
	private int prethodnoUkljuceno =-1;
	public void UkljuciDete(int dete, int boja)
	{
		// Calling again with the same index skips the swap and only recolors, e.g.
		// UkljuciDete(4,0) then UkljuciDete(4,2) keeps child 4 active and sets its color to
		// bojeSve[2].
		if(prethodnoUkljuceno!=dete)
		{
			if(prethodnoUkljuceno!=-1)
			Deca[prethodnoUkljuceno].SetActive(false);
		Deca[dete].SetActive(true);
		prethodnoUkljuceno =dete;
		}
		// Child 31 is never tinted, so it keeps its own renderer color and needs no
		// SpriteRenderer; every other child must have one, and boja must be a valid index into
		// bojeSve.
		if(dete!=31)
		Deca[dete].GetComponent<SpriteRenderer>().color = bojeSve[boja];
	}
	private void IskljuciSve()
	{
		if(prethodnoUkljuceno!=-1)
		{
			Deca[prethodnoUkljuceno].SetActive(false);
			prethodnoUkljuceno =-1;
		}
	}

	/// <summary>
	/// Child indices do not follow the enum's numeric values, e.g. NormalnoDesno (1) shows child 0,
	/// NormalnoLevo (0) shows child 1 and Hrana (29) shows child 28, so Deca must hold at least 39
	/// children in this order.
	/// </summary>
	public void UkljuciDeo(TipParceta deo,int boja)
	{
		if(deo == TipParceta.NormalnoDesno)
		{
			
				UkljuciDete(0,boja);
			
		
		}
		else if(deo == TipParceta.NormalnoLevo)
		{
	
				UkljuciDete(1,boja);
			
		}
		else if(deo == TipParceta.NormalnoGore)
		{
	
				UkljuciDete(2,boja);
			
		}
		else if(deo == TipParceta.NormalnoDole)
		{
	
				UkljuciDete(3,boja);
			
		}
		else if(deo == TipParceta.Krivina1)
		{
	
				UkljuciDete(4,boja);
			
		}
		else if(deo == TipParceta.Krivina2)
		{
			
				UkljuciDete(5,boja);
			
			
		}
		else if(deo == TipParceta.Krivina3)
		{

				UkljuciDete(6,boja);
		}
		else if(deo == TipParceta.Krivina4)
		{
	
				UkljuciDete(7,boja);
			
		}
		else if(deo == TipParceta.PojedenoDesno)
		{
	
				UkljuciDete(8,boja);
			
		}
		else if(deo == TipParceta.PojedenoLevo)
		{
	
				UkljuciDete(9,boja);
			
			
		}
		else if(deo == TipParceta.PojedenoGore)
		{

				UkljuciDete(10,boja);
		}
		else if(deo == TipParceta.PojedenoDole)
		{
	
				UkljuciDete(11,boja);
			
		}
		else if(deo == TipParceta.PojedenoKrivina1)
		{
	
				UkljuciDete(12,boja);
			
		}
		else if(deo == TipParceta.PojedenoKrivina2)
		{
	
				UkljuciDete(13,boja);
			
		}
		else if(deo == TipParceta.PojedenoKrivina3)
		{
	
				UkljuciDete(14,boja);
			
		}
		else if(deo == TipParceta.PojedenoKrivina4)
		{
	
				UkljuciDete(15,boja);
			
		}
		else if(deo == TipParceta.GlavaDesno)
		{
	
				UkljuciDete(16,boja);
			
		}
		else if(deo == TipParceta.GlavaLevo)
		{
		
				UkljuciDete(17,boja);
			
			
		}
		else if(deo == TipParceta.GlavaGore)
		{

				UkljuciDete(18,boja);
		}
		else if(deo == TipParceta.GlavaDole)
		{
		
				UkljuciDete(19,boja);
			
		}
		else if(deo == TipParceta.GlavaPojedenoDesno)
		{
	
				UkljuciDete(20,boja);
			
		}
		else if(deo == TipParceta.GlavaPojedenoLevo)
		{
	
				UkljuciDete(21,boja);
			
			
		}
		else if(deo == TipParceta.GlavaPojedenoGore)
		{

				UkljuciDete(22,boja);
		}
		else if(deo == TipParceta.GlavaPojedenoDole)
		{
		
				UkljuciDete(23,boja);
			
		}
		else if(deo == TipParceta.RepDesno)
		{
	
				UkljuciDete(24,boja);
			
		}
		else if(deo == TipParceta.RepLevo)
		{
		
				UkljuciDete(25,boja);
			
		}
		else if(deo == TipParceta.RepGore)
		{

				UkljuciDete(26,boja);
		}
		else if(deo == TipParceta.RepDole)
		{
		
				UkljuciDete(27,boja);
			
		}
		else if(deo == TipParceta.Hrana)
		{
		
				UkljuciDete(28,boja);
			
		}
		else if(deo == TipParceta.HranaSpec1Levo)
		{
		
				UkljuciDete(29,boja);
			
		}
		else if(deo == TipParceta.HranaSpec1Desno)
		{
		
				UkljuciDete(30,boja);
			
		}
		else if(deo == TipParceta.HranaSpec2Levo)
		{
	
				UkljuciDete(31,boja);
	
			
		}
		else if(deo == TipParceta.HranaSpec2Desno)
		{
		
			UkljuciDete(32,boja);
		
			
		}
		else if(deo == TipParceta.HranaSpec3Levo)
		{
		
			UkljuciDete(33,boja);
			
			
		}
		else if(deo == TipParceta.HranaSpec3Desno)
		{
		
			UkljuciDete(34,boja);
			
			
		}
		else if(deo == TipParceta.HranaSpec4Levo)
		{
		
			UkljuciDete(35,boja);
			
			
		}
		else if(deo == TipParceta.HranaSpec4Desno)
		{
		
			UkljuciDete(36,boja);
			
			
		}
		else if(deo == TipParceta.HranaSpec5Levo)
		{
		
			UkljuciDete(37,boja);
			
			
		}
		else if(deo == TipParceta.HranaSpec5Desno)
		{
		
			UkljuciDete(38,boja);
			
			
		}
		else if(deo == TipParceta.PraznoPolje)
		{
		
			// PraznoPolje hides the shown child and ignores boja.
			IskljuciSve();
			
			
		}
	
	}


}
