using ALL;

public static partial class GV_packs {
	public partial class VE {
		// Datos de la cuenta con la que se ha entrado (GV.USER.CREDS)
		public ACCOUNT_DATA AD = new ACCOUNT_DATA();

		public class ACCOUNT_DATA {
			public string Username {
				get {
					return GV.USER.CREDS.GetUser();
				}
			}
		}
	}
}
