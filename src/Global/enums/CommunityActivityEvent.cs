/// <summary>
/// Event ids of CommunityActivityEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 29501, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class CommunityActivityEvent
{
	public const int UpdateTeamTreasureScore=29501;
}
