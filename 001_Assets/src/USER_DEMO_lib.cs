namespace ALL
{
    public static class USER_DEMO_lib
    {
        // true si el creador no es ningun usuario registrado o es el propio usuario: el usuario puede disponer de lo creado
        public static bool Is_User_Anonymous(string IDRegistrado, string Creator)
        {
            return string.IsNullOrEmpty(Creator) || Creator == IDRegistrado;
        }
    }
}
