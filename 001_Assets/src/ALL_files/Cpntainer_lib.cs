namespace ALL
{
    public static class Cpntainer_lib
    {
        // la consola de depuración de los contenedores es la de GV
        public static LOG_lib.DebugConsole dbg { get { return GV.LOG; } }
    }
}
