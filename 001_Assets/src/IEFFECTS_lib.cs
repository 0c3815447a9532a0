/*
 * Declares a list of screen blend effects, a parameter holder that pairs one chosen effect with a
 * shader, material, colour and intensity, and a helper that compares two strings.
 */
using UnityEngine;

namespace ALL
{
    public static partial class IEFFECTS_lib
    {
        //! effect enumeration*/
        public enum  IeBlendEffect
        {
            SSAO,SSAO_blured,Sharp,Blur,FakeShadow,CuttingEnhance,Antialiasing,Vignetting,EnhanceBorders, eAdd, eCurrupt, eFUBAR, eNormalMapDisplace, eScreenBlur, eTexturized};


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

      

        /// <summary>
        /// Returns true when the two strings differ by value, and false when they are equal.
        /// </summary>
        internal static bool Ⴀ(string a, string b, int key1, int key2)
        {
            return a != b;
        }
    }
}
