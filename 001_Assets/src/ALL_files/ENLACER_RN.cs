namespace ALL
{
    // mensajes de GV.ENLACER.Translate
    public enum ENLACER_RN
    {
        rn_proces,
    }
}
