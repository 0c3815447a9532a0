using UnityEngine;
using ALL;

public static partial class GV_packs {
	public partial class VIEW {
		public ViewMODE VIEWMODE = ViewMODE.NORMAL;
		public Color LABELSColor = new Color(1f, 1f, 1f, 1f);
		public bool Camera_ImageEffects = false;
		public float limite_sombra = 1f;

		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
		internal struct Ⴓ {
			internal string Ⴍ;
			internal string Ⴀ;
			internal string Ⴄ;
		}
	}
}
