/// <summary>
/// GRoleSkinType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class GRoleSkinType
{
	public const int Avatar=1;
	
	public const int Back=2;
	
	public const int Frame=3;
	
	public const int Front=4;
	
	public const int headFrame=5;
}
