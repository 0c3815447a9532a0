namespace ALL
{
	public class ENLACER
	{
	}
}
