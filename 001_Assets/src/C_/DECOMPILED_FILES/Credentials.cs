/*
 * Keeps a login's ID and user name encrypted and its password as an MD5 sum, along with demo,
 * academy and logged-in flags. It also keeps an integrity code built from these values and
 * GV.ENLACER.SID. The accessors for logged state, ID, user and password hash recompute the code
 * first and log an error on a mismatch, but they still return their value.
 */
using System;
using UnityEngine;

namespace ALL
{
	public class Credentials
	{	private DESERIALIZER_lib.Ⴈ data;
		public Credentials()
		{	data.Ⴃ = new byte[0];
			data.Ⴅ = new byte[0];
			data.Ⴀ = GV_packs.STAGEs.Ⴃ(2129456483, 7);
			data.bu = false;
			data.Ⴗ = false;
			data.Ⴓ = false;
			data.Ⴍ = GV_packs.STAGEs.Ⴃ(2129456485, 1);
		}
		/// <summary>
		/// A null user throws at the first Equals. Either of two user names marks the object as
		/// demo and swaps in a fixed user and password, so the academy check and the stored values
		/// use the replacements.
		/// </summary>
		public Credentials(string id, string user, string pass)
		{	data.Ⴃ = new byte[0];
			data.Ⴅ = new byte[0];
			data.Ⴀ = GV_packs.STAGEs.Ⴃ(2129456480, 4);
			data.bu = false;
			data.Ⴗ = false;
			data.Ⴓ = false;
			data.Ⴍ = GV_packs.STAGEs.Ⴃ(2129456487, 3);
			if (user.Equals(COLOR_lib.HSLColor.Ⴗ(1665845696, 6)) || user.Equals(Ionic.Zlib.SharedUtils.Ⴈ(220642887, 4)))
			{	data.Ⴗ = true;
				user = COLOR_lib.HSLColor.Ⴗ(1665845699, 5);
				pass = GV_packs.STAGEs.Ⴃ(2129456487, 3);
			}
			if (user.Equals(COLOR_lib.HSLColor.Ⴗ(1665845698, 4)) && pass.Equals(GV_packs.STAGEs.Ⴃ(2129456487, 3)))
			{	data.Ⴓ = true;
			}
			else
			{	data.Ⴓ = false;
			}
			data.Ⴃ = ENC_lib.encriptar(id);
			data.Ⴅ = ENC_lib.encriptar(user);
			data.Ⴀ = ENC_lib.Md5Sum(pass);
			data.bu = true;
			// Runs last because it reads the encrypted ID, the encrypted user and the hash set
			// just above.
			data.Ⴍ = GenerateIC();
		}
		/// <summary>
		/// Hashes the demo flag, the encrypted ID and user, the password hash and GV.ENLACER.SID,
		/// joined by separators. The academy and logged flags are not included, and a later change
		/// to SID changes the recomputed code.
		/// </summary>
		private string GenerateIC()
		{	string ic = ENC_lib.Md5Sum(data.Ⴗ.ToString() +
				ATLAS_XmlDocument.Ⴍ(403475767, 0) + PAGES_lib.ATLAS_CompositionXML.Ⴓ(data.Ⴃ, 169, 204) +
				ATLAS_XmlDocument.Ⴍ(403475761, 6) + PAGES_lib.ATLAS_CompositionXML.Ⴓ(data.Ⴅ, 128, 229) +
				ATLAS_XmlDocument.Ⴍ(403475765, 2) + data.Ⴀ +
				ATLAS_XmlDocument.Ⴍ(403475763, 4) + GV.ENLACER.SID);

			return ic;
		}
		/// <summary>
		/// Checks only when the logged flag is set, so objects from the parameterless constructor
		/// are never checked. A mismatch is only logged.
		/// </summary>
		private void CheckIC()
		{	if (data.bu)
			{	if (IEFFECTS_lib.Ⴀ(data.Ⴍ, GenerateIC(), 268, 290))
				{}
				else
				{	UnityEngine.Debug.LogError(COLOR_lib.RGB_HSL_parser.Ⴃ(1429668043, 7));
				}
			}
		}
		public bool IsDemo()
		{	return data.Ⴗ;
		}
		public bool IsAcademy()
		{	return data.Ⴓ;
		}
		public bool IsLogged()
		{	CheckIC();
			return data.bu;
		}
		public string GetId()
		{	CheckIC();
			return ENC_lib.desencriptar_autokey(data.Ⴃ);
		}
		public string GetUser()
		{	CheckIC();
			return ENC_lib.desencriptar_autokey(data.Ⴅ);
		}
		public string GetPasshash()
		{	CheckIC();
			return data.Ⴀ;
		}
		public string USER
		{	get { return GetUser(); }
		}
		public string userID
		{	get { return GetId(); }
		}
		public string IDRegistrado
		{	get { return GetId(); }
		}
		public bool IsGuest()
		{	return IsDemo();
		}
		/// <summary>
		/// True only for objects from the parameterless constructor, because the other constructor
		/// always sets the logged flag.
		/// </summary>
		public bool IsReadOnly()
		{	return !IsLogged();
		}
		// estado de la cuenta: DEV_u_ = cuenta de desarrollo (menus de edicion reducidos)
		public class SUS
		{	public bool DEV_u_ = false;
		}
		public SUS sus = new SUS();
	}
}
