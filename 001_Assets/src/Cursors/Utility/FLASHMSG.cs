public static partial class GV_packs {
	public partial class FLASHMSG {
		// Segundos de aparición y desaparición de los mensajes flash
		public float FadeIN = 0.5f;
		public float FadeOUT = 0.5f;
	}
}
