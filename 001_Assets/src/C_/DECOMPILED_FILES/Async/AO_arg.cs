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

namespace ALL
{
	public class AO_arg:EventArgs
	{	public ATLAS_OBJECT AO;
		public AO_arg(ATLAS_OBJECT AO)
		{this.AO = AO;
		}
	}
}
