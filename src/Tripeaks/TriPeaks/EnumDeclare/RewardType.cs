namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Kinds of reward the reward window shows.
	/// </summary>
	public enum RewardType
	{
		BoomKill,
		CHANGE_BUILDING,
		Coins,
		Currency,
		HorizontalKill,
		PER_LEVEL_COMPLETE_REWARD,
		VerticalKill
	}
}
