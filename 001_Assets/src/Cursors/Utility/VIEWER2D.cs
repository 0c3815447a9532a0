using UnityEngine;

public static partial class GV_packs {
	public partial class VIEWER2D {
		// Las tres imágenes del visor 2D (anterior, central, siguiente) y su escala en x
		public Texture2D IMG_PRE = null;
		public Texture2D IMG_0 = null;
		public Texture2D IMG_POST = null;
		public float SCALE_PRE = 1f;
		public float SCALE_0 = 1f;
		public float SCALE_POST = 1f;
	}
}
