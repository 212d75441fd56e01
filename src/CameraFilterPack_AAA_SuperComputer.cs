/*
 * Hexagon-pattern image effect whose inspector values also pass through public static Change
 * fields, so other code can steer it at runtime. Start and OnValidate copy the instance values
 * into the statics, play-mode Update copies the statics back each frame, and OnRenderImage sends
 * the current values and source size to the shader.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Camera Filter Pack/AAA/Super Computer")]
public class CameraFilterPack_AAA_SuperComputer : MonoBehaviour {

	public Shader SCShader;
	/// <summary>
	/// These statics are shared by every instance of the component, so several active instances
	/// read and write the same values.
	/// </summary>
	public static float ChangeValue,ChangeBorderSize=1f, ChangeSpotSize=2.8f,ChangeAlphaHexa=1f,ChangeRadius;
	public static Vector2 Changecenter;
	public static Color ChangeBorderColor,ChangeHexaColor;
	private Vector4 ScreenResolution;
	private float TimeX = 1.0f;
	[Range(-20, 20)]
	public float ShapeFormula=10;
	[Range(0f, 6f)]
	public float Shape=1;
	[Range(0f, 1f)]
	public float _AlphaHexa = 1;
	[Range(-4f, 4f)]
	public float _BorderSize=1f;
	public Color _BorderColor = new Color(0f,0.2f,1f,1f);
	public float _SpotSize=2.5f;
	public Vector2 center = new Vector2(0f,0f);
	public float Radius = 0.77f;
	private Material SCMaterial;
	

	#region Properties
	Material material
	{
		get
		{
			if(SCMaterial == null)
			{
				SCMaterial = new Material(SCShader);
				SCMaterial.hideFlags = HideFlags.HideAndDontSave;	
			}
			return SCMaterial;
		}
	}
	#endregion
	// Use this for initialization
	void Start () 
	{
		#region Public_Change_Functions_Start
		Changecenter=center;
		ChangeRadius=Radius;
		ChangeValue=ShapeFormula;
		ChangeAlphaHexa=_AlphaHexa;
		ChangeBorderSize=_BorderSize;
		ChangeBorderColor=_BorderColor;
		ChangeSpotSize=_SpotSize;
		#endregion
		
		// Overrides the inspector shader; a failed lookup leaves it null, and the effect falls
		// back to a plain copy.
		SCShader = Shader.Find("CameraFilterPack/AAA_Super_Computer");
		if(!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}
	}
	
	void OnRenderImage (RenderTexture sourceTexture, RenderTexture destTexture)
	{
		if(SCShader != null)
		{
			// Time runs at a quarter of real speed and wraps to 0 after 100, so one cycle lasts
			// about 400 real seconds.
			TimeX+=Time.deltaTime/4f;
			if (TimeX>100)  TimeX=0;
			material.SetFloat("_TimeX", TimeX);
			material.SetFloat("_Value", ShapeFormula);
			material.SetFloat("_Value2", Shape);
			material.SetFloat("_PositionX", center.x);
			material.SetFloat("_PositionY", center.y);
			material.SetFloat("_Radius", Radius);
			material.SetFloat("_BorderSize", _BorderSize);
			material.SetColor("_BorderColor", _BorderColor);
			material.SetFloat("_AlphaHexa", _AlphaHexa);
			material.SetFloat("_SpotSize", _SpotSize);
			material.SetVector("_ScreenResolution", new Vector4(sourceTexture.width, sourceTexture.height,0.0f,0.0f));
			Graphics.Blit (sourceTexture, destTexture, material);
		}
		else
		{
			Graphics.Blit(sourceTexture, destTexture);
		}
	}
	
	void OnValidate()
	{
		ChangeValue=ShapeFormula;
		Changecenter=center;
		ChangeRadius=Radius;
		ChangeBorderSize=_BorderSize;
		ChangeBorderColor=_BorderColor;
		ChangeSpotSize=_SpotSize;
		ChangeAlphaHexa=_AlphaHexa;
	}
	// Update is called once per frame
	void Update ()
	{
		// Only in play mode do the statics overwrite the fields; in edit mode the inspector values
		// stay in charge. Shape has no static counterpart and is never overwritten.
		if (Application.isPlaying) 
		{
			ShapeFormula=ChangeValue;
			center=Changecenter;
			Radius=ChangeRadius;
			_BorderSize=ChangeBorderSize;
			_BorderColor=ChangeBorderColor;
			_SpotSize=ChangeSpotSize;
			_AlphaHexa=ChangeAlphaHexa;
		}
	}
	
	void OnDisable ()
	{
		if(SCMaterial)
		{
			DestroyImmediate(SCMaterial);	
		}
	}
}
