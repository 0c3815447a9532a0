namespace ALL
{
	public static class ENLACER
	{
	}
}
