using System.Text;

// copia lo escrito en un campo del acceso web al dato del formulario (WELCOME_Script.LoginInfo)
public static class INPUT_Script
{
	public static void Control_Atlas(string text, StringBuilder field)
	{
		field.Length = 0;
		if (text != null)
			field.Append(text.Trim());
	}
}
