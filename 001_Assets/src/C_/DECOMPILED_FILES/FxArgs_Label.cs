/*
 * Event arguments that pass one ATLAS_Labels instance to handlers.
 */
using static ALL.LABELS_lib;
using System;
using UnityEngine;

namespace ALL
{
	public class FxArgs_Label:EventArgs
	{	public ATLAS_Labels AL;
		public FxArgs_Label(ATLAS_Labels AL)
		{this.AL = AL;
		}
	}
}
