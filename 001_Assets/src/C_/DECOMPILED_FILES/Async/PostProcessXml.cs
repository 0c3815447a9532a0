/*
 * Holds one object with its visible ID, data hash, XML document, raw text and bytes, and a
 * deletion counter. SetID stores the ID through ENC_lib.textConverter and clears NULL. ID()
 * converts the stored value back. Reset returns the object to its empty state.
 */
using System;
using UnityEngine;
using System.Xml;
using Ionic.Zlib;

namespace ALL
{
	public class ATLAS_OBJECT
	{public bool NULL = true;
        private MOVIES_lib.Ⴃ idData = new MOVIES_lib.Ⴃ()
        {Ⴈ = new byte[0]};
        public string VisualID;
		public string DataHash = GV_packs.STAGEs.Ⴃ(2129456485, 1);
		public System.Type type;
		public XmlDocument doc;
		public System.IO.StringReader SR;
		public string Str = GV_packs.STAGEs.Ⴃ(2129456481, 5);
		public byte[] BData;
		public bool deserialized = false;
		public string doc_string = GV_packs.STAGEs.Ⴃ(2129456487, 3);
		public string tags = GV_packs.STAGEs.Ⴃ(2129456480, 4);
		public float prepared_for_deletion_counter = 0;
		/// <summary>
		/// A null ID throws at Equals. An empty ID is replaced by a generated unique name, and that
		/// name goes into both VisualID and the stored ID.
		/// </summary>
		public void SetID(string ID)
		{	if (!ID.Equals(string.Empty))
			{	VisualID = ID;
			}
			else
			{	ID = ENC_lib.Generate_Unique_Name(Ionic.Zlib.SharedUtils.Ⴈ(220642828, 6));
				VisualID = ID;
			}
			idData.Ⴈ = ATLAS_Stage.Ⴓ(ENC_lib.textConverter, ID, 614, 635);
			NULL = false;
		}
		public string ID()
		{	return TRANS_lib.GUI_Translation.Ⴗ(ENC_lib.textConverter, idData.Ⴈ, 6, 93);
		}
		/// <summary>
		/// Only NULL, the stored ID, doc and the counter are reset; VisualID, Str, BData, SR and
		/// the other fields keep their values.
		/// </summary>
		public void  Reset()
		{	NULL = true;
			idData.Ⴈ = new byte[0];
			doc = null;
			prepared_for_deletion_counter = 0;
		}
		/// <summary>
		/// Empty while NULL is set, which is the case for a new object or after Reset; otherwise
		/// the converted stored ID.
		/// </summary>
		public string MicroID
		{	get { return NULL ? string.Empty : ID(); }
		}
		public static string NewID(string prefix)
		{	return ENC_lib.Generate_Unique_Name(prefix);
		}
	}
}
