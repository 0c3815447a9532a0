/*
 * Applies a chain of configurable blend effects as a post-process on the camera this component
 * sits on. Awake locates the IE_CAM camera and its CameraIE_Script, which supplies a texture limit
 * and named render textures. OnRenderImage advances a fade counter and checks platform, stage and
 * settings. It then either hands the frame to Process_IeBLENDERS_on_RT or copies it through
 * unchanged. Each active IeBlenderParams entry keeps its own shader and material, created the
 * first time that entry runs.
 */
using System;
using UnityEngine;



using ALL;
using static ALL.PAGES_lib;
using static ALL.IEFFECTS_lib;

 
[Serializable()]
public class IeBLENDER_Script: MonoBehaviour
{

	
    bool  RefreshShaderMaterials;
     

    /// <summary>
    /// Entries are processed in array order, and inactive ones are skipped.
    /// </summary>
    public IeBlenderParams[] IeBLENDERS; 
	
	  
	
	Material Rmat;

   
	   
    Camera IECAM;
    public float Waiter;
	public float FadeIn=100;

    CameraIE_Script CameraIE_Script;
 
	
	public void Awake()
	{
		// OnRenderImage uses CameraIE_Script without null checks, so an object named IE_CAM with a
		// camera and that component must exist before the first frame renders.
		IECAM=GameObject.Find("IE_CAM").camera;
		this.CameraIE_Script=(CameraIE_Script)IECAM.transform.GetComponent(typeof(CameraIE_Script));
	}




    /// <summary>
    /// OnRenderImage is called after all rendering is complete to render image.
    /// </summary>
    /// <param name="source">The source RenderTexture.</param>
    /// <param name="destination">The destination RenderTexture.</param>
    public void OnRenderImage(RenderTexture source, RenderTexture destination)
    {


		

        bool HayAlgunBlender=false;
        // Waiter counts rendered frames while both AA and LAST are stopped, capped at FadeIn, and
        // drops to 0 as soon as either moves; with FadeIn 100, 50 still frames give half
        // intensity.
        if (GV.STAGEs.main.ACT.AA.parado && GV.STAGEs.main.ACT.LAST.parado)
        {
            Waiter+=1f;
            Waiter=Mathf.Min(Waiter,FadeIn);
        }
        else
        {
            Waiter=0f;
        }
    
    
    
        
        // This loop only checks whether at least one entry is active; the effects themselves run
        // later.
        foreach( IeBlenderParams unFXBlender in IeBLENDERS)
        {
    
            if (!unFXBlender.active) continue;
            HayAlgunBlender=true;
            break;
        }


        bool IsDX11_HDR=false;
        // The blend path runs only on Windows or OSX players and web players and in the editor;
        // every other platform falls through to the plain copy.
        if (Application.platform== RuntimePlatform.WindowsPlayer) IsDX11_HDR=true;
        else if (Application.platform== RuntimePlatform.WindowsWebPlayer) IsDX11_HDR=true;
        else if (Application.platform== RuntimePlatform.OSXWebPlayer) IsDX11_HDR=true;
        else if (Application.platform== RuntimePlatform.OSXPlayer) IsDX11_HDR=true;
        else if (Application.isEditor) IsDX11_HDR=true;

        if (IsDX11_HDR)
		{
            //No hay nada que hacer (ningun blender activo)
            if (HayAlgunBlender
                && Waiter>=this.CameraIE_Script.TextureLimit+1
                && GV.STAGEs.main.VIEW.Camera_ImageEffects
                && (GV.STAGEs.main.StageType==ATLAS_StageTypes.Game || GV.STAGEs.main.StageType==ATLAS_StageTypes.Battle))
            {
                //Hacemos un render de lo que llega
                Process_IeBLENDERS_on_RT(IeBLENDERS, source, destination,Waiter,FadeIn);
                return;
            }
        }



       
		// Every case that is not handled above copies the frame unchanged, so the camera's output
		// always reaches the destination.
		Graphics.Blit(source, destination);

    }



    public RenderTexture Process_IeBLENDERS_on_RT(IeBlenderParams[] IeBLENDERS, RenderTexture source, RenderTexture destination,float Waiter,float FadeIn)
    {
		
		

		
        int wi=0;
        int he=0;


        // Size comes from destination, then source, then the screen, because Unity passes a null
        // destination when rendering straight to the screen.
        if (destination==null)
        {
            if (source==null) wi=Screen.width; else wi=source.width;
        }
        else wi=destination.width;


          
        if (destination==null)
        {
            if (source==null) he=Screen.height; else he=source.height;
        }
        else he=destination.height;
    
    
    
        // Only width is checked here; returning early leaves the destination unwritten for this
        // frame.
        if (wi<=0) return destination;          //Si no hay dimensiones reales no se puede procesar
    
    
    
        RenderTexture tmp = RenderTexture.GetTemporary(wi,he,24,RenderTextureFormat.ARGB32);
                
    
        // The frame is copied into a temporary texture so that each blender can read and write the
        // same buffer in turn; the source is then discarded because it is not read again.
        Graphics.Blit( source  , tmp);   
        source.DiscardContents();
    
    
    
    
        foreach( IeBlenderParams IeBLENDER in IeBLENDERS)
        {

           
            if (!IeBLENDER.active) continue;
            if (IeBLENDER.ShaderBlender==null) IeBLENDER.ShaderBlender  = Shader.Find("Hidden/FXVeloBlender");


            if (IeBLENDER.Rmat==null) IeBLENDER.Rmat = new Material(IeBLENDER.ShaderBlender);

			// _Intensity is set globally rather than on the material, so every shader sees the
			// same faded value, scaled by Waiter / FadeIn clamped to 0–1.
			Shader.SetGlobalFloat("_Intensity",IeBLENDER.IntensityBlend *  Mathf.Clamp01(Waiter / FadeIn));
            IeBLENDER.Rmat.SetColor("_SpecialColor",IeBLENDER.SpecialColor);

             if (IeBLENDER.IeBlendEffect==IeBlendEffect.eAdd)
            {
                IeBLENDER.Rmat.SetTexture("_TXT",CameraIE_Script.Find_RT_by_name("REAL_SCENE"));
                Graphics.Blit( tmp  , tmp,IeBLENDER.Rmat);
            }


            if (IeBLENDER.IeBlendEffect==IeBlendEffect.eScreenBlur)
            {
                IeBLENDER.Rmat.SetTexture("_Texture_Blur",CameraIE_Script.Find_RT_by_name("SCREEN_BLUR"));
                Graphics.Blit( tmp  , tmp,IeBLENDER.Rmat);
            }
			
			if (IeBLENDER.IeBlendEffect==IeBlendEffect.eCurrupt)
            {
                IeBLENDER.Rmat.SetTexture("_Texture_Corrupt",CameraIE_Script.Find_RT_by_name("LastClick_Corr"));
                Graphics.Blit( tmp  , tmp,IeBLENDER.Rmat);
            }

           
            // eFUBAR and eNormalMapDisplace run the material with no extra texture set here.
            if (IeBLENDER.IeBlendEffect==IeBlendEffect.eFUBAR)
            {
                Graphics.Blit( tmp  , tmp,IeBLENDER.Rmat);
            }
			
		
			if (IeBLENDER.IeBlendEffect==IeBlendEffect.eNormalMapDisplace)
			{   
				
				Graphics.Blit( tmp  , tmp,IeBLENDER.Rmat);
            }		

          
            if (IeBLENDER.IeBlendEffect==IeBlendEffect.eTexturized)
            {
                IeBLENDER.Rmat.SetTexture("_Texture_Special",CameraIE_Script.Find_RT_by_name("SCREEN_MONO_OIL"));
                IeBLENDER.Rmat.SetTexture("_Texture_Mono",CameraIE_Script.Find_RT_by_name("IE_MEM_WHITE"));
                Graphics.Blit( tmp  , tmp,IeBLENDER.Rmat);
            }
			
			
			
			// This copy runs inside the loop, so each active blender rewrites the destination and
			// the last one leaves the accumulated result.
			Graphics.Blit( tmp  , destination);
        }
        tmp.DiscardContents();
        RenderTexture.ReleaseTemporary(tmp);     //Esto no libera la memoria cuando se habia creado con assets (solo cuando se crea con GetTemporal).
                                                    //Si no se hace llega un momento que el juego se cae por falta de memoria

        return destination;
  
    }





    /// <summary>
    /// Returns obj.ID(), the same value GetID returns; key1 and key2 are not read.
    /// </summary>
    internal static string Ⴗ(ATLAS_OBJECT obj, int key1, int key2)
    {
        return obj.ID();
    }

    internal static string GetID(ATLAS_OBJECT obj)
    {
        return obj.ID();
    }
}
