/// <summary>
/// Red point counts that a red point check returns: none is 0, can (one to show) is 1.
/// </summary>
public class RedPointState
{
	public const int None=0;
	
	public const int Can=1;
}
