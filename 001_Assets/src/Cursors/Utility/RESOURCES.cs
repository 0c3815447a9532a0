using ALL;

public static partial class GV_packs {
	public partial class RESOURCES {
		// Todos los recursos descargados o creados (paginas, carpetas, texturas, mallas, ...)
		public ATLAS_ObjArray Resources_ARRAY = new ATLAS_ObjArray(1000);
		// Recursos listos que algun recipiente espera: TRANSFORMER_Script los entrega
		public ATLAS_OBJECT[] Resources_ReadyToLoad = new ATLAS_OBJECT[100];
		public int New_Resource_Counter = 0;
		public RECIPIENTES_PENDIENTES_mainclass RECIPIENTES_PENDIENTES = new RECIPIENTES_PENDIENTES_mainclass();
		public HASHDATE_INFO HASHDATE = new HASHDATE_INFO();

		public class HASHDATE_INFO {
			public ASSETBUNDLE_FILE ASSETBUNDLEFILE = new ASSETBUNDLE_FILE();
		}

		public class ASSETBUNDLE_FILE {
			public string BundleName = string.Empty;
			public string BundleKEY = string.Empty;
		}

		public void Buscar_RECURSO_O_DESCARGAR(TASK_lib.TASK_ITEM TI, string ITEM_ID, string[] recipiente, ENLACER_lib.ATLAS_Instruction Instruction) {
			Buscar_RECURSO_O_DESCARGAR(TI, new ENLACER_lib.ResourceInf(ITEM_ID, string.Empty, false, ENLACER_lib.SourceServer.undefiend), recipiente, Instruction);
		}

		// Si el recurso ya esta en Resources_ARRAY se entrega al recipiente; si no, se pone en la cola de descargas
		public void Buscar_RECURSO_O_DESCARGAR(TASK_lib.TASK_ITEM TI, ENLACER_lib.ResourceInf RI, string[] recipiente, ENLACER_lib.ATLAS_Instruction Instruction) {
			if (recipiente == null) {
				recipiente = new string[0];
			}
			RECIPIENTES_PENDIENTES.anadir_RECIPIENTE_PENDIENTE(TI, RI.ITEM_ID, recipiente);

			if (!RI.ForceDownload) {
				ATLAS_OBJECT encontrado = Resources_ARRAY.Find(RI.ITEM_ID);
				if (encontrado != null && encontrado.type != typeof(ATLAS_NOTFOUND)) {
					Anadir_ReadyToLoad(encontrado);
					return;
				}
			}

			// Si ya se esta descargando, TI espera a esa descarga
			if (ENLACER_lib.Comprobar_Si_se_esta_descargando_actualmente(RI, TI)) {
				return;
			}
			ENLACER_lib.ComunicateWithSever(TI, Instruction, new string[0], RI, recipiente, false, null, RI.FreezeAfterDownload);
		}

		public void Anadir_O_Actualizar_ITEM(ATLAS_OBJECT OBJ, System.Type T) {
			Resources_ARRAY.Anadir_O_Actualizar_ObjArray(OBJ, T);

			string ID = OBJ.ID();
			RECIPIENTES_PENDIENTES_mainclass.RECIPIENTE_PENDIENTE[] recipientes = RECIPIENTES_PENDIENTES.recipientes;
			for (int i = 0; i < recipientes.Length; i++) {
				if (recipientes[i] == null || recipientes[i].NULL) {
					continue;
				}
				if (recipientes[i].pendiente_de_revision && !recipientes[i].revisado && recipientes[i].ID() == ID) {
					Anadir_ReadyToLoad(OBJ);
				}
			}
		}

		public void Anadir_UNFOUND_ITEM(string ITEM_ID, ENLACER_lib.ATLAS_Instruction Instruction, string error_msg) {
			ATLAS_NOTFOUND ANF = new ATLAS_NOTFOUND();
			ANF.SetID(ITEM_ID);
			ANF.Searched_Instruction = Instruction;
			ANF.error_msg = error_msg;
			Anadir_O_Actualizar_ITEM(ANF, typeof(ATLAS_NOTFOUND));
		}

		void Anadir_ReadyToLoad(ATLAS_OBJECT OBJ) {
			if (New_Resource_Counter >= Resources_ReadyToLoad.Length - 1) {
				MEM_lib.Grow_Builtin(ref Resources_ReadyToLoad);
			}
			Resources_ReadyToLoad[New_Resource_Counter] = OBJ;
			New_Resource_Counter++;
		}
	}
}
