using ALL;

// Envía una instrucción al servidor con la tarea que espera la respuesta (HOME_Script)
public static class smasher {
	public static void Instruct(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, params string[] ParamFieldsValues) {
		ENLACER_lib.ComunicateWithSever(TI, Instruction, ParamFieldsValues);
	}
}
