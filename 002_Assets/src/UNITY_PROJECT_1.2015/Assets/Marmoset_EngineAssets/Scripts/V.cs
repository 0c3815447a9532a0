namespace ALL
{
    // Registra una tarea múltiple en la lista de tareas del juego (GV.TASKS) y la devuelve
    public static class V
    {
        public static TASK_lib.MultiTASK N(TASK_lib.MultiTASK MT)
        {
            return TASK_lib.Anadir_MultiTASK(MT);
        }
    }
}
