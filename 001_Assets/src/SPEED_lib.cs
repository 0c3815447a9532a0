namespace ALL
{
    public static class SPEED_lib
    {
        // lanza la peticion de una tarea al servidor
        public static void Launch_TASK(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction Instruction, string[] ParamFieldsValues)
        {
            ENLACER_lib.ComunicateWithSever(TI, Instruction, ParamFieldsValues);
        }
    }
}
