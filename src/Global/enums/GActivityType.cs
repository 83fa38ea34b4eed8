/// <summary>
/// GActivityType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class GActivityType
{
	public const int Gashapon=1;
	
	public const int GoldenFlower=2;
	
	public const int Golf=3;
}
