/*
 * Lets the user drag, pinch-scale and twist-rotate a 3D avatar with touches, but only after the
 * first touch's raycast hits an object named "3DModel". When a finger goes down, Update records a
 * start state: touch points at a fixed depth, avatar position, child scale, rotation, and the
 * fingers' angle and distance. Each later frame applies offsets from that state. One finger moves
 * Avatar, and two fingers also scale AvatarDete and turn Avatar about x. Enabling the component
 * shows the model collider and sets both animators to animation 53. Disabling it re-enables the
 * animators, hides the collider and resets position, rotation and scale.
 */
using UnityEngine;

public class KontrolaModelaSlikanje : MonoBehaviour {
	
	private bool JedanDole;
	private bool DvaDole;
	public Transform Avatar;
	public Transform AvatarDete;
	
	private Vector3 PozicijaPrviTouch;
	private Vector3 PozicijaDrugiTouch;
	
	private Vector3 PocetnaPozicijaAvatara;
	
	private float PocetnoRastojanje;
	private float pocetnaDuzina;
	private float pocetnaVisina;
	private Vector3 PocetnaRotacija;
	private float PocetniUgao;
	private float PocetniScale =2;
	private bool poceoPomeranje;
	public Animator avatarAnimator;
	public Animator avatarAnimatorMali;
	public GameObject modelCollider;

	public KontrolaAnimacija kontrolaAnimacija;

	private Vector3 pocetnaPozAvatara;
	private bool test;


	// Use this for initialization
	void Start () {
		// This is the local position that ResetujModel returns the avatar to.
		pocetnaPozAvatara = Avatar.localPosition;

		PocetnaRotacija=Avatar.rotation.eulerAngles;
	}
	void OnEnable(){
		modelCollider.SetActive(true);

		// kontrolaAnimacija's waiting and listening are stopped before the pose animation 53 is
		// requested.
		kontrolaAnimacija.ZaustaviCekanje(1);
		kontrolaAnimacija.UgasiSlushanje();
		avatarAnimator.SetInteger("BrojAnimacije",53);
		avatarAnimatorMali.SetInteger("BrojAnimacije",53);
	}
	void OnDisable(){
		if(avatarAnimator!=null)
			avatarAnimator.enabled =true;
		if(avatarAnimatorMali!=null)
		avatarAnimatorMali.enabled =true;
		if(modelCollider!=null)
			modelCollider.SetActive(false);

		ResetujModel();
	}
	public void ZakociModel(){
		// Disabled Animators stop updating, so the current pose holds until OtkociModel enables
		// them again and re-requests animation 53.
		avatarAnimator.enabled =false;
		avatarAnimatorMali.enabled =false;
		Debug.Log("zakoci animaciju");
	}
	public void OtkociModel(){
		avatarAnimator.enabled =true;
		avatarAnimatorMali.enabled =true;
		avatarAnimator.SetInteger("BrojAnimacije",53);
		avatarAnimatorMali.SetInteger("BrojAnimacije",53);
		Debug.Log("otkoci animaciju");
	}
	public void ResetujModel(){
		Debug.Log("vrati pocetnu poziciju i scale modela");
		if(AvatarDete!=null)
		AvatarDete.localScale = new Vector3(1f,1f,1f);
		if(Avatar!=null){
			// Rotation is reset to identity in world space, while position goes back to the local
			// value saved in Start.
			Avatar.rotation = Quaternion.Euler(0,0,0);
			Avatar.localPosition = pocetnaPozAvatara;
		}
			
		
	}
	/// <summary>
	/// rez keeps the name hit by the first touch until every finger lifts. So a second finger only
	/// acts when the first touch hit the model.
	/// </summary>
	string rez = string.Empty;
	void Update () {


		for(int i=0;i<Input.touchCount;i++){
			{



			if(Input.GetTouch(i).phase == TouchPhase.Began){
					// While SlikanjeSaKameru.klinkuoNaDugme is true, no gesture starts here and
					// the avatar is not moved below.
					if(!SlikanjeSaKameru.klinkuoNaDugme){
					if(i==0){
							// The ray is cast from Input.mousePosition, not from touch 0's
							// position.
							rez = RaycastFunct(Input.mousePosition);
						if(rez=="3DModel"){

							Debug.Log("PrviDole");
								// Screen points are turned into world points at a fixed depth of
								// 1.771251 from the camera, so finger motion maps onto a plane at
								// that distance.
								PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,1.771251f));
							Debug.Log("poztouch: "+PozicijaPrviTouch);
							PocetnaPozicijaAvatara = Avatar.position;
							Debug.Log("poz: "+Avatar.position);
							PocetniScale =  AvatarDete.localScale.x;
							JedanDole = true;
						poceoPomeranje = true;
						}
					}
				else if(i==1){
						if(rez=="3DModel"){
							Debug.Log("DrugiDole");
							PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,1.771251f));
							// The drag restarts from where the first finger and the model are now.
							PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,1.771251f));
							PocetnaPozicijaAvatara = Avatar.position;


						// The start angle comes from the offset between the fingers. For example,
						// a second finger 0.1 to the right and 0.1 above the first gives Atan2 of
						// 45 degrees.
						pocetnaDuzina = PozicijaDrugiTouch.x-PozicijaPrviTouch.x;
						pocetnaVisina = PozicijaDrugiTouch.y-PozicijaPrviTouch.y;

						PocetniUgao =  Mathf.Atan2(pocetnaVisina, pocetnaDuzina) * 180.0f / Mathf.PI;

						PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch,PozicijaDrugiTouch);
						PocetniScale =  AvatarDete.localScale.x;
						PocetnaRotacija = Avatar.rotation.eulerAngles;
						JedanDole = false;
						DvaDole = true;
					
					}
				}
				}
				}
			}
		}
		// With no touches, every gesture flag clears and rez empties, so the next gesture needs a
		// fresh hit on the model.
		if(Input.touchCount == 0){ 
		 PocetniScale =  AvatarDete.localScale.x;
			JedanDole = false;
			DvaDole = false;
			poceoPomeranje = false;
			rez = string.Empty;
		}		
		else if(Input.touchCount == 1){ 
			// Lifting one of two fingers drops back to dragging, from the first touch's point when
			// the second one went down.
			JedanDole = true;
			DvaDole = false;
		}
		if (JedanDole && poceoPomeranje) {
			if(!SlikanjeSaKameru.klinkuoNaDugme){
					// The avatar moves by how far touch 0's world point has moved since the
					// gesture began. For example, a finger moved 0.2 along x puts the avatar 0.2
					// along x from its start.
					Avatar.position = PocetnaPozicijaAvatara + ( Camera.main.ScreenToWorldPoint (
					                                      new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 1.771251f)) - PozicijaPrviTouch);
						
				}

		}
		else if(DvaDole){
			if(!SlikanjeSaKameru.klinkuoNaDugme){
			float rastojanje = Vector3.Distance(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,1.771251f)),
			Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,1.771251f)));
			// Scale follows the ratio of finger distance to starting distance. For example, a
			// start distance of 0.2 at scale 1 and a current distance of 0.3 give 1.5. The result
			// is then clamped to 0.6–2.5.
			float skale = rastojanje*PocetniScale/PocetnoRastojanje;
			skale=Mathf.Clamp(skale,0.6f,2.5f);
			AvatarDete.localScale = new Vector3(skale,skale,skale);
			
			Vector3 pozPrvogTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,1.771251f));
			Vector3 pozDrugogTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x,Input.GetTouch(1).position.y,1.771251f));
			
			// During the two-finger gesture, touch 0 still drags the avatar from the position
			// saved when the second finger went down.
			Avatar.position = PocetnaPozicijaAvatara + (pozPrvogTouch- PozicijaPrviTouch);
			
			
			float duzina = pozDrugogTouch.x-pozPrvogTouch.x;
			float visina = pozDrugogTouch.y-pozPrvogTouch.y;

			float angle =  Mathf.Atan2(visina, duzina) * 180.0f / Mathf.PI;
			

			// The change in the angle between the fingers, in degrees, is added to the x rotation
			// captured when the second finger went down, with the y and z captured then.
			Avatar.rotation =  Quaternion.Euler(PocetnaRotacija.x+(angle-PocetniUgao),PocetnaRotacija.y,PocetnaRotacija.z);
		}
		}
	}
	
	
	/// <summary>
	/// Casts a ray up to 30 units from the given screen point and returns the hit transform's name,
	/// or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach){
		RaycastHit rec;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 14.71f);
		
		
		
		if (Physics.Raycast(ray, out rec,30))
		{
			return rec.transform.name;
		} 
		return string.Empty;
	}

}
