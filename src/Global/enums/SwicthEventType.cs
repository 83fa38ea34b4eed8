/// <summary>
/// Events of switched activities, sent as int through the player's dispatch. The code shows no numbers
/// for them: each group has its own range that no other event class uses.
/// </summary>
public class SwicthEventType
{
	/// <summary>
	/// Kite activity events
	/// </summary>
	public enum kite
	{
		/// <summary>
		/// The kite level changed
		/// </summary>
		RefreshKite=29601,
	}
	
	/// <summary>
	/// Limited time pass level events
	/// </summary>
	public enum LimitPassLvActive
	{
		/// <summary>
		/// A level reward was received again
		/// </summary>
		ReReceiveLimitTimePassLevelReward=29701,
	}
}
