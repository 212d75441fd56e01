/*
 * Holds where the panda stands in each room as static Vector3 fields that other scripts read
 * directly, and sets up the look of the rooms at startup. Awake picks the bedroom position from
 * six entries using trenutnaVelicina and fixes PozPishanje. It also loads texture index 0 from
 * Resources for the room and character materials, giving each its own tiling. Static positions
 * keep their values between instances, so only the ones Awake reassigns are refreshed when a new
 * instance wakes.
 */
using UnityEngine;
using System;

public class PozicijePandePoSobamaTut : MonoBehaviour {
	// TITLE WORKERS

	// fold the code
    // Material kojem menjamo boju, odavde preko scripta menjamo boju
    public Material bojaZecice;
    public Material bojaGlaveZecice;
    public Material ociZecice;
    public Material paternZidDnevna;
    public Material paternPodDnevna;
    public Material paternTepihDnevna;
    public Material zidKuhinja;
    public Material stoljnjakKuhinja;
    public Material zidKupatilo;
    public Material patosKupatilo;
    public Material plociceKupatilo;
    public Material tepihKupatilo;
    public Material zavesaKupatilo;
    public Material zidSpavaca;
    public Material zidSpavaca2;
    public Material posteljinaSpavaca;
    public Material posteljinaSpavacaJastuk;
    public Material podSpavaca;
    public Material tepihSpavaca;

    /// <summary>
    /// Bedroom position for each value of trenutnaVelicina; entries 1 and 2 hold the same vector.
    /// </summary>
    private Vector3[] pozicijeUSpavacoj;
    [Range(0, 5)]
    public int trenutnaVelicina = 1;
    private int tempVelicina = -1;

	// ! TITLE WORKERS
	
	// TITLE STATIC VECTOR3

	// fold the code
    public static Vector3 PozDnevnaSoba = new Vector3(0.0f, 0.0f, -0.21f);
	public static Vector3 PozKuhinja = new Vector3 (0.0f, -0.17f, -0.21f);
	public static Vector3 PozSpavacaSoba = new Vector3(-0.126f, -0.22f, -0.131f);
	public static Vector3 PozKupatilo = new Vector3(0.0f, -0.16f, -0.02f);
	public static Vector3 PozKupatiloPiski = new Vector3(0.0f, 0.0f, 0.0f);
	public static Vector3 PozSviranjeSoba = new Vector3(0.0f, 0.0f, 0.0f);
	public static Vector3 PozDressUpSoba = new Vector3(0.0f, 0.0f, 0.0f);
	public static Vector3 PozPishanje = new Vector3(0.0f, 0.0f, 0.0f);

    #region Unity Metode
    // ! TITLE STATIC VECTOR3

    // fold the code

    public void ZatvorenaKuhinja()
    {
    }

    void Awake()
    {
        pozicijeUSpavacoj = new Vector3[6];

        pozicijeUSpavacoj[0] = new Vector3(-0.076f, 0.0f, -0.131f);
        pozicijeUSpavacoj[1] = new Vector3(-0.115f, -0.221f, -0.131f);
        pozicijeUSpavacoj[2] = new Vector3(-0.115f, -0.221f, -0.131f);
        pozicijeUSpavacoj[3] = new Vector3(-0.133f, -0.088f, -0.131f);
        pozicijeUSpavacoj[4] = new Vector3(-0.129f, -0.14f, -0.131f);
        pozicijeUSpavacoj[5] = new Vector3(-0.134f, -0.164f, -0.131f);

        // With the default trenutnaVelicina of 1, this gives (-0.115, -0.221, -0.131).
        PozSpavacaSoba = pozicijeUSpavacoj[trenutnaVelicina];
        
		PozPishanje = new Vector3(0.0f, -0.32f, 0.17f);
        // Every texture path ends in this index, so all rooms start with their first pattern, for
        // example "MenjanjeSoba/Dnevna/PaterniZid/0".
        int index = 0;



        // Resources.Load returns null when no asset exists at the path, and the as cast gives null
        // for an asset that is not a texture; either way the material is left with no main
        // texture.
        paternZidDnevna.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniZid/" + index.ToString()) as Texture2D;
        paternTepihDnevna.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniTepihDnevna/" + index.ToString()) as Texture2D;
        // mainTextureScale sets how often the texture repeats across the surface. A scale of 3
        // gives three repeats on each axis, while 0.670 stretches one copy over about 1.5 times
        // the width.
        paternTepihDnevna.mainTextureScale = new Vector2(3.0f, 3.0f);
        paternPodDnevna.mainTexture = Resources.Load("MenjanjeSoba/Dnevna/PaterniPodDnevna/" + index.ToString()) as Texture2D;
        paternPodDnevna.mainTextureScale = new Vector2(0.670f, 0.670f);

        // The bedroom, bathroom and kitchen walls all load from the kitchen wall pattern folder,
        // each with its own tiling.
        zidSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + index.ToString()) as Texture2D;
        zidSpavaca.mainTextureScale = new Vector2(24.0f, 24.0f);
        zidSpavaca2.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + index.ToString()) as Texture2D;
        zidSpavaca2.mainTextureScale = new Vector2(24.0f, 24.0f);
        // Shifts the second bedroom wall's pattern by 1.3 texture widths on X relative to the
        // first, which shares its texture and tiling.
        zidSpavaca2.mainTextureOffset = new Vector2(1.3f, 0.0f);

        posteljinaSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Posteljina/" + index.ToString()) as Texture2D;
        posteljinaSpavaca.mainTextureScale = new Vector2(5.0f, 5.0f);
        posteljinaSpavacaJastuk.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Posteljina/" + index.ToString()) as Texture2D;
        posteljinaSpavacaJastuk.mainTextureScale = new Vector2(5.0f, 5.0f);
        podSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Pod/" + index.ToString()) as Texture2D;
        podSpavaca.mainTextureScale = new Vector2(10.0f, 10.0f);
        tepihSpavaca.mainTexture = Resources.Load("MenjanjeSoba/Spavaca/Tepih/" + index.ToString()) as Texture2D;
        tepihSpavaca.mainTextureScale = new Vector2(5.0f, 5.0f);

        // The floor and the tiles use the same tile texture, at 25 and 55 repeats.
        patosKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + index.ToString()) as Texture2D;
        patosKupatilo.mainTextureScale = new Vector2(25.0f, 25.0f);
        plociceKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniPlocice/" + index.ToString()) as Texture2D;
        plociceKupatilo.mainTextureScale = new Vector2(55.0f, 55.0f);
        zidKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + index.ToString()) as Texture2D;
        zidKupatilo.mainTextureScale = new Vector2(25.0f, 25.0f);
        tepihKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniTepisi/" + index.ToString()) as Texture2D;
        tepihKupatilo.mainTextureScale = new Vector2(2.0f, 2.0f);
        zavesaKupatilo.mainTexture = Resources.Load("MenjanjeSoba/Kupatilo/PaterniZavesa/" + index.ToString()) as Texture2D;
        zavesaKupatilo.mainTextureScale = new Vector2(5.0f, 5.0f);

        stoljnjakKuhinja.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/Stoljanjaci/" + index.ToString()) as Texture2D;
        stoljnjakKuhinja.mainTextureScale = new Vector2(5.0f, 5.0f);
        zidKuhinja.mainTexture = Resources.Load("MenjanjeSoba/Kuhinja/PaterniZid/" + index.ToString()) as Texture2D;
        zidKuhinja.mainTextureScale = new Vector2(6.0f, 6.0f);

        // Character paths append the index directly to the file name, giving for example
        // "DressUpBunny/Teksture/Heads/Glava0".
        bojaZecice.mainTexture = Resources.Load("DressUpBunny/Teksture/TelaMala/Textura" + index.ToString()) as Texture2D;
        Texture2D teksturaGlave = Resources.Load("DressUpBunny/Teksture/Heads/Glava" + index.ToString()) as Texture2D;
        bojaGlaveZecice.mainTexture = teksturaGlave;
        ociZecice.mainTexture = Resources.Load("DressUpBunny/Teksture/Oci/Oci" + index.ToString()) as Texture2D;

    }
    #endregion
    // ! TITLE STATIC VECTOR3
}
