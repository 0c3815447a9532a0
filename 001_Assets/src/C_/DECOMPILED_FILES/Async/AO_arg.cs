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
	}
}
