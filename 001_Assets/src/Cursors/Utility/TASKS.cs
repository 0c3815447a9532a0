using ALL;

public static partial class GV_packs {
	public partial class TASKS {
		public TASK_lib.MultiTASK[] MultiTASKS = new TASK_lib.MultiTASK[1000];
		public int MultiTASKS_index = 0;
		public int subTASKcount = 0;

		public TASK_lib.MultiTASK Add(TASK_lib.MultiTASK MT) {
			return TASK_lib.Anadir_MultiTASK(MT);
		}

		public TASK_lib.MultiTASK Create_and_Add_MultiTASK(string ID, int i) {
			return TASK_lib.Anadir_MultiTASK(new TASK_lib.MultiTASK(ID, i));
		}

		public TASK_lib.MultiTASK GetTASK(string ID) {
			return TASK_lib.Find_MultiTASK(ID);
		}
	}
}
