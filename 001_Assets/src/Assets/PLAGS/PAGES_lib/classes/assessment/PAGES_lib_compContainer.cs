using System.IO;
using System.Text;

using Ionic.Zlib;
using UnityEngine;

namespace ALL
{
    public partial class PAGES_lib
    {
        public partial class ATLAS_CompContainer : ATLAS_OBJECT
        {
            internal static byte[] StreamToArray(MemoryStream stream)
            {
                return stream.ToArray();
            }

            internal static StringBuilder AppendRange(StringBuilder builder, string value, int startIndex, int count)
            {
                return builder.Append(value, startIndex, count);
            }
        }
    }
}
