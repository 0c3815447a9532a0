using System.Xml;

namespace ALL
{
	public static partial class SHAPES_lib
	{
		public static partial class Convexhull
		{
			internal static XmlNode Ⴓ(XmlNode node, int key1, int key2)
			{
				return node.LastChild;
			}

			internal static string Ⴗ(object[] values, int key1, int key2)
			{
				return string.Concat(values);
			}
		}

		public static partial class CatmullRomSpline
		{
			internal static void Ⴅ(int key1, int key2)
			{
				System.GC.Collect();
			}
		}
	}
}
