/*
 * Per-object helper classes are nested here, and each one is bound to a scene object's ObjDat
 * through Initialize, which stores the object as Root and returns the instance. Together they
 * drive that object's renderer and the shared material. The timeline, plane-cut, sphere-cut and
 * selection/overlay setters also keep global InPlay counters in step, changing them only when the
 * state really changes. AdP and AdE produce FormulaDelPlano and E_Compuesto. AdBC compares those
 * against the bound points that AdVSB samples, and AdH then picks a shader and pushes colours.
 * AdSC, AdA and AdVM read the same AdVSB data to switch shadows and the renderer on or off.
 * Calcular_Vertex_Spherical_Bounds has to run before anything that reads the bound arrays.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Security.Cryptography;
using Ionic.Zlib;
using static GV_packs;

namespace ALL
{
	/// <summary>
	/// Container for the per-object state classes; none of them is a MonoBehaviour, so coroutines
	/// must be started on one passed in (see AdH.Flash).
	/// </summary>
	public class ASIGNADORES_lib : MonoBehaviour
	{
		public enum TimeLineVisibiliy {undefined,visible,unvisible}
		
		/// <summary>
		/// Timeline visibility for one object; the hidden flag only counts while active is true.
		/// </summary>
		public class AdT
		{
			public bool active = false;
			
			private ObjDat Root;
			private bool hidden = false;
			
			/// <summary>
			/// When the timeline is not active the object is reported visible whatever hidden
			/// holds.
			/// </summary>
			public bool Get_visibility ()
			{
				if(active) return !hidden;
				return true;
			}
			
			/// <summary>
			/// Returns early on a non-change, so n_hidden goes up once when an object becomes
			/// hidden and down once when it is shown again; this happens whether or not active is
			/// set.
			/// </summary>
			public void Set_visibility (bool v)
			{
				if(hidden==!v) return;
				
				if(v==false) GV.STAGEs.main.GOs.InPlay.n_hidden++;
				
				hidden = !v;
				
				if(v==true) GV.STAGEs.main.GOs.InPlay.n_hidden--;
			}
			
			public float LastAppliedMod = 0f;
			
			/// <summary>
			/// Stores the owning object and returns this, so creation and linking fit in one
			/// expression; the same pattern is used by every class here.
			/// </summary>
			public AdT Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}

			internal static void Ⴓ(System.IO.StringReader reader, int key1, int key2)
			{
				reader.Close();
			}
		}
		
		
		
		
		/// <summary>
		/// Plane-cut state for one object: the plane as a Vector4 before and after OFFSET, the
		/// derived normal and guide point, and the flags written to the shared material.
		/// </summary>
		public class AdP
		{
			public bool enabled = false;
			
			// Referencias / Internas
			public string RegidorDelPlano_NAME = null;
			public Component RegidorDelPlano_Script = null;
			public Transform RegidorDelPlano = null;
			public bool Positividad = false;
			public Material MAT = null;
			
			/// <summary>
			/// Default plane, restored by DesactivarCorte.
			/// </summary>
			public Vector4 FormulaDelPlano = new Vector4(0f,-1f,0f,1000f);
			public Vector3 Vperpendicular;
			public Vector4 puntoguia;
			/// <summary>
			/// Plane without OFFSET; Calcular_FormulaDelPlano rebuilds FormulaDelPlano from this
			/// each time, so repeated calls do not accumulate the offset.
			/// </summary>
			public Vector4 FormulaDelPlano_SinOFFSET = new Vector4(0f,-1f,0f,1000f);
			public float OFFSET = 0f;
			
			
			private ObjDat Root;
			private bool planoActivo = false;
			
			public AdP Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}
			
			public bool Get_PlanoActivo () { bool result=planoActivo; return result;}
			
			/// <summary>
			/// Only real transitions touch n_cortadoplano, so calling this twice with the same
			/// value leaves the counter unchanged.
			/// </summary>
			public void Set_PlanoActivo (bool val)
			{
				if(planoActivo==val) return;
				
				if(val==false) GV.STAGEs.main.GOs.InPlay.n_cortadoplano--;
				
				planoActivo = val;
				
				if(val==true) GV.STAGEs.main.GOs.InPlay.n_cortadoplano++;
			}
			
			/// <summary>
			/// Looks the component up by name and caches renderer.material only on the first call.
			/// The values themselves are written to sharedMaterial by Actualizar_Plano, and enabled
			/// is cleared once they have been pushed.
			/// </summary>
			public void ACTIVAR_SCRIPT(bool actualizar_PlanoActivo, bool actualizar_FormulaDelPlano)
			{
				if(RegidorDelPlano_Script==null) RegidorDelPlano_Script = RegidorDelPlano.GetComponent("RegidorDelplano");
				if(MAT==null) MAT = Root.renderer.material;
				
				
				Actualizar_Plano(actualizar_PlanoActivo, actualizar_FormulaDelPlano);
				enabled = false;
			}
			
			public void Actualizar_Plano(bool actualizar_PlanoActivo, bool actualizar_FormulaDelPlano)
			{
				if(actualizar_PlanoActivo) Setear_PlanoActivo();
				if(actualizar_FormulaDelPlano) Setear_FormulaDelPlano();
			}
			
			/// <summary>
			/// The shader receives the flag as 1 or -1 rather than a bool.
			/// </summary>
			public void Setear_PlanoActivo(){ if(planoActivo==true) Root.renderer.sharedMaterial.SetFloat("_CortePlano_Activo", 1f);else Root.renderer.sharedMaterial.SetFloat("_CortePlano_Activo", -1f); }
			/// <summary>
			/// Example: FormulaDelPlano_SinOFFSET (0,-1,0,1000), OFFSET 5, Positividad false gives
			/// x=1 and w=1005; with Positividad true w would be 995.
			/// </summary>
			public void Calcular_FormulaDelPlano()
			{
				int x;
				// Calculamos la formula del plano, incluyendo el OFFSET
				if(Positividad==false) x=1;else x=-1;
				// The order matters: the offset is applied first, then the rounding, and the
				// normal and guide point are derived from the rounded plane.
				FormulaDelPlano = FormulaDelPlano_SinOFFSET;
				FormulaDelPlano.w = FormulaDelPlano_SinOFFSET.w + OFFSET * x;
				CorregirFormulaDelPlano();
				Actualizar_Vperpendicular_y_PuntoGuia();
			}
			
			public void Setear_FormulaDelPlano()
			{
				// Recomputes before writing so the material never gets a formula that is stale
				// relative to OFFSET or Positividad.
				Calcular_FormulaDelPlano();
				Root.renderer.sharedMaterial.SetVector("_CortePlano_FormulaDelPlano", FormulaDelPlano);
				Root.renderer.sharedMaterial.SetVector("_CortePlano_PuntoGuia", puntoguia);
			}
			
			public void Setear_Positividad(){ if(Positividad==true) Root.renderer.sharedMaterial.SetFloat("_CortePlano_Positividad", 1f);else Root.renderer.sharedMaterial.SetFloat("_CortePlano_Positividad", -1f); }
			
			/// <summary>
			/// Derives the unit normal from xyz and a guide point whose w carries the side sign (-1
			/// when Positividad is false, 1 otherwise).
			/// </summary>
			public void Actualizar_Vperpendicular_y_PuntoGuia()
			{
				// Calculamos la V perpendicular
				float x,y,z;
				x = FormulaDelPlano.x;
				y = FormulaDelPlano.y;
				z = FormulaDelPlano.z;
				
				// Calculamos el PuntoGuia del plano
				if(Mathf.Abs(FormulaDelPlano.y)>0.01f)
				{
					// Example: plane (0,-1,0,1005) gives y1_h = 1005, so puntoguia = (0, 1004, 0,
					// -1). When |y| is 0.01 or less the division is skipped and w is added
					// directly instead.
					float y1_h = -FormulaDelPlano.w / FormulaDelPlano.y;
					puntoguia.x = FormulaDelPlano.x;			puntoguia.y = FormulaDelPlano.y + y1_h;			puntoguia.z = FormulaDelPlano.z;
				}
				else
				{
					puntoguia.x = FormulaDelPlano.x;			puntoguia.y = FormulaDelPlano.y + FormulaDelPlano.w;			puntoguia.z = FormulaDelPlano.z;
				}
				
				int w1_i;if(Positividad==false) w1_i=-1;else w1_i=1;
				puntoguia.w = w1_i;
				
				Vperpendicular = new Vector3(x,y,z);
				Vperpendicular.Normalize();
			}
			
			/// <summary>
			/// Rounds each component to two decimals, e.g. 0.123 becomes 0.12. A w that rounds to 0
			/// (say 0.004) is replaced by 0.01, so w is never exactly zero after this step.
			/// </summary>
			public Vector4 CorregirFormulaDelPlano()
			{
				// Corregimos lo que haria falta antes de nada
				FormulaDelPlano.x = Mathf.Round(FormulaDelPlano.x * 100f) / 100f;
				FormulaDelPlano.y = Mathf.Round(FormulaDelPlano.y * 100f) / 100f;
				FormulaDelPlano.z = Mathf.Round(FormulaDelPlano.z * 100f) / 100f;
				FormulaDelPlano.w = Mathf.Round(FormulaDelPlano.w * 100f) / 100f;
				if(FormulaDelPlano.w == 0) FormulaDelPlano.w = 0.01f;
				return FormulaDelPlano;
			}
			
			/// <summary>
			/// Does nothing unless the cut is active. Otherwise it clears the counter, restores the
			/// default plane, zeroes the offset and pushes both the -1 flag and the plane to the
			/// material.
			/// </summary>
			public void DesactivarCorte()
			{ 
				if(Get_PlanoActivo()==true)
				{
					Set_PlanoActivo(false);
					FormulaDelPlano_SinOFFSET = new Vector4(0f,-1f,0f,1000f);
					OFFSET = 0f;
					ACTIVAR_SCRIPT(true,true);
				}
			}
		}
		
		
		
		
		
		
		
		
		/// <summary>
		/// Appearance state for one object. It holds the source colours, textures and lighting
		/// values taken from a histology, the view-dependent colours derived from them, and the
		/// selection, overlay and flash state. It writes all of these to the shared material and
		/// keeps a hash of them.
		/// </summary>
		public class AdH
		{
			/// <summary>
			/// Included in the material hash, so two objects only hash alike if this matches too.
			/// </summary>
			public HISTOLOGYS_lib.HISTOLOGY Tejido;
			
			// Referencias / Internas
			public string _Shader = GUIs.Ⴄ(1537473830, 5);
			public Shader CurrentShader = GV.SHADERs.shader_SUPERSHADER;
			public ViewMODE _ViewMODE = ViewMODE.NORMAL;
			/// <summary>
			/// Source colours: Refresh_SelectionColor copies from these into _Color and _Trasero
			/// according to _ViewMODE.
			/// </summary>
			public Color _Superficie_NORMAL = Color.grey;
			public Color _Trasero_NORMAL 	= Color.grey;
			public Color _Trasero_ColorTAC 	= Color.grey;
			public Color _Trasero_TAC 		= Color.grey;
			
			/// <summary>
			/// Working colours after the view mode, overlay and selection are applied; these are
			/// what reach the material.
			/// </summary>
			public Color _Color = Color.grey;
			public Color _Trasero = Color.grey;
			public Texture2D _MainTex = null;
			public Vector2 _MainTex_uv = Vector2.zero;
			public Texture2D _BumpMap = null;
			public Vector2 _BumpMap_uv = Vector2.zero;
			public Texture2D _AlphaTxT = null;
			public Vector2 _AlphaTxT_uv = Vector2.zero;
			public float _Specular = 0f;
			public float _Gloss = 0f;
			public Texture2D MatCap2 = null;
			public Color _MatCapOverlayColor;
			public Color _MatCapColor;
			public float _Potencia_reflections;
			public float _Fresnel_Negro = 0f;
			
			public float _Brillo = 1f;
			public float _Contraste = 1f;
			public float _Saturacion = 1f;
			public float _Alpha;
			
			/// <summary>
			/// Selection tints toward cyan and overrides brightness and contrast; change it only
			/// through Select, Deselect or ToogleSelect so n_selected stays consistent.
			/// </summary>
			public bool _selected = false;
			public Color _OverlayColor = Color.grey;
			/// <summary>
			/// Multiplies contrast and saturation and remaps brightness; 1 leaves them unchanged.
			/// </summary>
			public float _FlashBlack = 1f;
			
			public HISTOLOGYS_lib.OpacityMode _OpacityMode = HISTOLOGYS_lib.OpacityMode.undefined;
			
			public string MainTxt_2nd_ID = GV_packs.STAGEs.Ⴃ(2129456492, 8);
			public string BumpMap_2nd_ID = GV_packs.STAGEs.Ⴃ(2129456485, 1);
			public string AlphaTxt_2nd_ID = GV_packs.STAGEs.Ⴃ(2129456492, 8);
			
			/// <summary>
			/// Holds the concatenated state until Compute_MaterialHash finishes, then its digest.
			/// </summary>
			public string MaterialOptions_HASH = GV_packs.STAGEs.Ⴃ(2129456481, 5);
			public Material UnBatchedMaterial;
			public Material showedMaterial;
			public Material selfMaterial;
			public Material batchedMaterial;
			public bool batched = false;
			/// <summary>
			/// flashing prevents a second flash coroutine from starting while one runs;
			/// FlashingColor is added to both pushed colours.
			/// </summary>
			public float Flash_t = 0f;
			public bool flashing = false;
			public Color FlashingColor = Color.black;

			
			private ObjDat Root;
			/// <summary>
			/// Besides linking Root, resets CurrentShader to the super shader.
			/// </summary>
			public AdH Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				CurrentShader = GV.SHADERs.shader_SUPERSHADER;
				return this;
			}
			
			/// <summary>
			/// Copies colours, lighting and image adjustments from the histology, then pushes
			/// everything through ACTIVAR_SCRIPT.
			/// </summary>
			public void Aplicar_Histologia(HISTOLOGYS_lib.ATLAS_Histology HISTOLOGIA)
			{
				_Shader				= HISTOLOGIA._Shader;
				
				_Color				= HISTOLOGIA._Color;
				_Trasero			= HISTOLOGIA._Trasero;
				_Superficie_NORMAL	= HISTOLOGIA._Superficie_NORMAL;
				_Trasero_NORMAL		= HISTOLOGIA._Trasero_NORMAL;
				_Trasero_ColorTAC	= HISTOLOGIA._Trasero_ColorTAC;
				_Trasero_TAC		= HISTOLOGIA._Trasero_TAC;
				_MatCapColor		= HISTOLOGIA._MatCapColor;
				_MatCapOverlayColor	= HISTOLOGIA._MatCapOverlayColor;
				
				// Default textures are taken only when both ID checks match; otherwise the
				// textures already set stay in place. The same holds for the bump and alpha maps
				// below.
				if(Root.informacion.MainTxt_ID==GV_packs.STAGEs.Ⴃ(2129456486, 2) && Root.AdH.MainTxt_2nd_ID==GV_packs.STAGEs.Ⴃ(2129456492, 8))
				{
					_MainTex = HISTOLOGIA.Default_MainTex;
					_MainTex_uv = HISTOLOGIA.Default_MainTex_uv;
				}
				
				if(Root.informacion.BumpMap_ID==GV_packs.STAGEs.Ⴃ(2129456482, 6) && Root.AdH.BumpMap_2nd_ID==GV_packs.STAGEs.Ⴃ(2129456485, 1))
				{
					_BumpMap = HISTOLOGIA.Default_BumpMap;
					_BumpMap_uv = HISTOLOGIA.Default_BumpMap_uv;
				}
				
				if(Root.informacion.AlphaTxt_ID==GV_packs.STAGEs.Ⴃ(2129456480, 4) && Root.AdH.AlphaTxt_2nd_ID==GV_packs.STAGEs.Ⴃ(2129456485, 1))
				{
					_AlphaTxT = HISTOLOGIA.Default_AlphaTxT;
					_AlphaTxT_uv = HISTOLOGIA.Default_AlphaTxT_uv;
				}
				
				_Specular 			= HISTOLOGIA._Specular;
				_Gloss 				= HISTOLOGIA._Gloss;
				
				MatCap2 			= HISTOLOGIA.MatCap2;
				_Potencia_reflections = HISTOLOGIA._Potencia_reflections;
				
				_Brillo 			= HISTOLOGIA._Brillo;
				_Contraste 			= HISTOLOGIA._Contraste;
				_Saturacion 		= HISTOLOGIA._Saturacion;
				_Alpha 				= HISTOLOGIA._Alpha;
				
				ACTIVAR_SCRIPT();
			}
			
			/// <summary>
			/// Does nothing without Root or a renderer. The view mode is pushed before the colours
			/// and the hash is computed last, so the hash sees the final state.
			/// </summary>
			public void ACTIVAR_SCRIPT()
			{
				if(Root==null) return;
				if(Root.renderer!=null)
				{
					Refresh_ViewMode();
					Refresh_SelectionColor(false);
					
					Refresh_MainTxt();
					Refresh_BumpMap();
					Refresh_AlphaTxt();
					Refresh_GlossSpecular();
					
					Refresh_MatCap();
					
					Compute_MaterialHash();
				}
			}
			
			/// <summary>
			/// Only the alpha is pushed here; the shader choice is not revisited, although
			/// Select_Best_Shader also reads _OpacityMode.
			/// </summary>
			public void Set_OpacityMode(HISTOLOGYS_lib.OpacityMode OM){ _OpacityMode = OM; Refresh_Alpha(); }
			

			/// <summary>
			/// The *_uv vectors are applied as texture scale, not offset.
			/// </summary>
			public void Refresh_MainTxt() { Root.renderer.sharedMaterial.SetTexture("_MainTex", _MainTex); Root.renderer.sharedMaterial.SetTextureScale("_MainTex", _MainTex_uv); }
			public void Refresh_BumpMap() { Root.renderer.sharedMaterial.SetTexture("_BumpMap", _BumpMap); Root.renderer.sharedMaterial.SetTextureScale("_BumpMap", _BumpMap_uv); }
			public void Refresh_AlphaTxt() { Root.renderer.sharedMaterial.SetTexture("_AlphaTxT", _AlphaTxT); Root.renderer.sharedMaterial.SetTextureScale("_AlphaTxT", _AlphaTxT_uv); }
			public void Refresh_GlossSpecular() { Root.renderer.sharedMaterial.SetFloat("_Specular", _Specular); Root.renderer.sharedMaterial.SetFloat("_Gloss", _Gloss); }
			
			public void Refresh_MatCap() { Root.renderer.sharedMaterial.SetTexture("_MatCapTEX2", MatCap2); Root.renderer.sharedMaterial.SetFloat("_Potencia_reflections", _Potencia_reflections); Root.renderer.sharedMaterial.SetFloat("_Fresnel_Negro", _Fresnel_Negro); }
			
			/// <summary>
			/// The enum is sent as its integer value through SetFloat.
			/// </summary>
			public void Refresh_ViewMode() { Root.renderer.sharedMaterial.SetFloat("_ViewMode", (int)_ViewMODE); }
			
			/// <summary>
			/// 2D images get the flat texture shader. Other objects count as transparent if they
			/// use a given shader name with no opacity mode set, or if they use one of the three
			/// partial opacity modes.
			/// </summary>
			public void Select_Best_Shader()
			{
				if(Root.SOType==SceneObjectType.image2D) Set_Shader(GV.SHADERs.shader_Custom_FlatTXT);
				else
				{
					bool transparente =
						(_Shader==TIMELINE_lib.ModInf_hide.Ⴄ(1109587600, 0) && _OpacityMode==HISTOLOGYS_lib.OpacityMode.undefined)
						|| _OpacityMode==HISTOLOGYS_lib.OpacityMode.transparent25
						|| _OpacityMode==HISTOLOGYS_lib.OpacityMode.transparent50
						|| _OpacityMode==HISTOLOGYS_lib.OpacityMode.transparent75;
					
					if(transparente)
					{
						// Priority is back culling, then plane cut, then sphere cut. If none of
						// the three holds, the shader is left unchanged.
						if(Root.AdBC.BackCulling==true) Set_Shader(GV.SHADERs.shader_MS_Surf_Trans_CullBack);
						else if(Root.AdP.Get_PlanoActivo()==true) Set_Shader(GV.SHADERs.shader_MS_Surf_Trans_CortePlano);
						else if(Root.AdE.Get_BisturiActivo()==true) Set_Shader(GV.SHADERs.shader_MS_Surf_Trans_CorteEsferico);
					}
					else
					{
						if(Root.AdBC.BackCulling==true) Set_Shader(GV.SHADERs.shader_MS_Surf_CullBack);
						else if(Root.AdP.Get_PlanoActivo()==true) Set_Shader(GV.SHADERs.shader_MS_Surf_CortePlano);
						else if(Root.AdE.Get_BisturiActivo()==true) Set_Shader(GV.SHADERs.shader_MS_Surf_CorteEsferico);
					}
				}
			}
			
			/// <summary>
			/// The material's shader is reassigned only when it differs, but CurrentShader is
			/// updated on every call.
			/// </summary>
			public void Set_Shader(Shader _Shader)
			{
				if(Root.renderer.sharedMaterial.shader!=_Shader) Root.renderer.sharedMaterial.shader = _Shader;
				CurrentShader = _Shader;
			}
			
			/// <summary>
			/// Builds the front and back colours in a fixed order: first the base pair for the view
			/// mode, then the overlay blend, then the selection tint. It pushes them with
			/// FlashingColor added and refreshes brightness, contrast, saturation and alpha.
			/// </summary>
			public void Refresh_SelectionColor(bool computeNewHash_and_Batch)
			{
				if(_ViewMODE == ViewMODE.NORMAL || _ViewMODE == ViewMODE.AISLADO)
				{
					_Color = _Superficie_NORMAL;
					_Trasero = _Trasero_NORMAL;
				}
				if(_ViewMODE == ViewMODE.COLORTAC)
				{
					_Color = _Superficie_NORMAL;
					_Trasero = _Trasero_ColorTAC;
				}
				if(_ViewMODE == ViewMODE.TAC)
				{
					_Color = _Superficie_NORMAL;
					_Trasero = _Trasero_TAC;
				}
				
				// When the overlay test below fails, these base colours pass through unchanged.
				Color resultingColor = _Color;
				Color resultingColorBack = _Trasero;
				// Blending runs only when the overlay's r, g and b are pairwise different. Greys
				// such as the default Color.grey are therefore skipped, and so is any colour with
				// two equal channels, e.g. pure red (1,0,0).
				if(_OverlayColor.r != _OverlayColor.g && _OverlayColor.r != _OverlayColor.b && _OverlayColor.g != _OverlayColor.b)
				{
					// Frontal
					if(_Color.r > 0.5f) 
						resultingColor.r = 1-(1-2*(_Color.r-0.5f))*(1-_OverlayColor.r);
					else
						resultingColor.r = 2*_Color.r*_OverlayColor.r;
					
					// Each channel uses the overlay blend: above 0.5 it screens, otherwise it
					// multiplies. For example, base 0.25 with overlay 0.8 gives 0.4, and base 0.75
					// with overlay 0.8 gives 1-0.5*0.2 = 0.9.
					if(_Color.g > 0.5f) 
						resultingColor.g = 1-(1-2*(_Color.g-0.5f))*(1-_OverlayColor.g);
					else
						resultingColor.g = 2*_Color.g*_OverlayColor.g;
					
					if(_Color.b > 0.5f) 
						resultingColor.b = 1-(1-2*(_Color.b-0.5f))*(1-_OverlayColor.b);
					else
						resultingColor.b = 2*_Color.b*_OverlayColor.b;
					
					// The back colour gets the same per-channel overlay blend.
					if(_Trasero.r > 0.5f) resultingColorBack.r = 1-(1-2*(_Trasero.r-0.5f))*(1-_OverlayColor.r);
					else resultingColorBack.r = 2*_Trasero.r*_OverlayColor.r;
					
					if(_Trasero.g > 0.5f) resultingColorBack.g = 1-(1-2*(_Trasero.g-0.5f))*(1-_OverlayColor.g);
					else resultingColorBack.g = 2*_Trasero.g*_OverlayColor.g;
					
					if(_Trasero.b > 0.5f) resultingColorBack.b = 1-(1-2*(_Trasero.b-0.5f))*(1-_OverlayColor.b);
					else resultingColorBack.b = 2*_Trasero.b*_OverlayColor.b;
					
					float diff;
					float diffL;
					int	iter;
					
					// Frontal
					diff = Mathf.Abs(COLOR_lib.RGB2HSL(_OverlayColor).H -  COLOR_lib.RGB2HSL(resultingColor).H);
					// Each pass pulls the front colour 60% toward the overlay, leaving 0.4^n of
					// the gap after n passes, until the hue difference is within 0.005 or 50
					// passes are done. The difference is measured before each lerp, so one more
					// lerp happens after the measured colour is already within tolerance.
					for(iter=0;iter<50;iter++)
					{
						if(diff>0.005f)
						{
							diff = Mathf.Abs(COLOR_lib.RGB2HSL(_OverlayColor).H -  COLOR_lib.RGB2HSL(resultingColor).H);
							resultingColor = Color.Lerp(resultingColor, _OverlayColor, 0.6f);
						}
						else break;
					}
					_Color = resultingColor;
					
					// Trasero
					diff = Mathf.Abs(COLOR_lib.RGB2HSL(_OverlayColor).H - COLOR_lib.RGB2HSL(resultingColorBack).H );
					diffL = Mathf.Abs(COLOR_lib.RGB2HSL(_OverlayColor).L - COLOR_lib.RGB2HSL(resultingColorBack).L);
					// The back colour uses a looser test, 0.15 on both hue and lightness, with the
					// same 60% steps and 50-pass cap.
					for(iter=0;iter<50;iter++)
					{
						if(diff > 0.15f || diffL > 0.15f)
						{
							diff = Mathf.Abs(COLOR_lib.RGB2HSL(_OverlayColor).H - COLOR_lib.RGB2HSL(resultingColorBack).H );
							diffL = Mathf.Abs(COLOR_lib.RGB2HSL(_OverlayColor).L - COLOR_lib.RGB2HSL(resultingColorBack).L);
							resultingColorBack = Color.Lerp(resultingColorBack, _OverlayColor, 0.6f);
						}
						else break;
					}
					
					_Trasero = resultingColorBack;
				}
				
				// Selection pulls the back colour 80% and the front colour 70% toward cyan, after
				// the overlay has been applied.
				if(_selected)
				{
					_Trasero = Color.Lerp(_Trasero, new Color(0f,1f,1f), 0.8f);
					_Color = Color.Lerp(_Color, new Color(0f,1f,1f), 0.7f);
				}
				
				if(Root.renderer != null)
				{
					Root.renderer.sharedMaterial.SetColor("_MatCapTEX2_Color", _MatCapColor);
					Root.renderer.sharedMaterial.SetColor("_MatCapTEX2_ColorOverlay", _MatCapOverlayColor);
					// FlashingColor is added after all blending, so a flash brightens or darkens
					// whatever colour results.
					Root.renderer.sharedMaterial.SetColor("_Color", _Color + FlashingColor);
					
					// The back colour goes through HSL so its saturation can be clamped to 0..1
					// before FlashingColor is added.
					COLOR_lib.HSLColor c = COLOR_lib.RGB2HSL(_Trasero);
					c.S = Mathf.Clamp01(c.S);
					
					Color FLASHY_RESULTING_COLOR = COLOR_lib.HSL2RGB(c) + FlashingColor;
					
					Root.renderer.sharedMaterial.SetColor("_ColorTras", FLASHY_RESULTING_COLOR);
					
					Refresh_Brillo();
					Refresh_Contraste();
					Refresh_Saturacion();
					Refresh_Alpha();
				}
			}
			
			/// <summary>
			/// Example: _Brillo 1 with _FlashBlack 1 gives 1, with 0.5 gives 0 and with 0 gives -1.
			/// While the object is selected the value is fixed at 0.4.
			/// </summary>
			public void Refresh_Brillo()
			{
				float result = _Brillo * (_FlashBlack*2 - 1);
				if(_selected) result = 0.4f;
				
				Root.renderer.sharedMaterial.SetFloat("_Brillo", result);
			}
			
			/// <summary>
			/// Scales with _FlashBlack; while the object is selected it is fixed at 1.2.
			/// </summary>
			public void Refresh_Contraste()
			{
				float result = _Contraste * _FlashBlack;
				if(_selected) result = 1.2f;
				
				Root.renderer.sharedMaterial.SetFloat("_Contraste", result);
			}
			
			public void Refresh_Saturacion() { Root.renderer.sharedMaterial.SetFloat("_Saturacion", _Saturacion * _FlashBlack); }
			
			/// <summary>
			/// The partial opacity modes map to fixed alphas (25 to 0.15, 50 to 0.3, 75 to 0.5);
			/// any other mode uses the histology's _Alpha.
			/// </summary>
			public void Refresh_Alpha()
			{
				float result;
				if(_OpacityMode==HISTOLOGYS_lib.OpacityMode.transparent25)	result = 0.15f;
				else
				{
					if(_OpacityMode==HISTOLOGYS_lib.OpacityMode.transparent50)	result = 0.3f;
					else
					{
						if(_OpacityMode==HISTOLOGYS_lib.OpacityMode.transparent75)	result = 0.5f;
						else
						{
							result = _Alpha;
						}
					}
				}
				Root.renderer.sharedMaterial.SetFloat("_Alpha", result);
			}

			public void Refresh_CortePlano()
			{
				
			}
			
			public void Refresh_CorteEsferico()
			{
				
			}
			
			/// <summary>
			/// Only 3D models flash, and only when no flash is running. The coroutine runs on the
			/// MonoBehaviour passed in.
			/// </summary>
			public void Flash(MonoBehaviour MBH)
			{
				if(Root.SOType==SceneObjectType.model3D)
				{
					if(flashing==false)
					{
						MBH.StartCoroutine(Flash_Cor(false));
					}
				}
			}
			
			public void FlashInverse(MonoBehaviour MBH)
			{
				if(Root.SOType==SceneObjectType.model3D)
				{
					if(flashing==false)
					{
						MBH.StartCoroutine(Flash_Cor(true));
					}
				}
			}
			
			
			/// <summary>
			/// Ramps FlashingColor up and back down, refreshing the colours each step, then resets
			/// to black and clears flashing.
			/// </summary>
			public IEnumerator Flash_Cor(bool inverse)
			{
				float FlashedEasing;
				int	StepMultipler;
				
				// Normal flash: 8 steps of +0.5 per RGB channel reach +4.0 and return. Inverse
				// flash: 80 steps of -0.025 reach -2.0 and return.
				if(!inverse)
				{
					FlashedEasing = 1f;
					StepMultipler = 1;
				}
				else
				{
					FlashedEasing = -0.05f;
					StepMultipler = 10;
				}
				
				flashing = true;
				FlashingColor = Color.black;
				Refresh_SelectionColor(false);
				
				for(int i = 0;i < 8*StepMultipler; i++)
				{
					// Each step waits the frame time read when that step starts.
					yield return new WaitForSeconds(Time.deltaTime);
					FlashingColor += new Color(0.5f,0.5f,0.5f)*FlashedEasing;
					Refresh_SelectionColor(false);
				}
				for(int i = 0;i < 8*StepMultipler; i++)
				{
					yield return new WaitForSeconds(Time.deltaTime);
					FlashingColor -= new Color(0.5f,0.5f,0.5f)*FlashedEasing;
					Refresh_SelectionColor(false);
				}
				
				FlashingColor = Color.black;
				Refresh_SelectionColor(false);
				flashing = false;
			}
			
			
			
			/* ++++++++++++++++++++++++++++++++ */
			/* █▓▒░ Material Hash Options ░▒▓█ */
			public void Compute_MaterialHash()
			{
				// Material stuff
				MaterialOptions_HASH = "";
				// Concatenates the string forms of every value that shapes the material, including
				// texture IDs and both cut states, so that objects with identical appearance
				// produce identical strings.
				MaterialOptions_HASH += Tejido + "";
				MaterialOptions_HASH += _Shader + "";
				MaterialOptions_HASH += _ViewMODE + "";
				MaterialOptions_HASH += _Superficie_NORMAL + "" ;
				MaterialOptions_HASH += _Trasero_NORMAL    + "" ;
				MaterialOptions_HASH += _Trasero_ColorTAC  + "" ;
				MaterialOptions_HASH += _Trasero_TAC       + "" ;
				MaterialOptions_HASH += _Color   + "" ;
				MaterialOptions_HASH += _Trasero + "" ;
				MaterialOptions_HASH += _Specular + "";
				MaterialOptions_HASH += _Gloss + "";
				MaterialOptions_HASH += _Potencia_reflections + "";
				MaterialOptions_HASH += _Fresnel_Negro + "";
				MaterialOptions_HASH += _Brillo + "";
				MaterialOptions_HASH += _Contraste + "";
				MaterialOptions_HASH += _Saturacion + "";
				MaterialOptions_HASH += _Alpha   + ""   ;
				MaterialOptions_HASH += _selected + "";
				MaterialOptions_HASH += _OverlayColor + "";
				MaterialOptions_HASH += Root.informacion.MainTxt_ID + "";
				MaterialOptions_HASH += Root.informacion.BumpMap_ID + "";
				MaterialOptions_HASH += Root.informacion.AlphaTxt_ID + "";
				// The plane and sphere cut state take part, so changing a cut changes the hash.
				MaterialOptions_HASH += ""
				+ Root.AdP.Get_PlanoActivo() + "" 
				+ Root.AdP.FormulaDelPlano + "" ;
				
				MaterialOptions_HASH += ""
				+ Root.AdE.Get_BisturiActivo() + "" 
				+ Root.AdE.E_Compuesto + "";
				
				// The concatenation is replaced by its ENC_lib.Md5Sum digest.
				MaterialOptions_HASH = ENC_lib.Md5Sum(MaterialOptions_HASH);
			}
			/* █▓▒░ Material Hash Options ░▒▓█ */
			/* ++++++++++++++++++++++++++++++++ */
			
			
			public void ToogleSelect()
			{
				// Adjusts n_selected before flipping the flag, so the counter moves exactly once
				// per toggle.
				if(_selected==true)
				{
					GV.STAGEs.main.GOs.InPlay.n_selected--;
				}
				else
				{
					GV.STAGEs.main.GOs.InPlay.n_selected++;
				}
				_selected = !_selected;
				Refresh_SelectionColor(true);
			}
			
			/// <summary>
			/// Counts only a change from unselected, so repeated Select calls do not inflate
			/// n_selected.
			/// </summary>
			public void Select()
			{
				if(_selected==false)
				{
					GV.STAGEs.main.GOs.InPlay.n_selected++;
				}
				_selected = true;
				Refresh_SelectionColor(true);
			}
			
			/// <summary>
			/// Decrements only if the object was selected.
			/// </summary>
			public void Deselect()
			{
				if(_selected==true)
				{
					GV.STAGEs.main.GOs.InPlay.n_selected--;
				}
				_selected = false;
				Refresh_SelectionColor(true);
			}
			
			public void RefreshSelect()
			{
				Refresh_SelectionColor(true);
			}
			
			/// <summary>
			/// Color.grey means no overlay. n_colored counts objects with a non-grey overlay and
			/// changes only on a grey to non-grey transition or the reverse.
			/// </summary>
			public void Set_OverlayColor(Color newColor)
			{
				if(newColor==Color.grey)
				{
					
					if(_OverlayColor!=Color.grey)
					{
						GV.STAGEs.main.GOs.InPlay.n_colored--;
					}
				}
				else
				{
					
					if(_OverlayColor==Color.grey)
					{
						GV.STAGEs.main.GOs.InPlay.n_colored++;
					}
				}
				_OverlayColor = newColor;
				Refresh_SelectionColor(true);
			}
			
			public Color Get_OverlayColor()
			{
				return _OverlayColor;
			}
		}
		
		
		
		
		/// <summary>
		/// Sphere-cut state for one object: centre E1, radius Er and OFFSET, combined into
		/// E_Compuesto for the shader.
		/// </summary>
		public class AdE
		{
			// Referencias / Internas
			public string RegidorDelBisturi_NAME = null;
			public Transform RegidorDelBisturi = null;
			public Vector3 E1;
			public float Er;
			public float OFFSET = 0f;
			/// <summary>
			/// xyz is the centre and w the radius after offset; AdBC and the material hash both
			/// read it.
			/// </summary>
			public Vector4 E_Compuesto;
			public Material MAT = null;
			
			private ObjDat Root;
			private bool bisturiActivo;
			public AdE Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}
			
			public bool Get_BisturiActivo () { bool result=bisturiActivo; return result;}
			/// <summary>
			/// Only real transitions touch n_cortadoesferico.
			/// </summary>
			public void Set_BisturiActivo (bool val)
			{
				if(bisturiActivo==val) return;
				
				if(val==false) GV.STAGEs.main.GOs.InPlay.n_cortadoesferico--;
				
				bisturiActivo = val;
				
				if(val==true) GV.STAGEs.main.GOs.InPlay.n_cortadoesferico++;
			}
			
			/// <summary>
			/// Caches renderer.material on the first call only; the values are written to
			/// sharedMaterial.
			/// </summary>
			public void ACTIVAR_SCRIPT()
			{
				if(MAT==null) MAT = Root.renderer.material;
				
				// The offset is scaled by a tenth, e.g. Er 2 with OFFSET 5 gives w = 2.5.
				E_Compuesto = new Vector4(E1.x, E1.y, E1.z, Er + OFFSET/10);
				Root.renderer.sharedMaterial.SetVector("_CorteEsferico_E_Compuesto", E_Compuesto);
				
				int result;
				if(bisturiActivo==true) result=1;else result=-1;
				Root.renderer.sharedMaterial.SetFloat("_CorteEsferico_Activo", result );
			}
			
			/// <summary>
			/// Does nothing unless the cut is active. Otherwise it zeroes the centre, radius and
			/// offset, then pushes w = 0 and the -1 flag.
			/// </summary>
			public void DesactivarCorte()
			{ 
				if(Get_BisturiActivo()==true)
				{
					Set_BisturiActivo(false);
					E1 = new Vector3(0f,0f,0f);
					Er = 0f;
					OFFSET = 0f;
					ACTIVAR_SCRIPT();
				}
			}

			internal static int Ⴄ(System.Xml.XmlNodeList list, int key1, int key2)
			{
				return list.Count;
			}
		}
		
		
		
		
		/// <summary>
		/// Decides from the cut state and the sampled bounds whether the object can use a cull-back
		/// shader and whether its renderer should be disabled.
		/// </summary>
		public class AdBC
		{
			public bool BackCulling = false;
			public bool plano_BackCulling = false;
			public bool bisturi_BackCulling = false;
			public bool backculling_activo = false;
			
			/// <summary>
			/// Multiplies the largest bound side when growing the bounds for the sphere-centre
			/// test.
			/// </summary>
			public int K_multipler_of_bounds = 1;
			
			/// <summary>
			/// The cut values from the last recompute; a change in either triggers a new pass.
			/// </summary>
			public Vector4 LAST_FormulaDelPlano;
			public Vector4 LAST_E_Compuesto;
			
			public bool disable_renderer = false;
			
			private ObjDat Root;
			/// <summary>
			/// Starts true so the first call always recomputes.
			/// </summary>
			private bool needsUpdate = true;
			public AdBC Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}
			
			/// <summary>
			/// Clears the decision flags and the remembered cut values. Note that disable_renderer
			/// is not cleared here; actualizar_backculling resets it itself.
			/// </summary>
			public void Reset()
			{
				BackCulling = false;
				plano_BackCulling = false;
				bisturi_BackCulling = false;
				needsUpdate = true;
				LAST_FormulaDelPlano = new Vector4(0f,0f,0f,0f);
				LAST_E_Compuesto = new Vector4(0f,0f,0f,0f);
			}

			/// <summary>
			/// Recomputes only when forced or when a cut has moved. BackCulling is raised from the
			/// flags of the last recompute, Select_Best_Shader runs on every call, and the current
			/// cut values are remembered.
			/// </summary>
			public void actualizar_backculling()
			{
				if(needsUpdate==true || Root.AdP.FormulaDelPlano!=LAST_FormulaDelPlano || Root.AdE.E_Compuesto!=LAST_E_Compuesto)
				{
					Reset();
					needsUpdate=false;
					
					Vector3[] Vertexes_Sferical_Bounds = Root.AdVSB.Vertex_Sferical_Bounds;
					Vector3[] Vertexes_Cubical_Bounds = Root.AdVSB.Vertex_Cubical_Bounds;
					
					// Both flags start true and each cut can only clear its own. With no cut
					// active both stay true, so BackCulling becomes true and the cull-back shader
					// is chosen.
					plano_BackCulling = true;
					bisturi_BackCulling = true;
					disable_renderer = false;
					
					/*=================*/		// Plano
					int plano_fallos = 0;
					if(Root.AdP.Get_PlanoActivo()==true)
					{
						// A missing point set is treated as empty: no failures, and the plane flag
						// stays true.
						if(Vertexes_Cubical_Bounds==null) Vertexes_Cubical_Bounds = new Vector3[0];
						
						bool plano_validation;
						// Any one of the 14 cubical points failing the plane check rules out plane
						// back culling.
						foreach(Vector3 E_Vertex in Vertexes_Cubical_Bounds)
						{
							plano_validation = HITTING_lib.validar_altura_de_plano_del_hit_SUBFUNCTION(E_Vertex, Root.AdP.FormulaDelPlano);
							
							if(plano_validation==false)
							{
								// Omitir plano_BackCulling si encuentra UN VERTICE del cubBounds en el que no tenga back culling
								plano_BackCulling = false;
								plano_fallos++;
							}
						}
						
						// All 14 points failing disables the renderer. No failures also disables
						// it, but only in the COLORTAC and TAC view modes.
						if(plano_fallos>=14) disable_renderer = true;
						else if(plano_fallos==0 && GV.STAGEs.main.VIEW.VIEWMODE==ViewMODE.COLORTAC) disable_renderer = true;
						else if(plano_fallos==0 && GV.STAGEs.main.VIEW.VIEWMODE==ViewMODE.TAC) disable_renderer = true;
					}
					
					
					/*=================*/		// Bisturi
					int bisturi_fallos = 0;
					// Requires both an active sphere cut and sampled spherical points.
					if(Root.AdE.Get_BisturiActivo()==true && Vertexes_Sferical_Bounds!=null)
					{
						int index;
						Vector3 E_Vertex;
						bool vertex_inside;
						
						for(index = 0;index<Vertexes_Sferical_Bounds.Length;index++)
						{
							E_Vertex = Vertexes_Sferical_Bounds[index];
							
							vertex_inside = HITTING_lib.validar_elipse_del_bisturi_del_hit_SUBFUNCTION(E_Vertex, (Vector3)Root.AdE.E_Compuesto, Root.AdE.E_Compuesto.w);
							
							if(vertex_inside==false)
							{
								// Omitir bisturi_BackCulling si encuentra UN VERTICE del SphBounds en el que no tenga back culling
								bisturi_BackCulling = false;
								bisturi_fallos++;
							}
						}
						
						/*=================*/		// COMPOSITO
						Bounds limites = Root.AdVSB.Spherical_Bounds;
						// The bounds are grown by the largest side times K so the centre test
						// allows a margin around the mesh.
						float lado_maximo = Root.AdVSB.Maximun_Bound_Side;
						limites.Expand(lado_maximo*K_multipler_of_bounds);
						
						Vector3 centro_bisturi = Root.AdE.E1;
						float radio_bisturi = Root.AdE.Er;
						// A sphere centre inside the grown bounds rules out back culling.
						if(limites.Contains(centro_bisturi))
						{
							// CENTRO DEL BISTURI CONTENIDO EN EL CENTRO DE MALLA
							bisturi_BackCulling = false;
						}
						
						// Shrinks the bounds back by the same amount before the distance test.
						limites.Expand(lado_maximo*-1*K_multipler_of_bounds);
						// Example: largest side 4 and radius 2 give a threshold of 6, so a centre
						// closer than 6 to the bounds centre rules out back culling.
						if(UnityEngine.Vector3.Distance(centro_bisturi,limites.center) < (lado_maximo + radio_bisturi) )
						{
							// RADIO DEL BISTURI SEGURAMENTE INSCRUSTADO
							bisturi_BackCulling = false;
						}
						
						// Same renderer rules as for the plane; since the flag is only ever set to
						// true, either cut can disable the renderer.
						if(bisturi_fallos>=14) disable_renderer = true;
						else if(bisturi_fallos==0 && GV.STAGEs.main.VIEW.VIEWMODE==ViewMODE.COLORTAC) disable_renderer = true;
						else if(bisturi_fallos==0 && GV.STAGEs.main.VIEW.VIEWMODE==ViewMODE.TAC) disable_renderer = true;
					}
				}
				
				// BACKCULLING
				if(plano_BackCulling==true && bisturi_BackCulling==true) BackCulling = true;
				// Runs even when nothing was recomputed, so shader changes from other state (such
				// as opacity) are still applied.
				Root.AdH.Select_Best_Shader();
				
				backculling_activo = false;
				
				// ACTUALIZAR
				LAST_FormulaDelPlano = Root.AdP.FormulaDelPlano;
				LAST_E_Compuesto = Root.AdE.E_Compuesto;
			}
			
		}
		
		
		
		/// <summary>
		/// Decides per object whether its renderer casts and receives shadows, based on distance
		/// from the camera and on size.
		/// </summary>
		public class AdSC
		{
			public bool shadowculling_activo = false;
			
			public bool IsNearEnought = true;
			
			private ObjDat Root;
			public AdSC Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}
			
			/// <summary>
			/// Later checks override earlier ones: the distance test runs first, then the size
			/// test, then the object's own CastShadows setting.
			/// </summary>
			public void actualizar_shadowculling()
			{
				if(Root.renderer != null)
				{
					Vector3 centro = Root.renderer.bounds.center;
					Vector3 posicion_camara = GV.STAGEs.main.CAMARA.WorldSpaceCameraPos;
					float tamano = GV.STAGEs.main.CAMARA.CurrentOrthoSize;
					// Uses whichever is larger, the orthographic size or the object's largest
					// side.
					tamano = Mathf.Max(tamano,Root.AdVSB.Maximun_Bound_Side);
					
					Vector3 objetivo = GV.STAGEs.main.CAMARA.CameraTargetRealPos;
					
					float distancia_objeto = Vector3.Distance(centro,posicion_camara);
					float distancia_objetivo = Vector3.Distance(objetivo,posicion_camara);
					
					// Example: target 10 away, size 4, limite_sombra 1.5 gives a limit of 10 +
					// 2*1.5 = 13; objects whose centre is farther than 13 stop casting shadows.
					float limite = distancia_objetivo + tamano/2f * GV.STAGEs.main.VIEW.limite_sombra;
					
					// Receiving is switched back on at the start of each call, because the size
					// check below may have turned it off.
					Root.renderer.receiveShadows = true;
					
					if(distancia_objeto > limite)
					{
						Root.renderer.castShadows = false;
						IsNearEnought = false;
					}
					else
					{
						Root.renderer.castShadows = true;
						IsNearEnought = true;
					}
					
					// Objects too small for the two-pass shader neither cast nor receive shadows.
					if(Root.AdVSB.IsBigEnoughtFor2PassShader==false)
					{
						Root.renderer.castShadows = false;
						Root.renderer.receiveShadows = false;
					}
					
					if(Root.informacion.CastShadows==false) Root.renderer.castShadows=false;
				}
			}

		}
		
		
		/// <summary>
		/// Sampled bound points of one object and the flags derived from them: frustum, hidden and
		/// size tests, which other classes read.
		/// </summary>
		public class AdVSB
		{
			public bool LOAD_COMPLETED = false;
			
			public string mesh_ID;
			
			/// <summary>
			/// Fourteen points on a sphere around the bounds, fourteen on the axis-aligned box, and
			/// up to 100 sampled mesh vertices; all are filled by Calcular_Vertex_Spherical_Bounds.
			/// </summary>
			public Vector3[] Vertex_Sferical_Bounds;
			public Vector3[] Vertex_Cubical_Bounds;
			public Vector3[] Vertex_Morphological_Bounds;
			public bool listo_para_calcular_bounds = false;
			
			public bool listo_para_calcular_P_mas_cercano = false;
			public Vector3 punto_mas_cercano = new Vector3(0f,0f,0f);
			public Vector3 punto_mas_cercano_cubical = new Vector3(0f,0f,0f);
			
			public bool IsInFrustrum = false;
			public bool IsHidden = false;
			public Vector3 IsHidden_LastCameraPos = Vector3.zero;
			public float IsHidden_LastCameraZoom = 1f;
			public bool IsBigEnoughtForVisibility = true;
			public bool IsBigEnoughtFor2PassShader = true;
			
			public float Maximun_Bound_Side = 0f;
			public Vector3 Bounds_Center;
			public Bounds Spherical_Bounds;
			
			/// <summary>
			/// The sphere points sit at this many times the largest bound side from the centre.
			/// </summary>
			public float K_multipler_of_bounds = 1.5f;
			
			public Transform mainCamera;		// Ya no se usa
			
			public int RandomScope;
			
			public bool WasInsideToolsSphere = false;
			
			private ObjDat Root;
			/// <summary>
			/// Cache of mesh vertex indices recently found visible; they are tried first in
			/// Calcular_IsHidden, and every slot starts at 0.
			/// </summary>
			private int[] ultimos_vertices_visibles = new int[20];
			public AdVSB Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}

			private HITTING_lib.ATLAS_HitPoint preHidden_HIT;
			/// <summary>
			/// Reads the renderer's world bounds, so it reflects the transform at the time of the
			/// call; nothing is computed for a mesh with no vertices.
			/// </summary>
			public void Calcular_Vertex_Spherical_Bounds()
			{	
				Bounds b = Root.renderer.bounds;

				MeshFilter mesh = Root.meshFilter;
				int porX;
				// A negative x scale mirrors the sampled vertices in x.
				if(Root.transform.localScale.x<0) porX=-1;else porX=1;

				if (mesh.mesh.vertices.Length > 0)
				{
					// Example: bounds of size (2,4,1) give a largest side of 4, a cube of side 4
					// as Spherical_Bounds, and sphere points at distance 6.
					Maximun_Bound_Side = Mathf.Max(b.size.x,b.size.y);
					Maximun_Bound_Side = Mathf.Max(Maximun_Bound_Side, b.size.z);
					Bounds_Center = b.center;
					Spherical_Bounds = new Bounds(b.center, new Vector3(Maximun_Bound_Side,Maximun_Bound_Side,Maximun_Bound_Side));
					
					Vertex_Sferical_Bounds = new Vector3[14];
					// Indices 0 to 7 follow the eight diagonals and 8 to 13 the six axes, each
					// scaled to the same distance from the centre.
					Vertex_Sferical_Bounds[0]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(1f, 1f, 1f).normalized;
					Vertex_Sferical_Bounds[1]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(-1f, -1f, -1f).normalized;
					
					Vertex_Sferical_Bounds[2]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(-1f, 1f, 1f).normalized;
					Vertex_Sferical_Bounds[3]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(-1f, -1f, 1f).normalized;
					Vertex_Sferical_Bounds[4]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(1f, -1f, 1f).normalized;
					Vertex_Sferical_Bounds[5]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(1f, -1f, -1f).normalized;
					Vertex_Sferical_Bounds[6]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(1f, 1f, -1f).normalized;
					Vertex_Sferical_Bounds[7]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(-1f, 1f, -1f).normalized;
					
					Vertex_Sferical_Bounds[8]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(1f, 0f, 0f).normalized;
					Vertex_Sferical_Bounds[9]  = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(0f, 1f, 0f).normalized;
					Vertex_Sferical_Bounds[10] = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(0f, 0f, 1f).normalized;
					
					Vertex_Sferical_Bounds[11] = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(-1f, 0f, 0f).normalized;
					Vertex_Sferical_Bounds[12] = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(0f, -1f, 0f).normalized;
					Vertex_Sferical_Bounds[13] = b.center + K_multipler_of_bounds * Maximun_Bound_Side * new Vector3(0f, 0f, -1f).normalized;
					
					Vertex_Cubical_Bounds = new Vector3[14];
					// Indices 0 to 7 are the box corners and 8 to 13 the face centres, each half
					// the size away from the centre along its axes.
					Vertex_Cubical_Bounds[0]   =	b.center + new Vector3(1f * b.size.x, 1f * b.size.y, 1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[1]   =	b.center + new Vector3(-1f * b.size.x, -1f * b.size.y, -1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[2]   =	b.center + new Vector3(-1f * b.size.x, 1f * b.size.y, 1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[3]   =	b.center + new Vector3(-1f * b.size.x, -1f * b.size.y, 1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[4]   =	b.center + new Vector3(1f * b.size.x, -1f * b.size.y, 1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[5]   =	b.center + new Vector3(1f * b.size.x, -1f * b.size.y, -1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[6]   =	b.center + new Vector3(1f * b.size.x, 1f * b.size.y, -1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[7]   =	b.center + new Vector3(-1f * b.size.x, 1f * b.size.y, -1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[8]   =	b.center + new Vector3(1f * b.size.x, 0f * b.size.y, 0f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[9]   =	b.center + new Vector3(0f * b.size.x, 1f * b.size.y, 0f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[10]  =	b.center + new Vector3(0f * b.size.x, 0f * b.size.y, 1f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[11]  =	b.center + new Vector3(-1f * b.size.x, 0f * b.size.y, 0f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[12]  =	b.center + new Vector3(0f * b.size.x, -1f * b.size.y, 0f * b.size.z) * 0.5f;
					Vertex_Cubical_Bounds[13]  =	b.center + new Vector3(0f * b.size.x, 0f * b.size.y, -1f * b.size.z) * 0.5f;
					
					// At most 100 vertices are taken, chosen at random with repeats possible. They
					// are raw mesh coordinates with only the x sign adjusted.
					int RandomCount = Mathf.Min(mesh.mesh.vertices.Length,100);
					Vertex_Morphological_Bounds = new Vector3[RandomCount];
					for(int i=0;i<RandomCount; i++)
					{
						Vertex_Morphological_Bounds[i] = mesh.mesh.vertices[Mathf.FloorToInt(UnityEngine.Random.value*(mesh.mesh.vertices.Length-1))];
						Vertex_Morphological_Bounds[i].x = Vertex_Morphological_Bounds[i].x * porX;
					}
					
					// Cleared once the points are computed.
					listo_para_calcular_bounds = false;
				}
			}
			
			/// <summary>
			/// Picks the sphere point and the box point nearest the camera; on a tie the earlier
			/// index wins. The arrays must already be filled.
			/// </summary>
			public void Calcular_Punto_mas_cercano()
			{
				punto_mas_cercano = Vertex_Sferical_Bounds[0];
				for(int i=0;i<Vertex_Sferical_Bounds.Length;i++)
				{
					if(
						Vector3.Distance(GV.STAGEs.main.CAMARA.WorldSpaceCameraPos, Vertex_Sferical_Bounds[i])
						<
						Vector3.Distance(GV.STAGEs.main.CAMARA.WorldSpaceCameraPos, punto_mas_cercano)
					)
					{
						punto_mas_cercano = Vertex_Sferical_Bounds[i];
					}
				}
				
				punto_mas_cercano_cubical = Vertex_Cubical_Bounds[0];
				for(int i=0;i<Vertex_Cubical_Bounds.Length;i++)
				{
					if(
						Vector3.Distance(GV.STAGEs.main.CAMARA.WorldSpaceCameraPos, Vertex_Cubical_Bounds[i])
						<
						Vector3.Distance(GV.STAGEs.main.CAMARA.WorldSpaceCameraPos, punto_mas_cercano_cubical)
					)
					{
						punto_mas_cercano_cubical = Vertex_Cubical_Bounds[i];
					}
				}
			}
			
			/// <summary>
			/// Samples mesh vertices and casts a ray from the camera through each one; the object
			/// counts as not hidden as soon as a ray hits its own transform.
			/// </summary>
			public void Calcular_IsHidden()
			{
				bool oculto = true;
				
				// The renderer is forced on for the checks and restored to its previous state
				// afterwards.
				bool ObsoleteState_ReturnToThis_After_IsBigCheck = Root.renderer.enabled;
				Root.renderer.enabled = true;
				
				Vector3 p1;
				Vector3 scalation = Root.transform.localScale;
				Ray rayo;
				
				// Tries the 20 cached indices first; a hit swaps that index into slot 0 so it is
				// tried first next time.
				for(int i=0;i<20;i++)
				{
					// The vertex is only scaled by localScale, without rotation or translation,
					// before being projected.
					p1 = Root.meshFilter.mesh.vertices[ultimos_vertices_visibles[i]];
					p1.x = p1.x * scalation.x;
					p1.y = p1.y * scalation.y;
					p1.z = p1.z * scalation.z;
					rayo = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(p1));
					
					preHidden_HIT = HITTING_lib.buscar_hitpoint(rayo, ATLAS_XmlDocument.Ⴍ(403474728, 3), false);
					if(preHidden_HIT.RaycastHit.transform==Root.transform)
					{
						oculto = false;
						int primero = ultimos_vertices_visibles[0];
						ultimos_vertices_visibles[0] = ultimos_vertices_visibles[i];
						ultimos_vertices_visibles[i] = primero;
						break;
					}
				}
				
				// If no cached vertex hits, up to IsHiddenTries random vertices are tried, capped
				// at one fewer than the vertex count.
				if(oculto==true)
				{
					int index;
					for(int i=0;i<Mathf.Min(GV.QUALITYs.Current_AQ.IsHiddenTries,Root.meshFilter.mesh.vertexCount-1);i++)
					{
						// Generate random index
						index = (int)(UnityEngine.Random.value*Root.meshFilter.mesh.vertexCount);
						
						p1 = Root.meshFilter.mesh.vertices[index];
						p1.x = p1.x * scalation.x;
						p1.y = p1.y * scalation.y;
						p1.z = p1.z * scalation.z;
						rayo = Camera.main.ScreenPointToRay(Camera.main.WorldToScreenPoint(p1));
						
						preHidden_HIT = HITTING_lib.buscar_hitpoint(rayo, ATLAS_XmlDocument.Ⴍ(403474733, 6), false);
						if(preHidden_HIT.RaycastHit.transform==Root.transform)
						{
							oculto = false;
							// A random hit shifts slots 0 to 8 down one place and stores the new
							// index in slot 0; slots 10 to 19 are not touched by this path.
							ultimos_vertices_visibles[9] = ultimos_vertices_visibles[8];
							ultimos_vertices_visibles[8] = ultimos_vertices_visibles[7];
							ultimos_vertices_visibles[7] = ultimos_vertices_visibles[6];
							ultimos_vertices_visibles[6] = ultimos_vertices_visibles[5];
							ultimos_vertices_visibles[5] = ultimos_vertices_visibles[4];
							ultimos_vertices_visibles[4] = ultimos_vertices_visibles[3];
							ultimos_vertices_visibles[3] = ultimos_vertices_visibles[2];
							ultimos_vertices_visibles[2] = ultimos_vertices_visibles[1];
							ultimos_vertices_visibles[1] = ultimos_vertices_visibles[0];
							ultimos_vertices_visibles[0] = index;
							break;
						}
					}
					
				}
				
				// Putting it back
				Root.renderer.enabled = ObsoleteState_ReturnToThis_After_IsBigCheck;
				// The camera position and zoom are recorded with the result so callers can tell
				// when it is stale.
				IsHidden = oculto;
				
				IsHidden_LastCameraPos = GV.STAGEs.main.CAMARA.WorldSpaceCameraPos;
				IsHidden_LastCameraZoom = GV.STAGEs.main.CAMARA.CurrentOrthoSize;
			}
			
			public void Calcular_IsBig()
			{
				// The ratio is the larger of the largest side and a minimum size, divided by the
				// orthographic size. Example: side 2 at ortho size 10 gives 0.2, under 0.25, so
				// the two-pass shader is off.
				if(Mathf.Max(Maximun_Bound_Side ,GV.QUALITYs.Current_AQ.minimum_IsBigEnough_size)/GV.STAGEs.main.CAMARA.CurrentOrthoSize < 0.25f)
				{
					IsBigEnoughtFor2PassShader = false;
				}
				else
				{
					IsBigEnoughtFor2PassShader = true;
				}
				
				// Hiding also needs a ratio under 0.15 and more than 600 vertices. Side 1 at ortho
				// size 10 with 1000 vertices is hidden; with 500 vertices it stays visible.
				if(Mathf.Max(Maximun_Bound_Side,GV.QUALITYs.Current_AQ.minimum_IsBigEnough_size)/GV.STAGEs.main.CAMARA.CurrentOrthoSize < 0.15 && Root.meshFilter.sharedMesh.vertexCount > 600)
				{
					IsBigEnoughtForVisibility = false;
				}
				else
				{
					IsBigEnoughtForVisibility = true;
				}
			}
			
			/// <summary>
			/// Moves Root between the global in- and out-of-frustum lists only on a change, so
			/// repeated calls add no duplicates. An object that starts out and stays out is never
			/// added to OutFrustrum here.
			/// </summary>
			public void Check_If_IsInFrustrum(Rect ScreenFrustrum, Camera MainCamera)
			{
				if(CheckIfMorfovertexAreInFrustrum(ScreenFrustrum, MainCamera))
				{
					if(IsInFrustrum==false)
					{
						GV.STAGEs.main.GOs.InFrustrum.Add(Root);
						GV.STAGEs.main.GOs.OutFrustrum.Remove(Root);
						
						IsInFrustrum = true;
					}
				}
				else
				{
					if(IsInFrustrum==true)
					{
						GV.STAGEs.main.GOs.OutFrustrum.Add(Root);
						GV.STAGEs.main.GOs.InFrustrum.Remove(Root);
						
						IsInFrustrum = false;
					}
				}
				
			}
			
			/// <summary>
			/// True as soon as one sampled vertex projects inside the screen rectangle; the z of
			/// the projected point is not used by the rectangle test.
			/// </summary>
			public bool CheckIfMorfovertexAreInFrustrum(Rect ScreenFrustrum, Camera MainCamera)
			{
				bool resulting = false;
				bool propPutacabbron_falseIsGood = false;
				
				Vector3 mv;
				for(int i=0;i<Vertex_Morphological_Bounds.Length;i++)
				{
					mv = Vertex_Morphological_Bounds[i];
					if(ScreenFrustrum.Contains(MainCamera.WorldToScreenPoint(mv)))
					{
						propPutacabbron_falseIsGood = true;
						break;
					}
				}
				if(propPutacabbron_falseIsGood==true) resulting = true;
				else resulting = false;
				
				return resulting;
			}
		}
		
		
		
		
		/// <summary>
		/// Per-object click and timing fields with no logic of their own.
		/// </summary>
		public class AdRC
		{
			public Transform CameraTarget;
			public bool doubleClicking = false;
			public float doubleClickStart = 0f;
			public float this_click = 0;
			public float last_click = 0;
			public float diference = 0;
			public bool se_ha_hecho_otro_doubleclick = false;
			public bool permitir_doubleclick = false;
			public HITTING_lib.ATLAS_HitPoint punto_mas_cercano;
			public float comienzo_mousedown = 0f;
			public float tiempo_mousedown = 0f;
			public float tiempo_mouseup = 0f;
			public bool permitir_MouseUp = true;
			public bool recien_cortado_o_rajado = false;
			public bool coloreando = false;
			public float tiempo_esperado = 0f;
			
			private ObjDat Root;
			public AdRC Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}
			
		}
		
		
		
		/// <summary>
		/// Combines all the visibility flags into the final renderer enabled state and isVisible.
		/// </summary>
		public class AdVM
		{
			public bool isVisible = true;
			public bool Visible_AISLADO = false;
			public bool Ocultar_Normal = false;
			public bool Ocultar_COLORTAC = false;
			public bool Ocultar_TAC = false;
			public bool Ocultar_porAtenuacion = false;
			public bool Ocultar_porFrustrum = false;
			
			private ObjDat Root;
			public AdVM Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}
			
			/// <summary>
			/// Order matters: visibility is settled first, then the global view mode is copied into
			/// AdH before the colours are recomputed, because they depend on it.
			/// </summary>
			public void Actualizar_ViewMODE()
			{
				Comprobar_Visibilidad();
				Root.AdH._ViewMODE = GV.STAGEs.main.VIEW.VIEWMODE;
				
				Root.AdH.Refresh_ViewMode();
				Root.AdH.Refresh_SelectionColor(true);
			}
			
			/// <summary>
			/// The renderer starts enabled and each later check can only switch it off; no check
			/// turns it back on.
			/// </summary>
			public void Comprobar_Visibilidad()
			{
				Root.renderer.enabled = true;
				
				// With optimisation on, attenuation, frustum, size and back-culling each can hide
				// the object. With it off, the renderer and both shadow flags are forced on.
				isVisible = true;
				// Optimize
				if(GV.QUALITYs.Current_AQ.optimize==true)
				{
					// Atenuacion
					if(Root.AdA.EstructuraVisible==false)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
					
					// Camera frustrum
					if(Root.AdVSB.IsInFrustrum==false)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
					
					// Minimum size
					if(Root.AdVSB.IsBigEnoughtForVisibility==false)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
					
					
					// Disable renderers
					if(Root.AdBC.disable_renderer==true)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
				}
				else
				{
					Root.renderer.enabled = true;
					Root.renderer.castShadows = true;
					Root.renderer.receiveShadows = true;
					
					isVisible = true;
				}
				
				// Timeline
				if(Root.AdT.Get_visibility()==false)
				{
					// Timeline and view-mode rules apply whether or not optimisation is on.
					Root.renderer.enabled = false;
					isVisible = false;
				}
				
				// View Mode: Normal
				if(GV.STAGEs.main.VIEW.VIEWMODE == ViewMODE.NORMAL)
				{
					if(Ocultar_Normal==true)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
				}
				// View Mode: COLORTAC
				else if(GV.STAGEs.main.VIEW.VIEWMODE == ViewMODE.COLORTAC)
				{
					if(Ocultar_COLORTAC==true)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
				}
				// View Mode: TAC
				else if(GV.STAGEs.main.VIEW.VIEWMODE == ViewMODE.TAC)
				{
					if(Ocultar_TAC==true)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
				}
				// View Mode: AISLADO
				else if(GV.STAGEs.main.VIEW.VIEWMODE == ViewMODE.AISLADO)
				{
					// Isolated mode is opt-in: the object shows only if Visible_AISLADO is set,
					// unlike the other modes where a flag hides it.
					if(Visible_AISLADO==false)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
				}
				
				
			}
			
			/// <summary>
			/// A separate pass that can only hide the object, using the last IsHidden result, and
			/// only with optimisation on.
			/// </summary>
			public void Comprobar_HIDDING()
			{
				if(GV.QUALITYs.Current_AQ.optimize==true)
				{
					// Hidden Check
					if(Root.AdVSB.IsHidden==true)
					{
						Root.renderer.enabled = false;
						isVisible = false;
					}
				}
				
			}
			
		}
		
		
		
		
		
		/// <summary>
		/// Attenuation visibility for one object, measured from the nearest bounding-box point to
		/// the camera.
		/// </summary>
		public class AdA
		{
			private ObjDat Root;
			public AdA Initialize(ObjDat Root_ObjDat)
			{
				Root = Root_ObjDat;
				return this;
			}
			
			public float atenuacion;
			
			public bool EstructuraVisible = false;
			
			public void Calcular_Visibilidad_por_atenuacion()
			{
				// Relies on punto_mas_cercano_cubical being current, so Calcular_Punto_mas_cercano
				// should run first.
				atenuacion = AsignadoresFunctions.CalcularAtenuacion(
					GV.STAGEs.main.ATENUACION.MinimaDistancia,
					Root.AdVSB.punto_mas_cercano_cubical,
					GV.STAGEs.main.CAMARA.WorldSpaceCameraPos,
					GV.STAGEs.main.ATENUACION.Calibre,
					GV.STAGEs.main.ATENUACION.Calibre2);
				
				// Values above 0.6 mark the structure visible; 0.6 itself does not.
				if(atenuacion>0.6f)
				{
					EstructuraVisible = true;
				}
				else
				{
					EstructuraVisible = false;
				}
				
			}
		}

		internal static bool Ⴐ(string a, string b, int key1, int key2)
		{
			return a == b;
		}
	}
}
