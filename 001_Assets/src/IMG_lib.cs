using System.IO;
using BitMiracle.LibJpeg;
using UnityEngine;

namespace ALL
{
    public static class IMG_lib
    {
        // codifica los pixeles de una Texture2D en bytes JPEG (calidad 1-100), la codificacion la hace LibJpeg.NET
        public class JPGEncoder
        {
            byte[] bytes = new byte[0];
            public bool isDone { get; private set; }

            public JPGEncoder(Texture2D texture, float quality)
            {
                int w = texture.width;
                int h = texture.height;
                if (w <= 0 || h <= 0)
                {
                    Debug.LogError("JPGEncoder: empty texture " + texture.name);
                    isDone = true;
                    return;
                }

                SampleRow[] rows = new SampleRow[h];
                for (int y = 0; y < h; y++)
                {
                    byte[] row = new byte[w * 3];
                    for (int x = 0; x < w; x++)
                    {
                        Color c = texture.GetPixel(x, h - 1 - y);   // el JPEG va de arriba abajo, la textura de abajo arriba
                        row[x * 3] = ToByte(c.r);
                        row[x * 3 + 1] = ToByte(c.g);
                        row[x * 3 + 2] = ToByte(c.b);
                    }
                    rows[y] = new SampleRow(row, w, 8, 3);
                }

                using (JpegImage image = new JpegImage(rows, Colorspace.RGB))
                using (MemoryStream stream = new MemoryStream())
                {
                    image.WriteJpeg(stream, new CompressionParameters { Quality = Mathf.Clamp((int)quality, 1, 100) });
                    bytes = stream.ToArray();
                }
                isDone = true;
            }

            public byte[] GetBytes()
            {
                return bytes;
            }

            static byte ToByte(float v)
            {
                return (byte)Mathf.Clamp(Mathf.RoundToInt(v * 255f), 0, 255);
            }
        }
    }
}
