/// <summary>
/// Activity ids checked through hactivity.checkCanJoinActivityForG. The code shows no numbers for
/// them: they are numbered in name order from 41801, a range that no other activity class uses.
/// </summary>
public class ActivityTypeConfig
{
	/// <summary>
	/// Prop submit event (rank function)
	/// </summary>
	public const int PVESubmitProp=41801;
}
