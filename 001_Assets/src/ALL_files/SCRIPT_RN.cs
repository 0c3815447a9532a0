namespace ALL
{
    // mensajes de GV.SCR.Translate
    public enum SCRIPT_RN
    {
        obsolete,
    }
}
