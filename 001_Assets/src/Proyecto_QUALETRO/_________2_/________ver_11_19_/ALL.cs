/*
 * Converts Unity colors between RGB and HSL, with every component in the 0..1 range, and adjusts
 * hue, saturation or lightness on top of that pair. Each variar_ and setear_ helper converts to
 * HSL, changes one component, then converts back. HSL2RGB clamps all three components first, so
 * any value pushed out of range saturates rather than wraps. The result is built from r, g and b
 * only, so returned colors have alpha 1. The small helpers at the end wrap Debug.Log,
 * XmlReader.ReadToFollowing, string.IndexOf and a message-code formatter.
 */
using UnityEngine;

namespace ALL
{
    public static partial class COLOR_lib
    {
        public partial class HSLColor
        {
            /// <summary>
            /// H is a fraction of the full hue circle, so 0.5 means 180 degrees.
            /// </summary>
            public float H = 0;
            public float S = 0;
            public float L = 0;

            public HSLColor()
            {


            }

            public HSLColor(float H, float S, float L)
            {
                this.H = H;
                this.S = S;
                this.L = L;
            }
        }


        /// <summary>
        /// Example with pure red (1,0,0): min 0, max 1, delta 1, L 0.5, so S = 1/(2-1-0) = 1; del_B
        /// and del_G are both 0.667, so H = 0, giving (0, 1, 0.5).
        /// </summary>
        public static HSLColor RGB2HSL(Color color)
        {

            float r = color.r;
            float g = color.g;
            float b = color.b;

            float min = Mathf.Min(r, g, b);
            float max = Mathf.Max(r, g, b);
            float delta = max - min;
            float H = 0;
            float S = 0;
            float L = 0;

            L = (max + min) / 2;
            // A gray has delta 0, so hue and saturation stay 0 and no division by delta happens.
            if (delta != 0)
            {
                // The two saturation formulas meet at L = 0.5.
                if (L < 0.5)
                    S = delta / (max + min);
                else
                    S = delta / (2 - max - min);

                // Each del_ value is how far that channel sits below max, in sixths of the hue
                // circle and offset by one half, so their differences give the hue.
                float del_R = ((max - r) / 6 + delta / 2) / delta;
                float del_G = ((max - g) / 6 + delta / 2) / delta;
                float del_B = ((max - b) / 6 + delta / 2) / delta;

                // Ties go to red first: for (1,1,0), del_B 0.667 minus del_G 0.5 gives H 0.167,
                // which is yellow.
                if (r == max)
                    H = del_B - del_G;
                else if (g == max)
                    H = 1.0f / 3 + del_R - del_B;
                else if (b == max)
                    H = 2.0f / 3 + del_G - del_R;

                // For (1,0,0.5), H = 0.583 - 0.667 = -0.083, which wraps to 0.917.
                if (H < 0)
                    H += 1;
                if (H > 1)
                    H -= 1;
            }
            else
            {
                H = 0;
                S = 0;

            }

            HSLColor HSL = new HSLColor(H, S, L);

            return HSL;
        }

        public static Color HSL2RGB(HSLColor HSL)
        {
            float H = Mathf.Clamp01(HSL.H);
            float S = Mathf.Clamp01(HSL.S);
            float l = Mathf.Clamp01(HSL.L);
            float v1, v2;
            float r = 0;
            float g = 0;
            float b = 0;

            if (S == 0)
            {
                r = g = b = l;
            }
            else
            {
                // v2 is the highest channel value and v1 the lowest: H 0, S 1, L 0.5 gives v2 1
                // and v1 0.
                v2 = (l < 0.5f) ? (l * (1 + S)) : ((l + S) - (l * S));
                v1 = 2 * l - v2;

                // Red is read a third of the circle ahead and blue a third behind; Hue_2_RGB wraps
                // these offsets back into 0..1.
                r = Hue_2_RGB(v1, v2, H + (1.0f / 3));
                g = Hue_2_RGB(v1, v2, H);
                b = Hue_2_RGB(v1, v2, H - (1.0f / 3));
            }
            Color C = new Color(r, g, b);

            return C;
        }

        /// <summary>
        /// Piecewise ramp: it rises from v1 over the first sixth, holds v2 up to one half, falls
        /// until two thirds, then stays at v1. For v1 0 and v2 1, vH 1/3 returns 1.
        /// </summary>
        private static float Hue_2_RGB(float v1, float v2, float vH)
        {
            if (vH < 0) vH += 1;
            if (vH > 1) vH -= 1;

            if ((6 * vH) < 1) return (v1 + (v2 - v1) * 6 * vH);
            if ((2 * vH) < 1) return (v2);
            if ((3 * vH) < 2) return (v1 + (v2 - v1) * ((2.0f / 3) - vH) * 6);
            return (v1);
        }

        /// <summary>
        /// Because of the clamp in HSL2RGB, a hue pushed past 1 stays at 1 rather than wrapping
        /// around.
        /// </summary>
        public static Color variar_Hue(Color color, float variacion)
        {
            HSLColor HSLtemp = COLOR_lib.RGB2HSL(color);
            HSLtemp.H = HSLtemp.H + variacion;
            Color colortemp = COLOR_lib.HSL2RGB(HSLtemp);

            return colortemp;
        }

        public static Color variar_Luminosidad(Color color, float variacion)
        {
            HSLColor HSLtemp = COLOR_lib.RGB2HSL(color);
            HSLtemp.L = HSLtemp.L + variacion;
            Color colortemp = COLOR_lib.HSL2RGB(HSLtemp);

            return colortemp;
        }

        public static Color variar_Saturacion(Color color, float variacion)
        {
            HSLColor HSLtemp = COLOR_lib.RGB2HSL(color);
            HSLtemp.S = HSLtemp.S + variacion;
            Color colortemp = COLOR_lib.HSL2RGB(HSLtemp);
            return colortemp;
        }

        /// <summary>
        /// A saturation outside 0..1 is clamped during conversion.
        /// </summary>
        public static Color setear_Saturacion(Color color, float saturation)
        {
            Color colortemp;
            HSLColor HSLtemp = COLOR_lib.RGB2HSL(color);
            HSLtemp.S = saturation;
            colortemp = COLOR_lib.HSL2RGB(HSLtemp);
            return colortemp;
        }

        public static Color setear_Luminosidad(Color color, float lum)
        {
            Color colortemp;
            HSLColor HSLtemp = COLOR_lib.RGB2HSL(color);
            HSLtemp.L = lum;
            colortemp = COLOR_lib.HSL2RGB(HSLtemp);
            return colortemp;
        }

        public static Color setear_Hue(Color color, float hue)
        {
            Color colortemp;
            HSLColor HSLtemp = COLOR_lib.RGB2HSL(color);
            HSLtemp.H = hue;
            colortemp = COLOR_lib.HSL2RGB(HSLtemp);
            return colortemp;
        }

        public partial class RGB_HSL_parser
        {
            public float H = 0;
            public float S = 0;
            public float L = 0;

            public RGB_HSL_parser()
            {


            }

            /// <summary>
            /// The flag is appended as True or False.
            /// </summary>
            internal static void Ⴄ(string title, string text, string a, string b, bool flag)
            {
                Debug.Log(string.Concat(title, text, a, b, flag));
            }
        }

        internal static bool Ⴄ(System.Xml.XmlReader reader, string name, int key1, int key2)
        {
            return reader.ReadToFollowing(name);
        }

        /// <summary>
        /// Returns -1 when value does not occur in text.
        /// </summary>
        internal static int Ⴐ(string text, char value, int key1, int key2)
        {
            return text.IndexOf(value);
        }

        public static class ATLAS_Color
        {
            // el texto de un codigo de mensaje de registro y su numero, como GV.TIMELINE.Translate
            public static string Translate(ATLAS_RN RN, int n)
            {
                // With n = 5, the result is RN's text, a space, then 5.
                return RN.ToString() + " " + n;
            }
        }
    }
}
