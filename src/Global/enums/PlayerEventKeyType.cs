/// <summary>
/// Event ids of PlayerEventKeyType, sent through the player's dispatch and registPlayerEventListener. Where the
/// code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, language 78, red points 11, ...), the event takes that id;
/// the others show no number and are numbered in name order from 19001, a range that no other event
/// class uses. An event heard under one name and sent under another's takes the sender's id.
/// </summary>
public class PlayerEventKeyType
{
	public const int COMMUNITY_BADGE=EventType.BadgeChange;
	
	public const int COMMUNITY_RANKING=60;
	
	public const int DelayHotfixEnd=17;
	
	public const int memoryreward=HGameE.HAchievement_MemoryReward;
	
	public const int memoryTouched=402;
	
	public const int ON_ACTIVITY_RETURN_ENCORE=588;
	
	public const int RECEIVE_COMMUNITY_TEAMTREASURE_REWARD=GameEventType.CommunityTeamTreasureSingleReward;
	
	public const int RECEIVE_TEAM_TREASURE_SCORE_REWARD=GameEventType.CommunityTeamTreasureStateCheck;
	
	public const int RECEIVE_TREASURE_SCORE_REWARD=CommunityActivityEvent.UpdateTeamTreasureScore;
	
	public const int REFRESH_OPERATION_ACTIVITY_1=450;
	
	public const int SUBSECTION_RANK_REWARD_SCORE=632;
	
	public const int SUBSECTION_RANKING=61;
	
	/// <summary>
	/// 功能: 刷新页面显示
	/// </summary>
	public const int 功能_刷新页面显示=19013;
	
	/// <summary>
	/// 功能: 分页刷新排行榜
	/// </summary>
	public const int 功能_分页刷新排行榜=19014;
}
