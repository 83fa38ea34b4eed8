/// <summary>
/// How a challenge was started, written to the logs. The code shows no numbers for them: they are
/// numbered in order from 1, so that each is distinct and none is 0.
/// </summary>
public class StartType
{
	public const int Normal=1;
	
	public const int Free=2;
}
