using UnityEngine;
using System.Xml;

public partial class COMPS_Script : MonoBehaviour
{
	internal static string Ⴐ(XmlDocument doc, int key1, int key2)
	{
		return doc.OuterXml;
	}
}
