/// <summary>
/// CommunityActivityId constants. The team treasure is function 704 (FunctionType.CommunityTeamTreasureId, the
/// key of the player's community activity data).
/// </summary>
public class CommunityActivityId
{
	public const int TeamTreasure=704;
}
