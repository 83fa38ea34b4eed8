/// <summary>
/// PrerogativeGiftType. The code shows no numbers for its members: they follow in name order
/// from 0.
/// </summary>
public enum PrerogativeGiftType
{
	DayReward,
	FreeAd,
	LuckyRewardCount,
	TurnplateCount,
}
