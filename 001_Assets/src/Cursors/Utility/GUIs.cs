public static partial class GV_packs {
	public partial class GUIs {
		// Ancho (en caracteres) al que se parten los textos de los tooltips y etiquetas
		public int ToolTipWrap = 25;

		// Opciones del menú que da la configuración de bienvenida (LOADER_Script)
		public bool SERVERSTATE_BETA = false;
		public bool show_DemoFBExtension = false;
		public bool show_Cart = false;
		public bool show_RegisterForm = false;
		public bool show_RenovarAmpliar = false;
		public bool show_FavouritesPlus = false;
		public bool show_FavouritesList = false;
		public bool show_InAppRating = false;
		public bool show_personalbook = false;
		public bool hidingLOGIN = false;

		// Anuncios y donaciones: probabilidades y límites
		public bool DISABLE_ADDS = false;
		public float show_ADDS_MINCOMPS = 0f;
		public float show_ADDS_Register = 0f;
		public float show_ADDS_Donation = 0f;
		public float show_ADDS_Sharing = 0f;
		public float show_ADDS_BALANCE_FBorDonation = 0f;
		public float show_ADDS_Intersticial1 = 0f;
		public float show_ADDS_Intersticial2 = 0f;
		public float show_ADDS_Intersticial3 = 0f;
		public float show_ADDS_Exit = 0f;
		public float show_ADDS_NoADDSTime = 0f;
		public float show_ADDS_MaxAdds = 0f;
		public bool donmethod_Paypal = false;
		public bool donmethod_GoogleWallet = false;
	}
}
