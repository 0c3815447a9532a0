public static partial class GV_packs {
	public partial class LAUNCH {
		// Cada objeto se revisa uno de cada ScoperControler frames (ObjDat.RandomScope)
		public int ScoperControler = 10;
		public int LastFrameScopable = 0;
	}
}
