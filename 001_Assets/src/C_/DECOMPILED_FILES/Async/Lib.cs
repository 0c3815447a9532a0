/*
 * Event arguments that carry one ATLAS_PendienteDeProcesamiento, plus two static helpers: one
 * creates an element in the given XML document, the other joins three strings.
 */
using static ALL.ENLACER_lib;
using System;
using UnityEngine;
using Ionic.Zlib;
using Ionic.Crc;
using System.IO.Compression;

namespace ALL
{
	public class PP_arg:EventArgs
	{	public ATLAS_PendienteDeProcesamiento PP;
		public PP_arg(ATLAS_PendienteDeProcesamiento PP)
		{this.PP = PP;
		}

		internal static System.Xml.XmlElement Ⴅ(System.Xml.XmlDocument doc, string name, int key1, int key2)
		{
			return doc.CreateElement(name);
		}

		internal static string Ⴍ(string a, string b, string c, int key1, int key2)
		{
			return string.Concat(a, b, c);
		}
	}
}
