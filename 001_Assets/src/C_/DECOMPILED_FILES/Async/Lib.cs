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
	}
}
