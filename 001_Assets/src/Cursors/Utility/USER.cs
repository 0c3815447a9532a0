using UnityEngine;
using ALL;

public static partial class GV_packs {
	public partial class USER {
		public Credentials CREDS = new Credentials();
		public SystemLanguage Language = SystemLanguage.English;
		public int LoginCount = 0;
		public int CompCount = 0;
		public int CompCount_thissession = 0;

		// Tras la respuesta del servidor a USER_LOGIN: las credenciales de la sesion
		public void Login(string resource_id, string user, string pass) {
			CREDS = new Credentials(resource_id, user, pass);
		}
	}
}
