/// <summary>
/// Log reasons (ways) of items and currency added by the game. The code shows no numbers for them:
/// they are numbered in name order from 41501, a range that no other way class uses.
/// </summary>
public class LogReasonGameConfig
{
	/// <summary>
	/// Reward of a watched advertisement
	/// </summary>
	public const int addAdvertiseReward=41501;

	/// <summary>
	/// Item of an advertisement task (the pig leaving)
	/// </summary>
	public const int pigLeaveBornAddItem=41502;
}
