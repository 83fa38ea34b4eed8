namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Kinds of reward the reward window shows.
	/// </summary>
	public enum RewardType
	{
		Coins,
		Currency
	}
}
