/*
 * Builds a set of screen-sized render textures (color, depth with ambient occlusion, shadow and
 * one more channel) with a second camera, one pass per frame. Update runs Initilize once, then
 * decides whether to refresh: on every frame in REALTIME mode, otherwise only when GV state allows
 * it and mustrender is set, or once when forzarRender is set. Each refresh runs the pass picked by
 * TextureCounter and advances it; after TextureLimit passes the counter wraps to 0 and mustrender
 * clears. All passes reuse one material held in state and swap its shader before each Blit.
 */
using UnityEngine;
using System.Xml.Serialization;
using ALL;

public class CameraIE_Script : MonoBehaviour
{
	public bool REALTIME;
	public Shader ReplacementShader;
	public Camera CAM;
	public Camera IECAM;
	
	/// <summary>
	/// Index of the pass to run next, kept in 0..TextureLimit-1; it also picks the replacement
	/// shader in Sh_array and the target in RT_array.
	/// </summary>
	public int TextureCounter;
	public int TextureLimit=4;
	public int RT_sizeMultiplier=1;
	public RenderTexture[] RT_array;
	public Shader[] Sh_array;
	public Shader Sh_AA_FXAA2;
	public Shader Sh_Blur;
	public Shader Sh_BlurSSAO;
	public Shader Sh_BlurShadow;
	public string oo___________=string.Empty;
	public string oo____________=string.Empty;
	public string SSAO_parameters=string.Empty;
	public float Radius=100;
	public float MinimumRadius=20;
	public float Bias=-.05f;
	public float Porog=0.05f;
	public float AttScale=3f;
	public float slider=4f;
	public float start=.8f;
	/// <summary>
	/// Overwritten to 1 or 1000 on every ambient occlusion pass on OSX or Windows platforms, so the
	/// inspector value only survives on other platforms.
	/// </summary>
	public float apiBias=1f;
	public float tilingRotate=150;
	public int blur_iterations=1;
	public int blur_radio=1;
	public Texture2D rotateTexture;
	public string oo_____________=string.Empty;
	public string oo______________=string.Empty;
	public string Shadow_parameters=string.Empty;
	public float shadowX;
	public float shadowY=3f;
	public float mid_point=.05f;
	public float shadowbias=3f;
	public float shadowBlur_radio=5f;
	public float shadowBlur_iterations=5;

	public bool mustrender;
	public bool forzarRender;


	/// <summary>
	/// Held as a field and changed through it directly, so changes to needsInit, subRadius,
	/// material and shader persist between frames.
	/// </summary>
	struct RenderState{public bool needsInit,refresh;public float subRadius;public Material material;public Shader shader;public string shaderName;}; //declare a struct
	private RenderState state=new RenderState{ needsInit=true,subRadius=1f, shaderName="Hidden/SSAO2"}; //create a variable of that struct
	//////////////////////////////
	public void Initilize()
	{
		CAM=Camera.main;
		IECAM = GetComponent<Camera>();
		// The single material every pass reuses; Sh_array[0] must exist before the first Update.
		state.material= new Material( Sh_array[0] );
		IECAM.backgroundColor= new Color(1f,1f,1f,1f);
		Initilize_RT();
		
		// Cleared only after setup so Update calls Initilize exactly once.
		state.needsInit=false;
	}
	//////////////////////////////
	public void Initilize_RT()
	{
		// Creates four textures at screen size times RT_sizeMultiplier with a 24-bit depth buffer;
		// RT_array needs at least four slots, and passes index them by position while the names
		// serve Find_RT_by_name.
		RT_array[0] = new RenderTexture(Screen.width*RT_sizeMultiplier, Screen.height*RT_sizeMultiplier, 24);
		RT_array[0].name="color";
		RT_array[1] = new RenderTexture(Screen.width*RT_sizeMultiplier, Screen.height*RT_sizeMultiplier, 24);
		RT_array[1].name="depth";
		RT_array[2] = new RenderTexture(Screen.width*RT_sizeMultiplier, Screen.height*RT_sizeMultiplier, 24);
		RT_array[2].name="shadow";
		RT_array[3] = new RenderTexture(Screen.width*RT_sizeMultiplier, Screen.height*RT_sizeMultiplier, 24);
		RT_array[3].name="ssao_channel";
		mustrender=true;
		
		TextureCounter=0;
	}
	//////////////////////////////
	public RenderTexture Find_RT_by_name(string RTname)
	{
		RenderTexture obj;
		
		RenderTexture[] RT_arr=RT_array;
		
		for(int si=0; si<RT_arr.Length; si++)
		{
			obj= RT_arr[si];
			if(obj.name==RTname)
			{
				return obj;
			}
		}
		return null;
	}
	//////////////////////////////
	public void Update()
	{
		bool needRender;
		
		if(state.needsInit)
		{
			Initilize();
		}
		
		IECAM.enabled = false;
		needRender = false;
		
		// Only Windows or OSX players, web players and the editor can render; elsewhere refresh
		// stays false and the else branch below runs.
		if( Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.WindowsWebPlayer
			|| Application.platform == RuntimePlatform.OSXWebPlayer
			|| Application.platform == RuntimePlatform.OSXPlayer
			|| Application.isEditor )
		{ needRender = true; };
		
		state.refresh = false;
			
		if(needRender)
		{	
			if(REALTIME)
			{
				state.refresh = true;
				mustrender = true;
			}
			else
			{
				// Without REALTIME, a refresh needs AA.parado true, creando_composicion false and
				// a pending mustrender.
				if(
					GV.STAGEs.main.ACT.AA.parado
					&&
					GV.STAGEs.main.ACT.AA.creando_composicion==false
					&&
					mustrender
				){
					state.refresh = true;
				}
				
				// Forces a single refresh and clears itself so it does not repeat.
				if(forzarRender)
				{
					Debug.Log("Ⴀ");
					state.refresh=true;
					forzarRender=false;
				}
			}
		}
		
		// A null shader in Sh_array skips the pass without advancing TextureCounter.
		if(state.refresh && Sh_array[TextureCounter]!=null)
		{
			///////////////////////////
			//▓
			///////////////////////////
			IECAM.enabled = true;
			// Matches the main camera's orthographic size so every texture lines up with the
			// visible view.
			IECAM.orthographicSize = Camera.main.orthographicSize;
			IECAM.SetReplacementShader (Sh_array[TextureCounter], "");
			if(TextureCounter==0)
			{
				IECAM.enabled = true;
				IECAM.targetTexture = RT_array[TextureCounter];
			}
			
			state.subRadius=1f; 
			
			if(TextureCounter==1)//depth
			{
				IECAM.enabled = false;
				state.subRadius=1f; 
				state.shader=Shader.Find("Hidden/Amplify/AO_DEPTH");
				state.material.shader=state.shader;
				Graphics.Blit (RT_array[1], RT_array[1], state.material);
				
				// Runs ambient occlusion at shrinking diameters; with Radius 100 and MinimumRadius
				// 20, subRadius goes 1, 0.5, 0.25, giving diameters 100, 50 and 25, and stops at
				// 0.125 because 12.5 is not above 20.
				while(state.subRadius*Radius>MinimumRadius)
				{
					// Temporary buffer at plain screen size with no depth buffer, released again
					// after each iteration.
					RenderTexture SSAOtemp = RenderTexture.GetTemporary (Screen.width, Screen.height, 0);
					RenderAmbientOcclusion(SSAOtemp, state.subRadius);
					state.subRadius*=.5f;
					
					state.shader=Shader.Find("Hidden/Amplify/Blur_shadow_nonIE");
					state.material.shader=state.shader;
					state.material.SetFloat("_ColorBias", 1);
					state.material.SetTexture("_gBuffer", SSAOtemp);
					RT_array[1].DiscardContents();
					Graphics.Blit (RT_array[1], RT_array[1], state.material);
					
					RenderTexture.ReleaseTemporary(SSAOtemp);
					SSAOtemp.DiscardContents();
				}
			}

			if(TextureCounter==2)//shadow
			{
				IECAM.enabled = false;
				state.shader=Shader.Find("Hidden/Amplify/ShadowPass");
				state.material.shader=state.shader;
				Graphics.Blit (RT_array[2], RT_array[2], state.material);
				
				// Globals are set after the first ShadowPass blit and are read by the Sh_array[2]
				// blit that follows; the X and Y offsets are divided by 100, so shadowY 3 becomes
				// 0.03.
				Shader.SetGlobalFloat("_MidPoint", mid_point);
				Shader.SetGlobalFloat("_ShadowBias", shadowbias);
				Shader.SetGlobalFloat("_ShadowX", shadowX/100f);
				Shader.SetGlobalFloat("_ShadowY", shadowY/100f);
				
				state.shader=Sh_array[2];
				Shader.SetGlobalTexture("_ColorTex", RT_array[0]);
				state.material.shader=state.shader;
				Graphics.Blit (RT_array[2], RT_array[2], state.material);
				
				state.shader=Sh_AA_FXAA2;
				state.material.shader=state.shader;
				Graphics.Blit (RT_array[2], RT_array[2], state.material);
				
				state.material.shader=Sh_BlurShadow;
				state.material.SetTexture("_gBuffer", RT_array[0]);
				state.material.SetTexture("_ShadowTex", RT_array[2]);
				state.material.SetFloat("_ShadowBlurriness", shadowBlur_radio);
				
				// The float count is compared directly, so the default of 5 gives five in-place
				// blur blits.
				for(int iterationCounter = 0; iterationCounter < shadowBlur_iterations; ++iterationCounter)
				{
					Graphics.Blit (RT_array[2], RT_array[2], state.material);
				}
			}
			
			if( TextureCounter==3)
			{
				IECAM.enabled = true;
				IECAM.targetTexture = RT_array[TextureCounter];
			}

			TextureCounter++;
			// With TextureLimit 4, passes 0 to 3 run on four refreshing frames, then the cycle
			// resets and waits for mustrender again.
			if(TextureCounter>=TextureLimit)
			{
				TextureCounter=0;
				mustrender=false;
			}
		}
		else
		{
			// Without a refresh, mustrender is set only when AA.parado is true while LAST.parado
			// is false; otherwise it is cleared.
			if(GV.STAGEs.main.ACT.AA.parado && GV.STAGEs.main.ACT.LAST.parado==false)
			{
				mustrender=true;
			}
			else
			{
				mustrender=false;
			}
		}
	}
	///////////////////////////
	//▓
	///////////////////////////
	public void RenderAmbientOcclusion(RenderTexture buffer, float Subradius)
	{
		// The diameter is scaled by Subradius, so each halving in Update halves the sampling
		// diameter.
		Shader.SetGlobalFloat("_Diameter", Radius*Subradius);
		Shader.SetGlobalFloat("_Bias", Bias);

		Shader.SetGlobalFloat("_ProbabilityDecreaseRate",Porog);
		Shader.SetGlobalFloat("_AttenuationScale",AttScale);
		
		Shader.SetGlobalFloat("_DecreaseRateConstant", slider);
		Shader.SetGlobalFloat("_DecreaseRateStart", start);
		Shader.SetGlobalFloat("_TilingRotate", tilingRotate);
		
		Shader.SetGlobalTexture("_ColorBuffer", RT_array[0]);
		Shader.SetGlobalTexture("_RotateTex", rotateTexture);
		
		if(Application.platform==RuntimePlatform.OSXEditor
			|| Application.platform==RuntimePlatform.OSXWebPlayer
			|| Application.platform==RuntimePlatform.OSXPlayer)
		{ apiBias = 1f; }
		
		if(Application.platform==RuntimePlatform.WindowsEditor
			|| Application.platform==RuntimePlatform.WindowsWebPlayer
			|| Application.platform==RuntimePlatform.WindowsPlayer)
		{ apiBias = 1000f; }
		
		Shader.SetGlobalFloat("_apiBias", apiBias);
		
		state.material.shader = Sh_array[1];
		Graphics.Blit (buffer, buffer, state.material);
		
		state.material.shader = Sh_AA_FXAA2;
		Graphics.Blit (buffer, buffer, state.material);
		
		state.material.shader = Sh_BlurSSAO;
		state.material.SetTexture ("_gBuffer", RT_array[0]);
		state.material.SetTexture ("_SourceTex", buffer);
			
		// Blur strength and iteration count are floored at 5; with blur_radio and blur_iterations
		// 1 and Subradius 1 this gives strength 5 and five blits.
		state.material.SetFloat("_Blurriness", Mathf.Max(blur_radio*Subradius,5));
		
			
		for( int iterationCounter = 0; iterationCounter < Mathf.Max(blur_iterations*Subradius,5); ++iterationCounter)
		{
			Graphics.Blit (buffer, buffer, state.material);
		}
		
		buffer.DiscardContents();
	}
	/////////////////////////
	//▓
	/////////////////////////
	protected Material create_m_material()
	{
		if(m_Material == null)
		{
			m_Material = new Material(state.shaderName);
			m_Material.hideFlags = HideFlags.HideAndDontSave;
			m_Material.shader.hideFlags = HideFlags.HideAndDontSave;
		}
		return m_Material;
	}
	private static Material m_Material = null;

}
