namespace ALL
{
    public static class STAGES_DATA_lib
    {
        public static class VIEWMODE
        {
            // modo libre del visor: ninguno de los modos de render de ViewMODE lo es
            public const ViewMODE FREE = (ViewMODE)(-1);
        }
    }
}
