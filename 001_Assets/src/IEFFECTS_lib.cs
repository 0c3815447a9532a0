using UnityEngine;

namespace ALL
{
    public static class IEFFECTS_lib
    {
        //! effect enumeration*/
        public enum  IeBlendEffect
        {
            SSAO,SSAO_blured,Sharp,Blur,FakeShadow,CuttingEnhance,Antialiasing,Vignetting,EnhanceBorders
        };


        //! Blender structure*/
        public class IeBlenderParams
                {
        public float IntensityBlend;
        public Shader ShaderBlender;
        public Color SpecialColor;
        public bool active = false;
        public IeBlendEffect IeBlendEffect = IeBlendEffect.SSAO;
        public Material Rmat;
                }

      

    }
}
