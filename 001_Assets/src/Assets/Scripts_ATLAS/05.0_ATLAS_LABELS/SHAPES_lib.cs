using System.Xml;
using UnityEngine;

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

			//monotone chain: los puntos nulos se ignoran, el casco sale en orden
			public static Point[] convexhull(Point[] points)
			{
				System.Collections.Generic.List<Point> P = new System.Collections.Generic.List<Point>();
				foreach (Point p in points)
					if (p != null)
						P.Add(p);
				P.Sort((a, b) => a.x != b.x ? a.x.CompareTo(b.x) : a.y.CompareTo(b.y));
				if (P.Count < 3)
					return P.ToArray();

				Point[] H = new Point[2 * P.Count];
				int k = 0;
				for (int i = 0; i < P.Count; i++)
				{
					while (k >= 2 && cross(H[k - 2], H[k - 1], P[i]) <= 0)
						k--;
					H[k++] = P[i];
				}
				for (int i = P.Count - 2, t = k + 1; i >= 0; i--)
				{
					while (k >= t && cross(H[k - 2], H[k - 1], P[i]) <= 0)
						k--;
					H[k++] = P[i];
				}
				System.Array.Resize(ref H, k - 1);
				return H;
			}

			private static float cross(Point o, Point a, Point b)
			{
				return (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
			}
		}

		public static partial class CatmullRomSpline
		{
			internal static void Ⴅ(int key1, int key2)
			{
				System.GC.Collect();
			}
		}

		//punto en coordenadas GUI (y hacia abajo)
		public class Point
		{
			public float x, y;

			public Point(Vector3 v)
			{
				x = v.x;
				y = v.y;
			}

			public Vector2 ToScreenVector2()
			{
				return new Vector2(x, Screen.height - y);
			}
		}

		//dibuja el contorno del casco, un segmento por lado
		public static void DrawHULL_SUBFUNCTION(Point[] hull, float lineWidth, Texture2D lineTXT, float alpha)
		{
			for (int i = 0; i < hull.Length; i++)
			{
				LABELS_lib.DrawLine(hull[i].ToScreenVector2(), hull[(i + 1) % hull.Length].ToScreenVector2(), Color.black, lineWidth, alpha, lineTXT);
			}
		}
	}
}
