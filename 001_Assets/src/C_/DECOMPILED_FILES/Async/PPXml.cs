/*
 * Event arguments that describe an error: a title, a message, a texture or its ID, a back-button
 * flag and two text/URL link pairs.
 */
using System;
using UnityEngine;
using Ionic.Zlib;

namespace ALL
{
	public class ERROR_arg:EventArgs
	{	public bool ShowBackButton = true;
		public string ErrorTITLE = GV_packs.STAGEs.Ⴃ(2129456480, 4);
		public string ErrorMSG = GV_packs.STAGEs.Ⴃ(2129456480, 4);
		public string ErrorTXT_ID;
		public Texture2D ErrorTXT;
		public string link1_msg = GV_packs.STAGEs.Ⴃ(2129456482, 6);
		public string link1_url = GV_packs.STAGEs.Ⴃ(2129456483, 7);
		public string link2_msg = GV_packs.STAGEs.Ⴃ(2129456486, 2);
		public string link2_url = GV_packs.STAGEs.Ⴃ(2129456485, 1);
		/// <summary>
		/// Field initializers run first, so the default lookups are evaluated and then replaced by
		/// the arguments. ErrorTXT is the only field the constructor leaves unset, so it stays
		/// null.
		/// </summary>
		public ERROR_arg(bool ShowBackButton, string ErrorTITLE, string ErrorMSG, string ErrorTXT_ID, string link1_msg, string link1_url, string link2_msg, string link2_url)
		{	this.ShowBackButton = ShowBackButton;
			this.ErrorTITLE = ErrorTITLE;
			this.ErrorMSG = ErrorMSG;
			this.ErrorTXT_ID = ErrorTXT_ID;
			this.link1_msg = link1_msg;
			this.link1_url = link1_url;
			this.link2_msg = link2_msg;
			this.link2_url = link2_url;
		}

		/// <summary>
		/// Returns the node's live child list, which reflects later additions to or removals from
		/// the node.
		/// </summary>
		internal static System.Xml.XmlNodeList Ⴄ(System.Xml.XmlNode node, int key1, int key2)
		{
			return node.ChildNodes;
		}
	}
}
