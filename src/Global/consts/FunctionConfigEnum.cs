/// <summary>
/// Function ids of the prop submit event. The second prop submit event is main function 230 (the left
/// activity list and the part's red point map key it so); the rank function shows no number and is
/// numbered from 42202, a range that no function id of the code uses.
/// </summary>
public class FunctionConfigEnum
{
	/// <summary>
	/// Main function of the prop submit event group (its funEventGroupIDSet holds the event functions)
	/// </summary>
	public const int PVESubmitProp2=230;

	/// <summary>
	/// Rank function of the prop submit event
	/// </summary>
	public const int PVESubmitPropRank=42202;
}
