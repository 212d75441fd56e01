/*
 * Full-screen blood overlay image effect: each rendered frame is blitted through a shader material
 * fed with a running time value, the reflection and four crack strengths, and a texture loaded
 * from Resources.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Camera Filter Pack/AAA/Blood")]
public class CameraFilterPack_AAA_Blood : MonoBehaviour {

	public Shader SCShader;
	private float TimeX = 1.0f;
	[RangeAttribute(0f, 128f)]
	public float Broken_Big = 1f;
	[RangeAttribute(0f, 128f)]
	public float Broken_Small;
	[RangeAttribute(0f, 128f)]
	public float Broken_Medium;
	[RangeAttribute(0f, 128f)]
	public float Broken_High;
	[RangeAttribute(0f, 0.004f)]
	public float LightReflect= 0.002f;
	private Material SCMaterial;
	private Texture2D Texture2;
	#region Properties
	Material material
	{
		get
		{
			// Created lazily on first render and hidden from saving; OnDisable destroys it, and
			// the next render builds a new one.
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
		Texture2 = Resources.Load("CameraFilterPack_AAA_Blood1") as Texture2D;
		// Replaces any inspector shader; if the lookup fails, SCShader is null and OnRenderImage
		// only copies the image.
		SCShader = Shader.Find("CameraFilterPack/AAA_Blood");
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
			TimeX += Time.deltaTime;
			// Wraps the clock to 0 once it passes 100 seconds of accumulated frame time.
			if (TimeX>100)  TimeX=0;
			material.SetFloat("_TimeX", TimeX);
			material.SetFloat("_Value", LightReflect);
			material.SetFloat("_Value2", Broken_Small);
			material.SetFloat("_Value3", Broken_Medium);
			material.SetFloat("_Value4", Broken_High);
			material.SetFloat("_Value5", Broken_Big);
			material.SetTexture("_MainTex2",Texture2);
			Graphics.Blit(sourceTexture, destTexture, material);
		}
		else
		{
			Graphics.Blit(sourceTexture, destTexture);
		}
	}
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnDisable ()
	{
		if(SCMaterial)
		{
			DestroyImmediate(SCMaterial);	
		}
	}
}
