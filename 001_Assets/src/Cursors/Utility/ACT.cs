using UnityEngine;
using ALL;

public static partial class GV_packs {
	public partial class ACT {
		// AA: las acciones de este frame; LAST: las del frame anterior (AA_lib.actualizar_LAST)
		public AA_lib.Actions AA = new AA_lib.Actions();
		public AA_lib.Actions LAST = new AA_lib.Actions();
		// Color del pincel (el mismo gris con el que empieza GUI_PICKERCOLOR)
		public Color CurrentColor = Color.grey;
	}
}
