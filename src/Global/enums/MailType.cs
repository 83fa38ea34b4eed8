/// <summary>
/// Mail resource types (a mail's resType). The code shows no numbers: they follow in order from 1.
/// </summary>
public enum MailType
{
	PvpRankReward=1,
}
