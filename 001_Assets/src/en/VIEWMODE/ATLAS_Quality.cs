/*
 * Holds the settings for one rendering quality level. The record sits inside a static holder
 * class, so code reaches it as VIEWMODE.ATLAS_Quality. It carries the shadow mode, LOD and
 * image-effect switches, shadow budget caps, visibility-test thresholds and eight shader
 * references. It has no behaviour of its own, and every field is public and mutable, so whatever
 * code applies a level reads the fields directly.
 */
using UnityEngine;

namespace ALL
{
    /// <summary>
    /// Static, so it serves only as a container for the nested type and cannot be instantiated.
    /// </summary>
    public static class VIEWMODE
    {


          public  class ATLAS_Quality
        {
            public string name = "";
            /// <summary>
            /// This is a Unity enum, and with the None default a new level casts no shadows until
            /// this is set.
            /// </summary>
            public LightShadows shadows_type = LightShadows.None;

            public int maximumLOD  = 0;                                                             // 最大细致LOD
            public bool imageEffects = false;                                                       // 后期效果
            public bool imageEffects_vignetting = false;                                        //     Vignetting   暗角
            public bool imageEffects_antialiased = false;                                       //     后期抗锯齿
            public bool imageEffects_ssao = false;                                        //     环境光遮蔽

            /// <summary>
            /// These caps start at 0, so an instance created without setting them carries zero
            /// limits.
            /// </summary>
            public int shadows_objectMAX = 0;                                                     // 最大投射阴影物体数量
            public int shadows_vertexMAX = 0;                                                     // 最大阴影顶点数量
            public int shadows_trianglesMAX = 0;                                                    // 最大阴影三角面数量
            public int shadows_orthoMAX = 0;                                                        // 最大正交阴影数量
            public bool lights = false;                                                        // 灯光效果

            public float minimum_VSB_size = 0f;                                                      // VSB 最小对象大小
            public float minimum_IsBigEnough_size = 0f;

            /// <summary>
            /// This is the only switch that starts true, and every other flag defaults to false.
            /// </summary>
            public bool optimize = true;                                                         // 可见性优化
            public int IsHiddenTries = 0;                                                       // 可见性
            /// <summary>
            /// At 0.1 this is the only non-zero numeric default.
            /// </summary>
            public float IsHiddenFadeTime = 0.1f;                                                   // 可见性过渡时间

            /// <summary>
            /// No initializer, so each shader field is null until something assigns it.
            /// </summary>
            public Shader shader;                                                                   // 普通Shader
            public Shader shader_CortePlano;                                                        // 平面剪切Shader
            public Shader shader_CorteEsferico;                                                     // 球面剪切Shader
            public Shader shader_CullBack;                                                          // 背面剔除Shader
            public Shader shader_Trans_CortePlano;                                                 // 平面剪切透明Shader
            public Shader shader_Trans_CorteEsferico;                                              // 球面剪切透明Shader
            public Shader shader_Trans_CullBack;                                                    // 背面剔除透明Shader
            public Shader shader_transparent;                                                       // 透明Shader

        }


    }

}
