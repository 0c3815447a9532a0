/*
 * Declares the shared delegate and enums used across the program, along with zlib option enums and
 * an inflate bit-mask table. Several enums reuse values under alias names, so one numeric value
 * can have more than one name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using static GV_packs;

namespace ALL
{
    /// <summary>
    /// Handler that receives only the event arguments, with no sender.
    /// </summary>
    public delegate void FxHandler(EventArgs e);

    /// <summary>
    /// undefined is the zero value and therefore the default for fields of this type, as in
    /// ResourceType, SceneObjectType and Test_MODE.
    /// </summary>
    public enum TimeIndicatorType
    {
        undefined,
        flecha,
        circulo,
        recta,
        arco1,
        arco2,
        arco3,
        angulo1,
        angulo2,
        angulo3,
        rotacionDCH,
        rotacionIZQ,
        angulacion90DCH,
        angulacion90IZQ,
        movstep,
        Angle,
        Block_Angulacion90DCH,
        Block_Angulacion90IZQ,
        Block_Arco1,
        Block_Arco2,
        Block_Arco3,
        Block_Circulo,
        Block_Recta,
        Block_RotacionDCH,
        Block_RotacionIZQ,
        Block_movstep,
    }

    public enum ResourceType
    {
        undefined,
        ESTRUCTURE,
        MESH,
        TEXTURE,
        TRANSLATION,
        LABELLIST,
        PAG,
        SCHEME,
    }




    public enum SceneObjectType
    {
        undefined,
        model3D,
        image2D,
        Estructura3D,
    }

    public enum Login_TASK
    {
        WELCOME,
        LOGIN,
        ActivateUSER,
        ForgotPASSWORD,
        ChangePASSWORD,
        TermsOfUse,
        CheckingCredentials,
        CacheSelector,
        PlatformAdvice,
        LanguageSelector,
        Consejos,
        CHANGEPASS,
        FORGOTPASS,
        ADVICE,
        CHECK,
        Idle,
        LANGSELECTOR,
        LOGIN_OK,
        PACKS,
        REGISTER_USERNAME,
        /// <summary>
        /// These four aliases share the values of earlier members, so comparisons treat each pair
        /// as equal and ToString may return either name.
        /// </summary>
        TERMSOFUSE = TermsOfUse,
        ACTIVATEUSER = ActivateUSER,
        CONSEJOS = Consejos,
        login = LOGIN,
    }

    public enum Test_MODE
    {
        undefined,
        FindWord,
        FindPoint,
        Mixed,
        MODIFICAR_ALTURA,
        MODIFICAR_ANGULO,
        MODIFICAR_PORCENTAJE,
        OFF,
        Test_MODE_NULL,
        AskForLabel,
        FindLabel,
        Test_MODE_FindPoint,
        Test_MODE_FindWord,
        automatic,
        practice,
    }

    public enum ViewMODE
    {
        NORMAL,
        COLORTAC,
        TAC,
        Wireframe,
        AISLADO,
        Ghost,
        Mosaic,
        Vertex,
    }
}

namespace Ionic.Zlib {
    /// <summary>
    /// Aliases such as None and Level0, or Default and Level6, name the same numeric level, from 0
    /// up to 9.
    /// </summary>
    public enum CompressionLevel {
        None = 0,
        Level0 = 0,
        BestSpeed = 1,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Default = 6,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8,
        BestCompression = 9,
        Level9 = 9
    }

    public enum CompressionMode {
        Compress = 0,
        Decompress = 1
    }

    public enum CompressionStrategy {
        Default,
        Filtered,
        HuffmanOnly
    }

    public enum FlushType {

        None,
        Partial,
        Sync,
        Full,
        Finish
    }

    internal static class InternalInflateConstants {
        /// <summary>
        /// Entry n equals 2^n − 1, the mask for the lowest n bits, for n from 0 to 16. For example,
        /// InflateMask[5] is 31 (binary 11111).
        /// </summary>
        internal readonly static int[] InflateMask = new int[] { 
            0, 1, 3, 7, 15, 31, 63, 127, 255, 0x1ff, 0x3ff, 0x7ff, 0xfff, 0x1fff, 0x3fff, 0x7fff, 
            0xffff
        };
    }
}
