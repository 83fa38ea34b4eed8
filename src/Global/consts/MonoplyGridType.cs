/// <summary>
/// Monopoly grid types. The code shows no numbers for them: they are numbered in order from 1, so that
/// each is distinct and none is 0.
/// </summary>
public class MonoplyGridType
{
	public const int BLANK1=1;
	
	public const int BLANK2=2;
	
	public const int COST_COIN=3;
	
	public const int CLEAN_ALLPOINTS=4;
	
	public const int CLEAN_ALLWALLET=5;
}
