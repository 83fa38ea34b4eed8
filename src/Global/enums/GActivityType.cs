/// <summary>
/// GActivityType constants. Activity ids of several classes meet in the same calls
/// (checkCanJoinActivity, GActivityConfig.getG, joinFunc), so the ones the code shows no number for are
/// numbered in this class's own range from 70101, clear of every literal activity id of the code.
/// </summary>
public class GActivityType
{
	public const int Gashapon=70101;
	
	public const int GoldenFlower=70102;
	
	public const int Golf=70103;
}
