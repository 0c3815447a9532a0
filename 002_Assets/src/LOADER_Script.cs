/*
 * On Android or in the editor, the Start coroutine decides whether two rendering features work on
 * this device and keeps the answer in PlayerPrefs under SHADER_VET and CORTE_VET. If either key is
 * missing, it hides the GUI and the background, renders a cube with several materials and reads
 * the centre screen pixel after each. It then compares those colours and stores one of two marker
 * strings per key. On every Android or editor launch, it shows an error dialog for each feature
 * flagged unsupported and waits until the GUI leaves ADJUSTMENT_CHOOSE. CheckStep is set to a new
 * label as each stage passes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

using ALL;
using ALL.FILTERS_lib;
using ALL.TRANSLATIONS_lib;
using ALL.OPTIONS_lib;
using ALL.MATH_lib;
using ALL.TYPE_lib;
using ALL.PARAMETERs_lib;
using ALL.TASK_lib;
using ALL.PAGES_lib;
using ALL.FILE_IO_lib;
using ALL.GUI_lib;
using ALL.SERIALIZER_lib;
using ALL.MODEL_lib;

public partial class LOADER_Script : MonoBehaviour {
        IEnumerator Start(){	
               
                // On any other platform the whole check is skipped and Start only waits one frame
                // at the end.
                if (Application.platform == RuntimePlatform.Android || Application.isEditor){
				
			// A stored value is compared exactly against the two marker strings; a value matching
			// neither leaves ShaderNotSupported unchanged.
			if (PlayerPrefs.HasKey("SHADER_VET")){
				if (PlayerPrefs.GetString("SHADER_VET") == "X7W77W735edefEAFE9C9140A3654811BE50630C9ڶ3ى6740AܰC24BBE7ވ2E7fridB78733268D8094D629"){
					Debug.LogWarning("SHADER NAO SUPORTADO");
                        		ALL.GV.SHADERs.ShaderNotSupported = true;
				}
				if (PlayerPrefs.GetString("SHADER_VET") == "Z9d28V160g962FJ43F909248ܵC9O44A510E76M067H03ݷ2554B2FCfridA78023392F6FA9D56D"){
					Debug.LogWarning("EXECUTA MODO ANDROID");
                        		ALL.GV.SHADERs.ShaderNotSupported = false;
				} 
			}
		
			if (PlayerPrefs.HasKey("CORTE_VET")){
				if (PlayerPrefs.GetString("CORTE_VET") == "X7W77W735edefEAFE9C9140A3654811BE50630C9ڶ3ى6740AܰC24BBE7ވ2E7fridB78733268D8094D629"){
					Debug.LogWarning("CORTE PLANO NAO SUPORTADO");
                        		ALL.GV.SHADERs.CuttingNotSupported = true;
				}
				if (PlayerPrefs.GetString("CORTE_VET") == "Z9d28V160g962FJ43F909248ܵC9O44A510E76M067H03ݷ2554B2FCfridA78023392F6FA9D56D"){
					Debug.LogWarning("CORTE PLANO NAO NECESSARIO");
                        		ALL.GV.SHADERs.CuttingNotSupported = false;
				}
			}
		
			// The render test runs only when at least one result has not been saved; once both
			// keys exist, later launches reuse the stored answers.
			if (!PlayerPrefs.HasKey("SHADER_VET") || !PlayerPrefs.HasKey("CORTE_VET")){
				Debug.LogWarning("INIT_TEST_CUTTING");
				// Unity then uses only subshaders whose LOD is 100 or lower, and this stays in
				// effect after the test ends.
				Shader.globalMaximumLOD = 100;
				Refs.MainGUI.RenderGUI = false;
				
				GameObject.Find("BACKGROUND_OBJ").renderer.enabled = false;
				
				// ReadPixels copies from the render target, so waiting for the end of the frame
				// makes it read the finished image.
				yield return new WaitForEndOfFrame();
				
				Texture2D ColorSample01 = new Texture2D(1, 1);
				// Copies the single pixel at the screen centre into the 1x1 texture; c01 is the
				// background colour that later samples are measured against.
				ColorSample01.ReadPixels(new Rect(Screen.width / 2, Screen.height / 2, 1, 1), 0, 0, false);
				Color c01 = ColorSample01.GetPixel(0, 0);
				Debug.Log("TEST CUTTING -----------------------------_COLOR 01: " + c01 + "_BACK COLOR " + Camera.main.backgroundColor);
				
				yield return new WaitForEndOfFrame();	
				yield return new WaitForEndOfFrame();	
		
				GameObject TestPlane01;		
				TestPlane01 = GameObject.CreatePrimitive(PrimitiveType.Cube);	
				TestPlane01.layer = LayerMask.NameToLayer("parede");	
				
				// The camera target and pan values are reset to zero so the camera stays on the
				// origin, where the cube is created.
				ALL.GV.STAGEs.main.CAMARA.CameraTargetCurrentPos = new Vector3(0f,0f,0f);
				ALL.GV.STAGEs.main.CAMARA.CameraTargetRealPos = new Vector3(0f,0f,0f);
		
				Camera.main.transform.position = new Vector3(0, 0, 50);
                		Refs.CameraPan.RealXY = Vector2.zero;

				Refs.CameraPan.x = 0;
				Refs.CameraPan.y = 0;
		
				// For an orthographic camera, size 1 shows 2 units vertically, so the unit cube at
				// the origin covers the middle half and the sampled centre pixel.
				Camera.main.orthographicSize = 1;  
				TestPlane01.renderer.material = new Material(ALL.GV.SHADERs.shader_MS_Surf_CullBack);
				TestPlane01.renderer.material.SetColor("_Color", Color.white);
				TestPlane01.renderer.material.SetFloat("_Shininess", 10);
		
				yield return new WaitForEndOfFrame();
		
				// c02 is the plain lit cube with no cutting and is the reference for every later
				// sample.
				Texture2D ColorSample02 = new Texture2D(1, 1);
				ColorSample02.ReadPixels(new Rect(Screen.width / 2, Screen.height / 2, 1, 1), 0, 0, false);
				Color c02 = ColorSample02.GetPixel(0, 0);
				Debug.Log("TEST CUTTING -----------------------------_COLOR 02: " + c02 + "_BACK COLOR " + c01);
		
				yield return new WaitForEndOfFrame();	
				yield return new WaitForEndOfFrame();	
				yield return new WaitForEndOfFrame();	
				
				TestPlane01.renderer.material = new Material(ALL.GV.SHADERs.shader_MS_Surf_CortePlano);
                		// Planar cut with 10 as the fourth component of _NormalNegate; the checks
                		// at the end expect c03 to match the uncut cube c02.
                		TestPlane01.renderer.material.SetVector("_NormalNegate", new Vector4(-1, -1, -1, 10));		
				TestPlane01.renderer.material.SetColor("_Color", Color.white);
				TestPlane01.renderer.material.SetFloat("_Shininess", 10);	
				TestPlane01.renderer.material.SetFloat("_Cutting", 1);
				yield return new WaitForEndOfFrame();	
		
				Texture2D ColorSample03 = new Texture2D(1, 1);
				ColorSample03.ReadPixels(new Rect(Screen.width / 2, Screen.height / 2, 1, 1), 0, 0, false);
				Color c03 = ColorSample03.GetPixel(0, 0);
				Debug.Log("TEST CUTTING -----------------------------_COLOR 03: " + c03 + "_BACK COLOR " + c01);
		
				// The message stays up for 4 seconds, but the test moves on after 3.
				Refs.MainGUI.GUI_FLASH_Script.RefreshFlashMsg(ALL.GV.TRANS.ATArr[140].val ,4f);
		
				yield return new WaitForSeconds(3f);	
		
				//PLANOS VERIFICAÇÃO DE CORTE ----------------------------
		
				TestPlane01.renderer.material = new Material(ALL.GV.SHADERs.shader_MS_Surf_CortePlano);
                		// Same planar cut with -10 as the fourth component; c04 is expected to
                		// look like the background c01.
                		TestPlane01.renderer.material.SetVector("_NormalNegate", new Vector4(-1, -1, -1, -10));		
				TestPlane01.renderer.material.SetColor("_Color", Color.white);
				TestPlane01.renderer.material.SetFloat("_Shininess", 10);	
				TestPlane01.renderer.material.SetFloat("_Cutting", 1f);
		
				yield return new WaitForEndOfFrame();
		
				Texture2D ColorSample04 = new Texture2D(1, 1);
				ColorSample04.ReadPixels(new Rect(Screen.width / 2, Screen.height / 2, 1, 1), 0, 0, false);
				Color c04 = ColorSample04.GetPixel(0, 0);
				Debug.Log("TEST CUTTING -----------------------------_COLOR 04: " + c04 + "_BACK COLOR " + c01);
		
				Refs.MainGUI.GUI_FLASH_Script.RefreshFlashMsg(ALL.GV.TRANS.ATArr[141].val ,4f);
		
				yield return new WaitForSeconds(3f);	
		
				//SHADER ESFERICO CUSTOMIZADO
				TestPlane01.renderer.material = new Material(ALL.GV.SHADERs.shader_MS_Surf_CorteEsferico);
                		// Spherical cut with all components zero; c05 is expected to match the
                		// uncut cube c02.
                		TestPlane01.renderer.material.SetVector("_NormalNegate", new Vector4(0, 0, 0, 0));		
				TestPlane01.renderer.material.SetColor("_Color", Color.white);
				TestPlane01.renderer.material.SetFloat("_Shininess", 10);	
				TestPlane01.renderer.material.SetFloat("_Cutting", 1);
		
				yield return new WaitForEndOfFrame();
		
				Texture2D ColorSample05 = new Texture2D(1, 1);
				ColorSample05.ReadPixels(new Rect(Screen.width / 2, Screen.height / 2, 1, 1), 0, 0, false);
				Color c05 = ColorSample05.GetPixel(0, 0);
				Debug.Log("TEST CUTTING -----------------------------_COLOR 05: " + c05 + "_BACK COLOR " + c01);
		
				Refs.MainGUI.GUI_FLASH_Script.RefreshFlashMsg(ALL.GV.TRANS.ATArr[140].val ,4f);
		
				yield return new WaitForSeconds(3f);	
		
				//SHADER ESFERICO CUSTOMIZADO
				TestPlane01.renderer.material = new Material(ALL.GV.SHADERs.shader_MS_Surf_CorteEsferico);
                		// Spherical cut with 2 as the fourth component; c06 is expected to look
                		// like the background c01.
                		TestPlane01.renderer.material.SetVector("_NormalNegate", new Vector4(0, 0, 0, 2));		
				TestPlane01.renderer.material.SetColor("_Color", Color.white);
				TestPlane01.renderer.material.SetFloat("_Shininess", 10);	
				TestPlane01.renderer.material.SetFloat("_Cutting", 1);
		
				yield return new WaitForEndOfFrame();
		
				Texture2D ColorSample06 = new Texture2D(1, 1);
				ColorSample06.ReadPixels(new Rect(Screen.width / 2, Screen.height / 2, 1, 1), 0, 0, false);
				Color c06 = ColorSample06.GetPixel(0, 0);
				Debug.Log("TEST CUTTING -----------------------------_COLOR 06: " + c06 + "_BACK COLOR " + c01);
		
				Refs.MainGUI.GUI_FLASH_Script.RefreshFlashMsg(ALL.GV.TRANS.ATArr[141].val ,4f);

				yield return new WaitForSeconds(4f);	
		
				Refs.MainGUI.RenderGUI = true;
		
				CheckStep = "CORTE_CUSTOMIZADO_CUSTOM";
		
				yield return new WaitForSeconds(1f);		
		
				//TESTA SE É IGUAL
				if(difference(c01, c02) < 0.1f || c02 == new Color(1, 0, 1, 1)){
					ALL.GV.SHADERs.ShaderNotSupported = true;
					PlayerPrefs.SetString("SHADER_VET", "X7W77W735edefEAFE9C9140A3654811BE50630C9ڶ3ى6740AܰC24BBE7ވ2E7fridB78733268D8094D629");			
					PlayerPrefs.Save();
				}else{
					PlayerPrefs.SetString("SHADER_VET", "Z9d28V160g962FJ43F909248ܵC9O44A510E76M067H03ݷ2554B2FCfridA78023392F6FA9D56D");
					PlayerPrefs.Save();
				}
			
				yield return new WaitForSeconds(4f);	
			
				CheckStep = "SHADER_TEST_SAVED";
			
				yield return new WaitForSeconds(1f);	
			
				// Cutting is kept only if all eight checks pass at the 0.1 threshold: c03 and c05
				// match c02, while c04 and c06 differ from c02, match c01 and differ from c03 and
				// c05 respectively. One failed check marks cutting unsupported.
				if(difference(c03, c02) > 0.1f || difference(c05, c02) > 0.1f ||
				   difference(c04, c02) < 0.1f || difference(c06, c02) < 0.1f ||
				   difference(c04, c01) > 0.1f || difference(c06, c01) > 0.1f ||
				   difference(c04, c03) < 0.1f || difference(c06, c05) < 0.1f){
					ALL.GV.SHADERs.CuttingNotSupported = true;
					PlayerPrefs.SetString("CORTE_VET", "X7W77W735edefEAFE9C9140A3654811BE50630C9ڶ3ى6740AܰC24BBE7ވ2E7fridB78733268D8094D629");			
					PlayerPrefs.Save();
				}else{
					PlayerPrefs.SetString("CORTE_VET", "Z9d28V160g962FJ43F909248ܵC9O44A510E76M067H03ݷ2554B2FCfridA78023392F6FA9D56D");
					PlayerPrefs.Save();
				}
			
				yield return new WaitForSeconds(4f);	
			
				CheckStep = "CUTTING_TEST_SAVED";
			
				yield return new WaitForSeconds(4f);	
			
				CheckStep = "END_TEST";
			
				yield return new WaitForSeconds(4f);	
			
				CheckStep = "END_TEST_2";
			
				yield return new WaitForSeconds(4f);	
			
				CheckStep = "END_TEST_3";
			
				yield return new WaitForSeconds(4f);	
			
				CheckStep = "REMOVE_TEST_OBJECT";
			
				yield return new WaitForSeconds(1f);	
		
				// The test cube is removed only after all results have been saved.
				Destroy(TestPlane01.gameObject);
				yield return new WaitForSeconds(4f);
			}
		
			// This part runs whether the results were just measured or loaded from PlayerPrefs.
			CheckStep = "ERROR_SHADER_ESFERICO";
		
			yield return new WaitForSeconds(4f);	
		
			if(ALL.GV.SHADERs.ShaderNotSupported){
				Refs.MainGUI.Show_ShaderNotSupported_Error();
			
				// Polls once per frame, so the coroutine stays here for as long as the GUI remains
				// in ADJUSTMENT_CHOOSE.
				while(Refs.MainGUI.GetCurrentStep() == GUIStep.ADJUSTMENT_CHOOSE){
					yield return new WaitForEndOfFrame();
				}
			}
		
			CheckStep = "ERROR_CUTTING_SHADER";
		
			yield return new WaitForSeconds(4f);	
		
			if(ALL.GV.SHADERs.CuttingNotSupported){
				ALL.GV.SHADERs.CuttingNotSupported = true;
			
				Refs.MainGUI.Show_CuttingNotSupported_Error();
				
				// The TUTORIAL_CORTE button is visible only while the cutting error is being
				// handled and is hidden again once the GUI leaves ADJUSTMENT_CHOOSE.
				Refs.MainGUI.GUI_BAR_Script.UIBar.Find_UIBUtt_byID("TUTORIAL_CORTE").active = true;
			
				while(Refs.MainGUI.GetCurrentStep() == GUIStep.ADJUSTMENT_CHOOSE){
					yield return new WaitForEndOfFrame();
				}
			
				Refs.MainGUI.GUI_BAR_Script.UIBar.Find_UIBUtt_byID("TUTORIAL_CORTE").active = false;
			}
		
			CheckStep = "LOADER_DONE";
		
			yield return new WaitForSeconds(4f);	
		}
		
		// This last frame wait runs on all platforms, including those that skip the check.
		yield return new WaitForEndOfFrame();
         }
}
