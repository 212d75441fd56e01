/*
 * Restores the panda's saved growth stage and the player's saved room and dress-up choices when
 * the scene starts, and applies later changes to them. Awake reads each choice from PlayerPrefs
 * and hands it to a setter that either switches on one object from an array or loads a texture
 * from Resources into a shared material. The size methods keep the small and large panda models,
 * the scale and several static positions in step with trenutnaVelicina, which also gets saved to
 * PlayerPrefs. UpalioSobu refreshes the notification badges from counts supplied by the room
 * scripts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PozicijePandePoSobama : MonoBehaviour {

    //za promenu velicine pande
    [Range(0, 5)]
    public int trenutnaVelicina;

    /// <summary>
    /// Scale for each growth stage, indexed by stage 0 to 5, so it needs at least six entries.
    /// </summary>
    public Vector3[] velicine;

    /// <summary>
    /// Only one of maliObjekat and velikiObjekat is active at a time. Stages 0 to 2 show the small
    /// one and stages 3 to 5 show the large one.
    /// </summary>
    public GameObject maliObjekat;
    public GameObject velikiObjekat;

    public GameObject efekatSmanjivanje;
    public ParticleSystem efekatSmanjivanje2;

    /// <summary>
    /// Gets the scale from velicine on every size change. When left unassigned, the scale is not
    /// touched.
    /// </summary>
    public Transform scaleObjekat;

    //za pozicije po velicinama
    Vector3[] pozicijeUSpavacoj;
    Vector3[] pozicijeDokPisha;

    /// <summary>
    /// Static so other scripts can tell which model is showing without holding a reference.
    /// PodesiVelicinu keeps it in step with the active model.
    /// </summary>
    public static bool malaJeAktivna = true;

    //pozicije po sobama
    public static Vector3 PozDnevnaSoba = new Vector3(0.0f, -0.000f, -0.210f);
    public static Vector3 PozKuhinja = new Vector3(0.0f, -0.170f, -0.210f);
    public static Vector3 PozSpavacaSoba = new Vector3(-0.126f, -0.22f, -0.131f);
    public static Vector3 PozKupatilo = new Vector3(0f, -0.04f, -0.333f);
    public static Vector3 PozKupatiloPiski = new Vector3(0f, 0f, 0f);
    public static Vector3 PozSviranjeSoba = new Vector3(0f, 0f, 0f);
    public static Vector3 PozDressUpSoba = new Vector3(0f, 0f, 0f);
    public static Vector3 PozPishanje = new Vector3(0f, 0f, 0f);
    public static Vector3 PozTepihaSviranjeSoba = new Vector3(0f, 0f, 0f);

    //Dnevna soba
    [Header("Dnevna")]
    public GameObject[] dodaciZaZidove;
    public Material ZidMatDnevna;
    public Material PodoviMatDnevna;
    public Material TepihMatDnevna;
    public GameObject[] IgrackeKonzole;
    public GameObject[] MuzickeKonzole;

    //Spavaca soba
    [Header("Spavaca Soba")]
    public GameObject[] Kreveti;
    public GameObject[] Lampe;
    public GameObject[] ProzoriSpavaca;
    public Material prozorPozadinaMat;
    public Material PodMatSpavaca;
    public Material TepihMatSpavaca;
    public Material zidSpavaca;
    public Material zidSpavaca2;
    public Material PosteljinaMatSpavaca;
    public Material PosteljinaMatJastukSpavaca;

    //Kupatilo
    [Header("Kupatilo")]
    public GameObject[] ObliciTepiha;
    public GameObject[] Lavaboi;
    public GameObject[] OgledalaKupatilo;
    public GameObject[] Solje;
    public Material zidKupatilo;
    public Material plociceKupatilo;
    public Material podKupatilo;
    public Material zaveseKupatilo;
    public Material tepihMatKupatilo1;
    public Material tepihMatKupatilo2;
    public Material tepihMatKupatilo3;
    public Material ogledaloGore;
    public Material ogledaloDole;
    public GameObject[] tepisiFinalKupatilo;

    //Kuhinja
    [Header("Kuhinja")]
    public GameObject[] Frizideri;
    public GameObject[] Prozori;
    public GameObject[] KuhinjskiElementi;
    public Material zidKuhinja;
    public Material stolnjakKuhinja;

    //DressUp
    private int tempVelicina = -1;

    private int[] KapeLeveli = new int[] { 1, 1, 3, 10, 14, 23, 24, 30, 35, 36, 42, 45, 49, 59, 65, 69, 79, 84, 94, 101, 101, 101, 101, 101, 101, 101, 101, 101, 101, 101, 101, 101, 101, 101 };
    private int[] OciLeveli = new int[] { 1, 1, 1, 1, 1, 8, 14, 22, 29, 41, 50, 58, 60, 66, 69 };
    private int[] NaocareLeveli = new int[] { 1, 1, 2, 13, 20, 23, 32, 42, 47, 59, 68, 75, 85, 88 };
    private int[] OutfitiLeveli = new int[] { 1, 1, 1, 1, 2, 13, 20, 21, 24, 28, 33, 34, 39, 40, 40, 45, 48, 49, 52, 57, 61, 65, 71, 75, 80, 84, 88, 94, 100, 101, 101, 101, 101, 101, 101, 101, 101, 101, 101 };
    private int[] skinoviLeveli = new int[] { 1, 1, 1, 3, 10, 21, 29, 32, 41, 57, 58, 60, 66, 70, 78, 79 };


    [Header("DressUp")]
    [SpaceAttribute(10)]
    public List<GameObject> kapeListaVeliki;
    public List<GameObject> kapeListaMali;
    public GameObject[] naocareSve;
    public GameObject[] naocareSveMali;
    public GameObject[] outfitiSvi;
    public GameObject[] outfitiSviMali;
    public Material ociMat;
    public Material skinMat;
    public Material skinMatMali;
    public Material skinGlavaMat;
    public Material skinGlavaMat2;
    public Material skinGlavaMatGlitter;
    public Material skinGlavaMatGlitterSlikanje;

    /// <summary>
    /// Room scripts asked for notification counts when a room is opened.
    /// </summary>
    public DecorDnevnaSoba dnevna;
    public DecorKuhinjaSoba kuhinja;
    public DecorKupatiloSoba kupatilo;
    public DecorSpavacaSoba spavaca;
    public DressUpSoba dressSoba;
    public KontrolaZvuka zvuci;

    //Za Notifikacije
    public TextMesh brojkaNotifDress;
    public TextMesh brojkaNotifDecor;
    public GameObject notifDress;
    public GameObject notifDecor;

    /// <summary>
    /// Re-applies the current stage after the kitchen closes.
    /// </summary>
    public void ZatvorenaKuhinja() {
        PodesiVelicinu(trenutnaVelicina);
    }

    /// <summary>
    /// A stage below 3 selects the small model and 3 or above selects the large one. For example,
    /// stage 3 turns off maliObjekat, turns on velikiObjekat, clears malaJeAktivna and scales to
    /// velicine[3]. It also refreshes the static bedroom and toilet positions for the current
    /// stage, so any code that reads them after a size change sees the new values.
    /// </summary>
    void PodesiVelicinu(int stanje) {
        if (stanje < 3) {
            if(maliObjekat != null) { maliObjekat.SetActive(true); }
            if (velikiObjekat != null) { velikiObjekat.SetActive(false); }
            malaJeAktivna = true;
        } else {
            if (maliObjekat != null) { maliObjekat.SetActive(false); }
            if (velikiObjekat != null) { velikiObjekat.SetActive(true); }
            malaJeAktivna = false;
        }

        if (scaleObjekat != null) {
            scaleObjekat.localScale = velicine[stanje];
        }

        tempVelicina = trenutnaVelicina;
        PozSpavacaSoba = pozicijeUSpavacoj[trenutnaVelicina];
        PozPishanje = pozicijeDokPisha[trenutnaVelicina];
    }

    /// <summary>
    /// Resets to the first stage: shows the shrink effect, saves 0, re-applies clothing, then
    /// resizes. Last, it tells the object named 1SobaKuhinjaa to update its own size through
    /// SendMessage.
    /// </summary>
    public void VratiSeNaBaby() {
        efekatSmanjivanje.SetActive(true);
        trenutnaVelicina = 0;
        PlayerPrefs.SetInt("trenutnaVelicina", trenutnaVelicina);
        PodesiIzgled();
        PodesiVelicinu(trenutnaVelicina);

        // SendMessage calls PromeniOpetVelicinu on every script attached to that object.
        GameObject.Find("1SobaKuhinjaa").SendMessage("PromeniOpetVelicinu");
    }

    /// <summary>
    /// Reports the stage just reached to the achievement counter object, if one exists in the
    /// scene. Stage 0 sends nothing, and each stage from 1 to 5 has its own message.
    /// </summary>
    void PovecaoSe()
    {
        if (trenutnaVelicina == 1) {
            if (GameObject.Find("brojacAchivement") != null) {
                GameObject.Find("brojacAchivement").SendMessage("ToddlerAch");
            }
        } else if (trenutnaVelicina == 2) {
            if (GameObject.Find("brojacAchivement") != null) {
                GameObject.Find("brojacAchivement").SendMessage("KidAch");
            }
        } else if (trenutnaVelicina == 3) {
            if (GameObject.Find("brojacAchivement") != null) {
                GameObject.Find("brojacAchivement").SendMessage("TeenAch");
            }
        } else if (trenutnaVelicina == 4) {
            if (GameObject.Find("brojacAchivement") != null) {
                GameObject.Find("brojacAchivement").SendMessage("StudentAch");
            }
        } else if (trenutnaVelicina == 5) {
            if (GameObject.Find("brojacAchivement") != null) {
                GameObject.Find("brojacAchivement").SendMessage("AdultAch");
            }
        }
    }

    /// <summary>
    /// Grows the panda by one stage, stopping at 5. The order is: increment, report the
    /// achievement, save, re-apply clothing, resize. Example: at stage 2 a call moves to 3, sends
    /// TeenAch, stores 3 and switches to the large model. At stage 5 the call does nothing.
    /// </summary>
    public void PovecajVelicinu() 
    {
        if (trenutnaVelicina < 5)
        {
            trenutnaVelicina++;
            PovecaoSe();
            PlayerPrefs.SetInt("trenutnaVelicina", trenutnaVelicina);
            PodesiIzgled();
            PodesiVelicinu(trenutnaVelicina);
        }
    }

    public int VratiVelicinu() {
        return trenutnaVelicina;
    }

    /// <summary>
    /// Startup order matters. The stage is read first, because the position arrays are indexed by
    /// it. Clothing and the four rooms are applied next, then the size, and finally the piano
    /// position is set from the screen shape.
    /// </summary>
    void Awake() 
    {
        trenutnaVelicina = PlayerPrefs.GetInt("trenutnaVelicina", 0);

        // A saved stage of 6 is treated as a reset, written back as 0, so the next launch also
        // starts at 0.
        if(trenutnaVelicina == 6){
            trenutnaVelicina = 0;
            PlayerPrefs.SetInt("trenutnaVelicina", trenutnaVelicina);
        }

        // Six positions, one per stage 0 to 5. The loaded stage indexes this array directly.
        pozicijeDokPisha = new Vector3[6];

        //Pande za dok pisha
        pozicijeDokPisha[0] = new Vector3(0.138f, -0.16f, 0.227f);
        pozicijeDokPisha[1] = new Vector3(0.120f, -0.169f, 0.205f);
        pozicijeDokPisha[2] = new Vector3(0.084f, -0.238f, 0.170f);
        pozicijeDokPisha[3] = new Vector3(0.063f, -0.239f, 0.182f);
        pozicijeDokPisha[4] = new Vector3(0.019f, -0.247f, 0.096f);
        pozicijeDokPisha[5] = new Vector3(0.003f, -0.281f, 0.081f);

        //Pande u krevet
        pozicijeUSpavacoj = new Vector3[6];

        pozicijeUSpavacoj[0] = new Vector3(-0.076f, 0f, -0.131f);
        pozicijeUSpavacoj[1] = new Vector3(-0.097f, -0.074f, -0.131f);
        pozicijeUSpavacoj[2] = new Vector3(-0.106f, -0.138f, -0.131f);
        pozicijeUSpavacoj[3] = new Vector3(-0.133f, -0.088f, -0.131f);
        pozicijeUSpavacoj[4] = new Vector3(-0.129f, -0.140f, -0.131f);
        pozicijeUSpavacoj[5] = new Vector3(-0.134f, -0.164f, -0.131f);

        // Set here as well as in PodesiVelicinu so the statics hold the saved stage's values as
        // soon as the arrays exist.
        PozSpavacaSoba = pozicijeUSpavacoj[trenutnaVelicina];
        PozPishanje = pozicijeDokPisha[trenutnaVelicina];

        PodesiIzgled();

        PodesiDnevnuSobu();
        PodesiKupatilo();
        PodesiKuhinju();
        PodesiSpavacuSobu();

        PodesiVelicinu(trenutnaVelicina);

        PodesiPozicijuSviranjeKlaviraPoRatiou();
    }

    /// <summary>
    /// Each living-room choice defaults to 0 when nothing has been saved, so index 0 must exist in
    /// every array and resource folder used.
    /// </summary>
    void PodesiDnevnuSobu() 
    {
        int zidDnevna = PlayerPrefs.GetInt("SelektovanZidDnevna", 0);
        int podDnevna = PlayerPrefs.GetInt("SelektovanPodDnevna", 0);
        int tepihDnevna = PlayerPrefs.GetInt("SelektovanTepihDnevna", 0);
        int igrackaKonzola = PlayerPrefs.GetInt("SelektovanaIgrackaKonzolaDnevna", 0);
        int muzickaKolzola = PlayerPrefs.GetInt("SelektovanaMuzickaKonzolaDnevna", 0);

        PrebaciSlikuZid(zidDnevna);
        PrebaciSlikuPod(podDnevna);
        PrebaciSlikuTepih(tepihDnevna);
        PrebaciSlikuIgrackaKonzola(igrackaKonzola);
        PrebaciSlikuMuzickaKonzola(muzickaKolzola);
    }

    /// <summary>
    /// Loads the texture whose Resources file name is the index, and takes X and Y tiling from
    /// DecorDnevnaSoba's arrays at that same index. Textures that are no longer referenced are then
    /// released.
    /// </summary>
    void PrebaciSlikuTepih(int broj) 
    {
        TepihMatDnevna.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniTepihDnevna/" + broj.ToString()) as Texture2D;
        TepihMatDnevna.mainTextureScale = new Vector2(DecorDnevnaSoba.TilingXTepisi[broj], DecorDnevnaSoba.TilingYTepisi[broj]);

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Alongside the wall texture, exactly one wall decoration is shown. All are hidden first, then
    /// the one at broj is enabled, so broj must be below dodaciZaZidove.Length.
    /// </summary>
    void PrebaciSlikuZid(int broj)
    {
        ZidMatDnevna.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniZid/" + broj.ToString()) as Texture2D;
        for (int i = 0; i < dodaciZaZidove.Length; i++) {
            dodaciZaZidove[i].SetActive(false);
        }
        dodaciZaZidove[broj].SetActive(true);

        Resources.UnloadUnusedAssets();
    }

    void PrebaciSlikuPod(int broj)
    {
        PodoviMatDnevna.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniPodDnevna/" + broj.ToString()) as Texture2D;
        PodoviMatDnevna.mainTextureScale = new Vector2(DecorDnevnaSoba.TilingXPodovi[broj], DecorDnevnaSoba.TilingYPodovi[broj]);

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Hides every console and shows only the one at broj. The two console setters below use the
    /// same hide-all-then-show-one pattern.
    /// </summary>
    void PrebaciSlikuIgrackaKonzola(int broj) 
    {
        for (int i = 0; i < IgrackeKonzole.Length; i++) {
            IgrackeKonzole[i].SetActive(false);
        }

        IgrackeKonzole[broj].SetActive(true);
    }

    void PrebaciSlikuMuzickaKonzola(int broj) 
    {
        for (int i = 0; i < MuzickeKonzole.Length; i++) {
            MuzickeKonzole[i].SetActive(false);
        }

        MuzickeKonzole[broj].SetActive(true);
    }

    /// <summary>
    /// Restores the seven bedroom choices, each defaulting to 0.
    /// </summary>
    void PodesiSpavacuSobu() 
    {
        int krevet = PlayerPrefs.GetInt("SelektovanKrevet", 0);
        int lampa = PlayerPrefs.GetInt("SelektovanaLampa", 0);
        int podSpavaca = PlayerPrefs.GetInt("SelektovanPodSpavaca", 0);
        int tepihSpavaca = PlayerPrefs.GetInt("SelektovanTepihSpavaca", 0);
        int zidSpavaca = PlayerPrefs.GetInt("SelektovanZidSpavaca", 0);
        int prozorSpavaca = PlayerPrefs.GetInt("SelektovanProzorSpavaca", 0);
        int posteljina = PlayerPrefs.GetInt("SelektovanaPosteljina", 0);

        PrebaciSlikuKrevet(krevet);
        PrebaciSlikuLampa(lampa);
        PrebaciSlikuPodSpavaca(podSpavaca);
        PrebaciSlikuTepihSpavaca(tepihSpavaca);
        PrebaciSlikuZidSpavaca(zidSpavaca);
        PrebaciSlikuProzorSpavaca(prozorSpavaca);
        PrebaciSlikuPosteljinaSpavaca(posteljina);
    }

    /// <summary>
    /// Activates only the window at broj and loads the matching background texture for the view
    /// behind it.
    /// </summary>
    void PrebaciSlikuProzorSpavaca(int broj)
    {
        for(int i = 0; i < ProzoriSpavaca.Length; i++)
        {
            if(i == broj)
            {
                ProzoriSpavaca[i].SetActive(true);
            }
            else
            {
                ProzoriSpavaca[i].SetActive(false);
            }
        }

        prozorPozadinaMat.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Prozori/" + broj.ToString()) as Texture2D;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Both bedroom wall materials get the same texture, with tiling of twice the stored X value on
    /// both axes. Only the second material also gets an X offset from OffsetPoXZid.
    /// </summary>
    void PrebaciSlikuZidSpavaca(int broj) 
    {
        zidSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D;
        zidSpavaca.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXZid[broj] * 2, DecorSpavacaSoba.TilingXZid[broj] * 2);
       
        
        zidSpavaca2.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D;
        zidSpavaca2.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXZid[broj] * 2, DecorSpavacaSoba.TilingXZid[broj] * 2);
        zidSpavaca2.mainTextureOffset = new Vector2(DecorSpavacaSoba.OffsetPoXZid[broj], 0);

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Sheet and pillow share one texture and one square tiling value from TilingXPosteljine.
    /// </summary>
    void PrebaciSlikuPosteljinaSpavaca(int broj) 
    {
        PosteljinaMatSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Posteljina/" + broj.ToString()) as Texture2D;
        PosteljinaMatSpavaca.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXPosteljine[broj], DecorSpavacaSoba.TilingXPosteljine[broj]);

        PosteljinaMatJastukSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Posteljina/" + broj.ToString()) as Texture2D;
        PosteljinaMatJastukSpavaca.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXPosteljine[broj], DecorSpavacaSoba.TilingXPosteljine[broj]);

        Resources.UnloadUnusedAssets();
    }

    void PrebaciSlikuKrevet(int broj) 
    {
        for (int i = 0; i < Kreveti.Length; i++) {
            Kreveti[i].SetActive(false);
        }

        Kreveti[broj].SetActive(true);
    }

    void PrebaciSlikuLampa(int broj)
    {
        for (int i = 0; i < Lampe.Length; i++) {
            Lampe[i].SetActive(false);
        }

        Lampe[broj].SetActive(true);
    }

    /// <summary>
    /// Floor and rug use a single tiling value for both axes, read from the X arrays.
    /// </summary>
    void PrebaciSlikuPodSpavaca(int broj) 
    {
        PodMatSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Pod/" + broj.ToString()) as Texture2D;
        PodMatSpavaca.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXPod[broj], DecorSpavacaSoba.TilingXPod[broj]);

        Resources.UnloadUnusedAssets();
    }

    void PrebaciSlikuTepihSpavaca(int broj)
    {
        TepihMatSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Tepih/" + broj.ToString()) as Texture2D;
        TepihMatSpavaca.mainTextureScale = new Vector2(DecorSpavacaSoba.TilingXTepih[broj], DecorSpavacaSoba.TilingXTepih[broj]);

        Resources.UnloadUnusedAssets();
    }


    /// <summary>
    /// Restores the eight bathroom choices, each defaulting to 0.
    /// </summary>
    void PodesiKupatilo() 
    {
        int tepihKupatilo = PlayerPrefs.GetInt("SelektovanOblikTepihaKupatilo", 0);
        int lavaboKupatilo = PlayerPrefs.GetInt("SelektovanLavaboKupatilo", 0);
        int soljaKupatilo = PlayerPrefs.GetInt("SelektovanaSoljaKupatilo", 0);
        int zidKupatilo = PlayerPrefs.GetInt("SelektovanZidKupatilo", 0);
        int podKupatilo = PlayerPrefs.GetInt("SelektovanPodKupatilo", 0);
        int ogledaloKupatilo = PlayerPrefs.GetInt("SelektovanOgledaloKupatilo", 0);
        int zavesaKupatilo = PlayerPrefs.GetInt("SelektovanaZavesaKupatilo", 0);
        int tepihFinal = PlayerPrefs.GetInt("SelektovanTepihKupatilo", 0);

        PrebaciSlikuOblikTepiha(tepihKupatilo);
        PrebaciSlikuLavabo(lavaboKupatilo);
        PrebaciSlikuSolja(soljaKupatilo);
        PrebaciSlikuZidKupatilo(zidKupatilo);
        PrebaciSlikuPodKupatilo(podKupatilo);
        PrebaciSlikuOgledaloKupatilo(ogledaloKupatilo);
        PrebaciSlikuZavesaKupatilo(zavesaKupatilo);
        PrebaciSlikuTepihKupatilo(tepihFinal);
    }

    /// <summary>
    /// The selected tile pattern is used on the floor and on the wall tiles, each with its own
    /// tiling array, and also on the lower mirror material without changing its tiling.
    /// </summary>
    void PrebaciSlikuPodKupatilo(int broj) 
    {
        podKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + broj.ToString()) as Texture2D;
        podKupatilo.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXPodovi[broj], DecorKupatiloSoba.TilingXPodovi[broj]);

        plociceKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + broj.ToString()) as Texture2D;
        plociceKupatilo.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZidPlocice[broj], DecorKupatiloSoba.TilingXZidPlocice[broj]);

        ogledaloDole.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + broj.ToString()) as Texture2D;
    }

    /// <summary>
    /// The wall pattern is also copied onto the upper mirror material, so the mirror frame matches
    /// the wall.
    /// </summary>
    void PrebaciSlikuZidKupatilo(int broj) 
    {
        zidKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D;
        zidKupatilo.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZid[broj], DecorKupatiloSoba.TilingXZid[broj]);

        ogledaloGore.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D;

        Resources.UnloadUnusedAssets();
    }

    void PrebaciSlikuOblikTepiha(int broj) 
    {
        for (int i = 0; i < ObliciTepiha.Length; i++) {
            ObliciTepiha[i].SetActive(false);
        }

        ObliciTepiha[broj].SetActive(true);
    }

    void PrebaciSlikuLavabo(int broj) 
    {
        for(int i = 0; i< Lavaboi.Length; i++) {
            Lavaboi[i].SetActive(false);
        }

        Lavaboi[broj].SetActive(true);
    }

    void PrebaciSlikuSolja(int broj) 
    {
        for (int i = 0; i < Solje.Length; i++) {
            Solje[i].SetActive(false);
        }

        Solje[broj].SetActive(true);
    }

    void PrebaciSlikuOgledaloKupatilo(int broj) 
    {
        for (int i = 0; i < OgledalaKupatilo.Length; i++) {
            OgledalaKupatilo[i].SetActive(false);
        }

        OgledalaKupatilo[broj].SetActive(true);
    }

    /// <summary>
    /// The same rug texture and tiling go onto all three rug materials. The pattern index also
    /// picks which of the three final rug objects appears: 0 to 5 select the first, 6 to 11 the
    /// second, and 12 and above the third. Example: broj 7 fails the first test, passes broj &lt;
    /// 12, and shows tepisiFinalKupatilo[1].
    /// </summary>
    void PrebaciSlikuTepihKupatilo(int broj) 
    {
        tepihMatKupatilo1.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniTepisi/" + broj.ToString()) as Texture2D;
        tepihMatKupatilo1.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXTepisi[broj], DecorKupatiloSoba.TilingXTepisi[broj]);
        
        tepihMatKupatilo2.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniTepisi/" + broj.ToString()) as Texture2D;
        tepihMatKupatilo2.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXTepisi[broj], DecorKupatiloSoba.TilingXTepisi[broj]);

        tepihMatKupatilo3.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniTepisi/" + broj.ToString()) as Texture2D;
        tepihMatKupatilo3.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXTepisi[broj], DecorKupatiloSoba.TilingXTepisi[broj]);

        int finalniBroj = 0;

        if (broj < 6)
        {
            finalniBroj = 0;
        }
        else if (broj < 12)
        {
            finalniBroj = 1;
        }
        else
        {
            finalniBroj = 2;
        }

        for (int i = 0; i < tepisiFinalKupatilo.Length; i++)
        {
            tepisiFinalKupatilo[i].SetActive(false);
        }

        tepisiFinalKupatilo[finalniBroj].SetActive(true);

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// The curtain gets a square tiling and a horizontal offset, both looked up by the pattern
    /// index.
    /// </summary>
    void PrebaciSlikuZavesaKupatilo(int broj)
    {
        zaveseKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniZavesa/" + broj.ToString()) as Texture2D;
        zaveseKupatilo.mainTextureScale = new Vector2(DecorKupatiloSoba.TilingXZavese[broj], DecorKupatiloSoba.TilingXZavese[broj]);
        zaveseKupatilo.mainTextureOffset = new Vector2(DecorKupatiloSoba.OffsetXZavese[broj], 0);

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Restores the five kitchen choices, each defaulting to 0.
    /// </summary>
    void PodesiKuhinju() 
    {
        int friziderKuhinja = PlayerPrefs.GetInt("SelektovanFriziderKuhinja", 0);
        int prozorKuhinja = PlayerPrefs.GetInt("SelektovanProzorKuhinja", 0);
        int kuhinjskiElement = PlayerPrefs.GetInt("SelektovanKuhinjskiElement", 0);
        int zidKuhinjaaa = PlayerPrefs.GetInt("SelektovanZidKuhinja", 0);
        int stoKuhinjaa = PlayerPrefs.GetInt("SelektovanStoKuhinja", 0);

        PrebaciSlikuFrizider(friziderKuhinja);
        PrebaciSlikuProzor(prozorKuhinja);
        PrebaciSlikuKuhinjskiElement(kuhinjskiElement);
        PrebaciSlikuZidKuhinja(zidKuhinjaaa);
        PrebaciSlikuStoKuhinja(stoKuhinjaa);
    }

    /// <summary>
    /// Tablecloths 14 and 18 need a vertical texture shift of -0.54 and -0.07. Every other index
    /// resets the offset to zero, so a shift set for 14 or 18 on this shared material does not stay
    /// when a different cloth is chosen.
    /// </summary>
    void PrebaciSlikuStoKuhinja(int broj) 
    {
        stolnjakKuhinja.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/Stoljanjaci/" + broj.ToString()) as Texture2D;
        stolnjakKuhinja.mainTextureScale = new Vector2(DecorKuhinjaSoba.TilingXSto[broj], DecorKuhinjaSoba.TilingYSto[broj]);

        if ((broj != 14) && (broj != 18)) {
            stolnjakKuhinja.mainTextureOffset = new Vector2(0f, 0f);
        } else if (broj == 14) {
            stolnjakKuhinja.mainTextureOffset = new Vector2(0f, -0.54f);
        } else if (broj == 18) {
            stolnjakKuhinja.mainTextureOffset = new Vector2(0f, -0.07f);
        }

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Only pattern 14 gets a horizontal shift, 0.57. Other patterns reset the offset to zero for
    /// the same reason as the tablecloth.
    /// </summary>
    void PrebaciSlikuZidKuhinja(int broj) 
    {
        zidKuhinja.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + broj.ToString()) as Texture2D;
        zidKuhinja.mainTextureScale = new Vector2(DecorKuhinjaSoba.TilingXZid[broj], DecorKuhinjaSoba.TilingYZid[broj]);

        if (broj == 14) {
            zidKuhinja.mainTextureOffset = new Vector2(0.57f, 0f);
        } else {
            zidKuhinja.mainTextureOffset = new Vector2(0f, 0f);
        }

        Resources.UnloadUnusedAssets();
    }

    void PrebaciSlikuFrizider(int broj) 
    {
        for(int i = 0; i < Frizideri.Length; i++) {
            Frizideri[i].SetActive(false);
        }

        Frizideri[broj].SetActive(true);
    }

    void PrebaciSlikuProzor(int broj) 
    {
        for (int i = 0; i < Prozori.Length; i++) {
            Prozori[i].SetActive(false);
        }

        Prozori[broj].SetActive(true);
    }

    void PrebaciSlikuKuhinjskiElement(int broj) 
    {
        for (int i = 0; i < KuhinjskiElementi.Length; i++) {
            KuhinjskiElementi[i].SetActive(false);
        }

        KuhinjskiElementi[broj].SetActive(true);
    }

    /// <summary>
    /// Loads the five dress-up choices. Hat and glasses default to -1, which matches no index, so
    /// all of them stay hidden. Eyes, outfit and skin default to 0. It is called again on every
    /// size change so both models stay dressed alike.
    /// </summary>
    public void PodesiIzgled()
    {
        int kapa = PlayerPrefs.GetInt("SelektovanaKapa", -1);
        int oci = PlayerPrefs.GetInt("SelektovaneOci", 0);
        int naocare = PlayerPrefs.GetInt("SelektovaneNaocare", -1);
        int outfit = PlayerPrefs.GetInt("SelektovanOutfit", 0);
        int skin = PlayerPrefs.GetInt("SelektovanSkin", 0);

        PostaviKapu(kapa);
        PostaviOci(oci);
        PostaviNaocare(naocare);
        PostaviOutfit(outfit);
        PostaviSkin(skin);
    }

    /// <summary>
    /// Switches the large and small copies of a hat together so the same hat appears whichever
    /// model is active. Any index outside the list, including -1, hides every hat.
    /// </summary>
    void PostaviKapu(int koja) 
    {
        Resources.UnloadUnusedAssets();

        for (int i = 0; i < kapeListaVeliki.Count; i++)
        {
            if (i == koja)
            {
                kapeListaVeliki[i].SetActive(true);
                kapeListaMali[i].SetActive(true);
            }
            else
            {
                kapeListaVeliki[i].SetActive(false);
                kapeListaMali[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Eye textures are found by appending the index to the Oci file name.
    /// </summary>
    void PostaviOci(int koja) {
        Resources.UnloadUnusedAssets();
        ociMat.mainTexture = Resources.Load("DressUpBunny/Teksture/Oci/Oci" + koja.ToString()) as Texture2D;
    }

    /// <summary>
    /// Like hats, glasses are toggled in matching pairs, and -1 hides them all.
    /// </summary>
    void PostaviNaocare(int koje) {
        for (int i = 0; i < naocareSve.Length; i++) {
            if (i == koje) {
                naocareSve[i].SetActive(true);
                naocareSveMali[i].SetActive(true);
            } else {
                naocareSve[i].SetActive(false);
                naocareSveMali[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Outfits follow the same paired large and small toggling.
    /// </summary>
    void PostaviOutfit(int koji) 
    {
        Resources.UnloadUnusedAssets();
        for(int i = 0; i < outfitiSvi.Length; i++){
            if(i == koji){
                outfitiSvi[i].SetActive(true);
                outfitiSviMali[i].SetActive(true);
            } else {
                outfitiSvi[i].SetActive(false);
                outfitiSviMali[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Body textures come from separate folders for the large and small models. One head texture is
    /// loaded once and assigned to all four head materials, including the glitter and photo
    /// variants.
    /// </summary>
    void PostaviSkin(int koji) {
        Resources.UnloadUnusedAssets();
        skinMat.mainTexture = Resources.Load("DressUpBunny/Teksture/TelaVelika/Textura" + koji.ToString()) as Texture2D;
        skinMatMali.mainTexture = Resources.Load("DressUpBunny/Teksture/TelaMala/Textura" + koji.ToString()) as Texture2D;

        Texture2D tempTextura = Resources.Load("DressUpBunny/Teksture/Heads/Glava" + koji.ToString()) as Texture2D;

        skinGlavaMat.mainTexture = tempTextura;
        skinGlavaMat2.mainTexture = tempTextura;
        skinGlavaMatGlitter.mainTexture = tempTextura;
        skinGlavaMatGlitterSlikanje.mainTexture = tempTextura;
    }

    /// <summary>
    /// Asks the living room for its count and writes it into the shared decor badge. A count of
    /// zero hides the badge. The three methods below do the same for the kitchen, bathroom and
    /// bedroom.
    /// </summary>
    void ProveriNotifDnevna()
    {
        int brojac = dnevna.PrebrojNotifDnevna();
        brojkaNotifDecor.text = brojac.ToString();

        if (brojac == 0) {
            notifDecor.SetActive(false);
        } else {
            notifDecor.SetActive(true);
        }
    }

    void ProveriNotifKuhinja()
    {
        int brojac = kuhinja.PrebrojNotifKuhinja();
        brojkaNotifDecor.text = brojac.ToString();

        if (brojac == 0) {
            notifDecor.SetActive(false);
        } else {
            notifDecor.SetActive(true);
        }
    }

    void ProveriNotifKupatilo()
    {
        int brojac = kupatilo.PrebrojNotifKupatilo();
        brojkaNotifDecor.text = brojac.ToString();

        if (brojac == 0) {
            notifDecor.SetActive(false);
        } else {
            notifDecor.SetActive(true);
        }
    }

    void ProveriNotifSpavaca()
    {
        int brojac = spavaca.PrebrojNotifSpavaca();
        brojkaNotifDecor.text = brojac.ToString();

        if (brojac == 0) {
            notifDecor.SetActive(false);
        } else {
            notifDecor.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern for the dress-up badge, which has its own counter and object.
    /// </summary>
    void ProveriNotifikacijeDressUp() {
        int brojac = dressSoba.VratiBrojkuNotifikacijeDressUp();
        brojkaNotifDress.text = brojac.ToString();

        if(brojac == 0) {
            notifDress.SetActive(false);
        } else {
            notifDress.SetActive(true);
        }
    }

    /// <summary>
    /// Called when a room is opened. Sound loop 4 is stopped when either the room-change flag or
    /// the clothing-change flag is false. The dress-up badge is refreshed every time. Then the
    /// decor badge is filled from the room given: 0 is the living room, 1 the kitchen, 2 the
    /// bathroom, and any other value the bedroom.
    /// </summary>
    public void UpalioSobu(int koja) {
        if(!KontrolaAnimacija.promenioNestoUSobi) {
            zvuci.ZaustaviLoop(4);
        }

        if(!DressUpSoba.promenioOdecu) {
            zvuci.ZaustaviLoop(4);
        }

        Debug.Log("UpalioSobu " + koja);

        ProveriNotifikacijeDressUp();

        if (koja == 0) {
            ProveriNotifDnevna();
        } else if (koja == 1) {
            ProveriNotifKuhinja();
        } else if (koja == 2) {
            ProveriNotifKupatilo();
        } else {
            ProveriNotifSpavaca();
        }
    }

    /// <summary>
    /// Chooses the piano room and rug positions from height divided by width. Example: 1080 by 1920
    /// gives 1.78, above 1.41, so the first pair is used. 1536 by 2048 gives 1.33, so the piano is
    /// raised by 0.11 and the rug moves forward to z 0.236.
    /// </summary>
    void PodesiPozicijuSviranjeKlaviraPoRatiou() {
        int width = Screen.width;
        int height = Screen.height;
        float screenRatio = (float)height / (float)width;

        if (screenRatio > 1.41f) {
            PozSviranjeSoba = new Vector3(0f, 0f, 0f);
            PozTepihaSviranjeSoba = new Vector3(0f, -0.789f, -0.204f);
        } else {
            PozSviranjeSoba = new Vector3(0f, 0.11f, 0);
            PozTepihaSviranjeSoba = new Vector3(0f, -0.789f, 0.236f);
        }
    }
}
