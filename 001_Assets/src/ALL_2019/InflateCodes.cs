using System.IO;
using System.Xml;

namespace Ionic.Zlib
{
    public static partial class InflateCodes
    {
        internal static XmlReader Ⴅ(TextReader reader, int key1, int key2)
        {
            return XmlReader.Create(reader);
        }
    }
}
