using ALL;

public static partial class GV_packs {
	public partial class VIEWMSG {
		// Traduce un mensaje informativo (flash) con la tarea TI
		public string Get_InfoMSG_Transl(TASK_lib.TASK_ITEM TI, ref string text, string[] recipiente) {
			return TRANS_lib.parseTRANSLATION(TI, ref text, recipiente);
		}
	}
}
