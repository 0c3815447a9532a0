using ALL;

public static partial class GV_packs {
	public partial class GOs {
		public ObjDatArray InPlay = new ObjDatArray();
		public ObjDatArray InLoading = new ObjDatArray();
		public ObjDatArray InFrustrum = new ObjDatArray();
		public ObjDatArray OutFrustrum = new ObjDatArray();
		public ObjDatArray Inactive = new ObjDatArray();

		// Quita el objeto de todas las listas de la escena
		public void RemoveFromGOs(ObjDat OD) {
			InPlay.Remove(OD);
			InLoading.Remove(OD);
			InFrustrum.Remove(OD);
			OutFrustrum.Remove(OD);
			Inactive.Remove(OD);
		}
	}
}
