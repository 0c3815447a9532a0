namespace ALL
{
    // un texto por idioma; empieza con el texto dado para todos los idiomas
    public class SerializableLanguageDictionary
    {
        public string DefaultText;

        public SerializableLanguageDictionary(string DefaultText)
        {
            this.DefaultText = DefaultText;
        }
    }
}
