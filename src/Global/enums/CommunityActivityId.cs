/// <summary>
/// CommunityActivityId constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class CommunityActivityId
{
	public const int TeamTreasure=1;
}
