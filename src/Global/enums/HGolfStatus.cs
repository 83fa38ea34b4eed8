/// <summary>
/// HGolfStatus constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class HGolfStatus
{
	public const int GameOver=1;
	
	public const int Over=2;
}
