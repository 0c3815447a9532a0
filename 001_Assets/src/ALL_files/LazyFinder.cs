namespace ALL
{
    // codigos de los mensajes de GV.LAZY.Translate
    public static class LazyFinder
    {
        public enum LAZY_RN
        {
            Field,
        }
    }
}
