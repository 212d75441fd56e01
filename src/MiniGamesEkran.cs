/*
 * Runs the mini-games menu: a vertically dragged holder (sliderHolder) of buttons whose collider
 * names decide what a tap does. Update handles Escape navigation and drags the holder between two
 * y limits while the button is held. A press and release over the same object within 0.14 s counts
 * as a tap, and the pressed button's dugmePritisnuto animator bool is toggled around it. Game
 * buttons are parsed to a number: 1–9 load a scene or the PKM room, or open ToTiredDijalog when
 * KontrolaEnergija.umoranJe is set, while 10 and above go to an Android activity method.
 * UpaliIzTooTired repeats the 1–9 launch without the energy check.
 */
using UnityEngine;

public class MiniGamesEkran : MonoBehaviour {

    public Transform sliderHolder;
    /// <summary>
    /// Slider and mouse positions are captured at press. Each held frame computes y from these
    /// start values rather than from the previous frame, so the drag never accumulates drift.
    /// </summary>
    private Vector3 pocetnaSlider;    
    /// <summary>
    /// Never assigned, so it stays 0; together with granicaGore it keeps the holder's local y
    /// within 0 to 5.8.
    /// </summary>
    private float granicaDole;
    private float granicaGore = 5.8f;
    private Vector3 pocetnaMis;

    /// <summary>
    /// Time.time at press; a release only counts as a tap if it comes less than 0.14 s later, so a
    /// drag that starts and ends on the same button does not trigger it.
    /// </summary>
    float vremeKlika;
        

    public Camera HudCamera;
    string rez2dKamera;

    /// <summary>
    /// Set in OnEnable and left null if no Komunikacija object exists; UpaliIgru checks for that
    /// before loading ads.
    /// </summary>
    Komunikacija kom;

    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZvuka kojiZvuk;

    /// <summary>
    /// Name of the object pressed last. AnimacijaDugmeta uses it at release to reset the same
    /// animator it set at press, even when the release is over another object.
    /// </summary>
    private string pom = string.Empty;
	
    void Start()
    {
        // The key is written before the message is sent, so this block runs once per PlayerPrefs
        // store, even when the target object is missing on that first run.
        if (!PlayerPrefs.HasKey("LogujSeJednom"))
        {
            PlayerPrefs.SetString("LogujSeJednom", "sss");
            if (GameObject.Find("GooglePlay") != null)
            {
                GameObject.Find("GooglePlay").SendMessage("LogujSeIzMiniGames", false);
            }
        }
    }

    void OnEnable()
    {
        // Looked up on every enable rather than in Start, so kom reflects whatever Komunikacija
        // object exists each time the menu opens.
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }
    	
	void Update () {
        // Escape order: if the static flag on Komunikacija is set, only a message goes to that
        // object and no room changes. Otherwise, if miniGamesIzShopa is set, the flag is cleared
        // and the coins shop reopens. Otherwise the previous room is shown.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (ShopZaCoinsEkran.miniGamesIzShopa)
            {
                ShopZaCoinsEkran.miniGamesIzShopa = false;
                kontrolaProtoka.UpaliShopZaCoins();
            }
            else
            {
                kontrolaProtoka.UpaliPrethodnuSobu();            
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            // The drag start values are captured on the same frame as the hit test, so every press
            // both starts a drag and may still become a tap.
            pocetnaSlider = sliderHolder.localPosition;
            pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);

            vremeKlika = Time.time;

            AnimacijaDugmeta(rez2dKamera,0);
        }
        else if (Input.GetMouseButton(0))
        {
            // Vertical mouse movement in world units shifts the holder. E.g. the holder starts at
            // 3.0 and the mouse moves from y 1.0 to 2.5, giving 4.5; had it started at 5.0, 6.5
            // would clamp to 5.8.
            float deltaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
            float y = Mathf.Clamp(pocetnaSlider.y + deltaMis, granicaDole, granicaGore);
            sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, y, sliderHolder.localPosition.z);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraPom = RaycastFunct2DCamera(Input.mousePosition);

            // Tap test: the same object name at press and release, held under 0.14 s. The pressed
            // button's animation is released either way on the next line.
            if (rez2dKamera == rez2dKameraPom && (Time.time - vremeKlika) < 0.14f)
            {
                  KlikNa2DObjekat(rez2dKameraPom);
            }
            AnimacijaDugmeta(rez2dKamera,1);
        }
	}


    /// <summary>
    /// Routes a tap by collider name. Any name containing Igra goes to UpaliIgru, any containing
    /// CoinsHolderDugme opens the coins shop, and xMiniDugme leaves with the same shop-or-previous
    /// choice as Escape. Other names only play the click sound.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
    
        kojiZvuk.PustiZvuk(0);

        // Checked first, so a name that contains both Igra and CoinsHolderDugme is treated as a
        // game.
        if (imeObjekta.Contains("Igra"))
        {            
            UpaliIgru(imeObjekta);
        }        
        else if (imeObjekta.Contains("CoinsHolderDugme"))
        {
            kontrolaProtoka.UpaliShopZaCoins();
        }
        else if (imeObjekta == "xMiniDugme")
        {
            
            if (ShopZaCoinsEkran.miniGamesIzShopa)
            {
                ShopZaCoinsEkran.miniGamesIzShopa = false;
                kontrolaProtoka.UpaliShopZaCoins();
            }
            else
            {
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        }       
    }

    /// <summary>
    /// Launches game red_broj like UpaliIgru's 1–9 branches, but without the energy check, asset
    /// unload, moguNotifikacije change or ad loading. Any other number sends only
    /// ProveriVideoReklame.
    /// </summary>
    public void UpaliIzTooTired(int red_broj)
    {   
        if (GameObject.Find("Komunikacija") != null)
        {
           GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame");
        }
        if (red_broj == 1)
        {
            // Every branch sets the static KontrolaProtokaKrozEkrane.izMiniIgrica before leaving,
            // including 9, which switches rooms instead of loading a scene.
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;
            Application.LoadLevel("4.IksOks");        
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Iks Oks");
            }
        }
        else if (red_broj == 2)
        {
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;                      
            
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Jelly Smash");
            }
            Application.LoadLevel("2.Smash");            
        }
        else if (red_broj == 3)
        {
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;           
            
            // Games 3, 4, 5, 7 and 8 also send a per-game message to the brojacAchivement object
            // when it exists; 1, 2, 6 and 9 send none.
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("PovecajBanana");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Monkey King");
            }
     
            Application.LoadLevel("9.Majmuni");
        }
        else if (red_broj == 4)
        {
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;
            
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("PovecajJump");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Jumping");
            }
            Application.LoadLevel("8.Jump");
        }
        else if (red_broj == 5)
        {
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;           
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("PovecajSpikes");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Spikes");
            }
            Application.LoadLevel("5.Spikes");
            
        }
        else if (red_broj == 6)
        {
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;
            
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Flappy");
            }
            Application.LoadLevel("3.Flappy");
        }
        else if (red_broj == 7)
        {
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("PovecajWatchOut");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Watch Out");
            }
            Application.LoadLevel("7.WatchOut");
        }
        else if (red_broj == 8)
        {
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;
            
            if (GameObject.Find("brojacAchivement") != null)
            {
                GameObject.Find("brojacAchivement").SendMessage("PovecajSnake");
            }
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Snake");
            }
            Application.LoadLevel("6.Snake");
     
            
        }
        else if (red_broj == 9)
        {
            KontrolaProtokaKrozEkrane.izMiniIgrica = true;
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Papir Kamen Makaze");
            }
            // Number 9 stays in this scene and switches to the PKM room through kontrolaProtoka.
            kontrolaProtoka.UpaliPKMSobu();
        }
    }

    void UpaliIgru(string igra)
    {
        // Parses everything after the first four characters, e.g. Igra12 gives 12. int.Parse
        // throws if that remainder is not an integer, for instance when Igra is not at the start
        // of the name.
        int red_broj = int.Parse(igra.Substring(4));
        Debug.Log("redni broj igre: " + red_broj);
              
        // Any number below 10 takes this path. One that matches no branch, such as 0, still runs
        // the ad check, asset unload and flag change but starts nothing when not tired.
        if (red_broj < 10)
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame");
            }
            // These steps run before the energy check, so they happen even when the ToTiredDijalog
            // path is taken.
            Resources.UnloadUnusedAssets();
            Komunikacija.moguNotifikacije = false;
            if (kom != null)
            {
                kom.UcitajReklameMiniIgrice("UcitajReklameSveMini");
            }
            // When KontrolaEnergija.umoranJe is set, no game starts here; the choice is handed to
            // ToTiredDijalog instead.
            if (!KontrolaEnergija.umoranJe)
            {
                Debug.Log("upali mini igricu " + red_broj);
                if (red_broj == 1)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Iks Oks");
                    }
                    Application.LoadLevel("4.IksOks");                   
                }
                else if (red_broj == 2)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Jelly Smash");
                    }
                    


                    Application.LoadLevel("2.Smash");
                }
                else if (red_broj == 3)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Monkey King");
                    }
                    
                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        GameObject.Find("brojacAchivement").SendMessage("PovecajBanana");
                    }

                    Application.LoadLevel("9.Majmuni");
                }
                else if (red_broj == 4)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                   
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Jumping");
                    }
                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        GameObject.Find("brojacAchivement").SendMessage("PovecajJump");
                    }
                    Application.LoadLevel("8.Jump");
                }
                else if (red_broj == 5)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Spikes");
                    }
                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        GameObject.Find("brojacAchivement").SendMessage("PovecajSpikes");
                    }
                    Application.LoadLevel("5.Spikes");
                }
                else if (red_broj == 6)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Flappy");
                    }
                    Application.LoadLevel("3.Flappy");                    
                }
                else if (red_broj == 7)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        // The Watch Out game raises the WatchOut counter; Flappy and Jelly Smash have none.
                        GameObject.Find("brojacAchivement").SendMessage("PovecajWatchOut");
                    }
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Watch Out");
                    }
                    Application.LoadLevel("7.WatchOut");      
                }
                else if (red_broj == 8)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                    if (GameObject.Find("brojacAchivement") != null)
                    {
                        GameObject.Find("brojacAchivement").SendMessage("PovecajSnake");
                    }
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Snake");
                    }
                    Application.LoadLevel("6.Snake");
                }
                else if (red_broj == 9)
                {
                    KontrolaProtokaKrozEkrane.izMiniIgrica = true;
                    if (GameObject.Find("Komunikacija") != null)
                    {
                        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "MiniIgrice:Ulaz Papir Kamen Makaze");
                    }
                    kontrolaProtoka.UpaliPKMSobu();
                }                
            }
            else
            {
                // The game number and two flags are stored in ToTiredDijalog's statics before the
                // dialog opens, so the dialog can read which game was requested.
                ToTiredDijalog.brojIgrice = red_broj;
                ToTiredDijalog.zaMiniGames = true;
                ToTiredDijalog.upaliMiniGames = true;
                kontrolaProtoka.UpaliToTiredDijalog();

                
            }


        }
        else
        {
            Debug.Log("upali externu igricu " + red_broj);
            OtvoriExternuIgru(red_broj.ToString());
        }

    }

    /// <summary>
    /// Maps 10–15 to an app name that is used only in the logged event. The Android call receives
    /// the number string itself, so a number above 15 still reaches OtvoriIgricu, with an empty
    /// name in the log.
    /// </summary>
    private void OtvoriExternuIgru(string ind)
    {
        string app_name=string.Empty;
        if (ind.Equals("10"))
        {
            app_name="Emma";
        }
        if (ind.Equals("11"))
        {
            app_name = "Dog2";
        }
        if (ind.Equals("12"))
        {
            app_name = "Panda";
        }
        if (ind.Equals("13"))
        {
            app_name = "Zub";
        }
        if (ind.Equals("14"))
        {
            app_name = "Slonce";
        }
        if (ind.Equals("15"))
        {
            app_name = "Dog";
        }
       
		if (GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","MiniIgrice:Otvori Externu Igru : "+app_name);
		}
		
          // Gets the current Unity activity through JNI and calls its OtvoriIgricu method with the
          // number string; both wrappers are disposed by the using blocks.
          using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
          {
              using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
              {
                  jo.Call("OtvoriIgricu", ind);
              }
          }
    }

    /// <summary>
    /// With on 0 (press) it records arg in pom and sets dugmePritisnuto true. Any other value
    /// (release) ignores arg and clears the bool on the object named by pom. Names that are not
    /// found, or objects without an Animator, are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
  
            if (on == 0)
            {
                pom = arg;
                
                if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
              
            }
            else
            {
                if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);

                }
            }
       
    }

    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Same hit test as LevelUpEkran's: the point is shifted 4.71 on z, the ray reaches up to
        // 30 units, and it returns the first hit's name or string.Empty.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            
            return hit.transform.name;
        }
        return string.Empty;
    }

}
