namespace ALL
{
    // mensajes de COLOR_lib.ATLAS_Color.Translate
    public enum ATLAS_RN
    {
        content,
    }
}
