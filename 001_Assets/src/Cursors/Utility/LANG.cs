public static partial class GV_packs {
	public partial class LANG {
		// Año en curso: prefijo de los nombres de las tareas de la galería de imágenes
		public string YEAR {
			get {
				return System.DateTime.Now.Year.ToString();
			}
		}
	}
}
