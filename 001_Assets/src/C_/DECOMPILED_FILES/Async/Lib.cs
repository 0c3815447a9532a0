using ENLACER_lib;
using TRANS_lib;
using STAGE_lib;
using OPTIONS_lib;
using VOLUME_lib;
using MOVIES_lib;
using DESERIALIZER_lib;
using COLOR_lib;
using ERROR_lib;
using LABELS_lib;
using SERIALIZER_lib;
using IEFFECTS_lib;
using PAGES_lib;
using REMOVER_lib;
using ALL_lib;
using ASIGNADORES_lib;
using KRF_lib;
using TEST_lib;
using NETWORKING_lib;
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
