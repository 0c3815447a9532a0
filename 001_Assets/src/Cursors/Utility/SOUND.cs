using UnityEngine;

public static partial class GV_packs {
	public partial class SOUND {
		public AudioSource fuente = null;

		public void PlaySound(AudioClip clip) {
			if(fuente != null && clip != null){
				fuente.PlayOneShot(clip);
			}
		}

		internal static string Ⴄ(object arg0, object arg1, object arg2, int key1, int key2) {
			return string.Concat(arg0, arg1, arg2);
		}
	}
}
