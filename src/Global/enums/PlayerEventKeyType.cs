/// <summary>
/// Event ids of PlayerEventKeyType, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 19001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class PlayerEventKeyType
{
	public const int COMMUNITY_BADGE=19001;
	
	public const int COMMUNITY_RANKING=19002;
	
	public const int DelayHotfixEnd=19003;
	
	public const int memoryreward=19004;
	
	public const int memoryTouched=19005;
	
	public const int ON_ACTIVITY_RETURN_ENCORE=19006;
	
	public const int RECEIVE_COMMUNITY_TEAMTREASURE_REWARD=19007;
	
	public const int RECEIVE_TEAM_TREASURE_SCORE_REWARD=19008;
	
	public const int RECEIVE_TREASURE_SCORE_REWARD=19009;
	
	public const int REFRESH_OPERATION_ACTIVITY_1=19010;
	
	public const int SUBSECTION_RANK_REWARD_SCORE=19011;
	
	public const int SUBSECTION_RANKING=19012;
	
	/// <summary>
	/// 功能: 刷新页面显示
	/// </summary>
	public const int 功能_刷新页面显示=19013;
	
	/// <summary>
	/// 功能: 分页刷新排行榜
	/// </summary>
	public const int 功能_分页刷新排行榜=19014;
}
