/*
 * A not-found result that extends ATLAS_OBJECT with the searched instruction and an error message,
 * plus a helper that appends an XML child node.
 */
using System.Security.Cryptography.X509Certificates;
using UnityEngine;

namespace ALL
{
	public class ATLAS_NOTFOUND:ATLAS_OBJECT
	{	public ENLACER_lib.ATLAS_Instruction Searched_Instruction;
		public string error_msg = GV_packs.STAGEs.Ⴃ(2129456481, 5);

		internal static System.Xml.XmlNode Ⴓ(System.Xml.XmlNode parent, System.Xml.XmlNode child, int key1, int key2)
		{
			return parent.AppendChild(child);
		}
	}
}
