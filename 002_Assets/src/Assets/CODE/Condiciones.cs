using ALL;

public static class Condiciones
{
	//cuentas de academia: nivel superior al de un usuario normal
	public static bool SuperUserLevel(Credentials CREDS)
	{
		return CREDS.IsAcademy();
	}
}
