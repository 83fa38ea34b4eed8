/// <summary>
/// GGameState constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class GGameState
{
	public const int AdventrueAction=1;
	
	public const int AdventruePre=2;
	
	public const int Normal=3;
}
