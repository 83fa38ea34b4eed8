/// <summary>
/// Function ids of the prop submit event. The code shows no numbers for them: they are numbered in
/// name order from 42201, a range that no function id of the code uses.
/// </summary>
public class FunctionConfigEnum
{
	/// <summary>
	/// Main function of the prop submit event group (its funEventGroupIDSet holds the event functions)
	/// </summary>
	public const int PVESubmitProp2=42201;

	/// <summary>
	/// Rank function of the prop submit event
	/// </summary>
	public const int PVESubmitPropRank=42202;
}
