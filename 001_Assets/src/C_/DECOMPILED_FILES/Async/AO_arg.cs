/*
 * Event arguments that carry one ATLAS_OBJECT, plus a static helper that parses text with
 * float.Parse under the current culture.
 */
using System;
using UnityEngine;
using Ionic.Zlib;

namespace ALL
{
	public class AO_arg:EventArgs
	{	public ATLAS_OBJECT AO;
		public AO_arg(ATLAS_OBJECT AO)
		{this.AO = AO;
		}

		internal static float Ⴗ(string text, int key1, int key2)
		{
			return float.Parse(text);
		}
	}
}
