/// <summary>
/// Ways of items added by the server (the "way" of the add item notice). The code shows no numbers
/// for them: they are numbered in name order from 41601, a range that no other way class uses.
/// </summary>
public class WayTypeConfig
{
	/// <summary>
	/// Stage reward 1 of the prop submit event received
	/// </summary>
	public const int PVESubmitStageReward1=41601;

	/// <summary>
	/// Stage reward 2 of the prop submit event received
	/// </summary>
	public const int PVESubmitStageReward2=41602;
}
