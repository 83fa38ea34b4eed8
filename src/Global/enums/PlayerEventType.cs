/// <summary>
/// Event ids of PlayerEventType, sent through the player's dispatch and registPlayerEventListener. Where the code listens to or
/// dispatches the same event under a literal id (the listener's handler names it), the event takes that
/// id; the others show no number and are numbered in name order from 16001, a range that no other event
/// class uses.
/// An event heard under one name and sent under another's takes the sender's id.
/// </summary>
public class PlayerEventType
{
	public const int ActivityBattlePassBuyVip=16001;
	
	public const int ActivityBattlePassReward=16002;
	
	public const int AppPause=16003;
	
	public const int ChangeCardSkin=400;
	
	public const int CommunityInfoCJRTV_COM=EventName.CommunityListRefresh;
	
	public const int CommunityRequestCode=698;
	
	public const int GEN_TASK_FLY=435;
	
	public const int JoinCommunityInfoVCTV_COM=EventName.CommunityQueryDetail;
	
	public const int RedPointChanged=11;
	
	public const int REFRESH_COMMUNITYEXP=GameEvent.CommunityLevelChange;
	
	public const int REFRESH_CommunityToEditorInfoTV_COM=EventType.BadgeChange;
	
	public const int REFRESH_REDPOINT=11;
	
	public const int RefreshCurrency=7;
	
	public const int RefreshLanguage=78;
	
	public const int RefreshSelectExperienceCardSkin=16015;
	
	public const int SELECT_CARD_SKIN=400;
	
	public const int SELECT_ROLE_SKIN=400;
	
	public const int TOP_RED_POINT_STATE_CHANGE=11;
	
	public const int UnLockCardSkin=16019;
}
