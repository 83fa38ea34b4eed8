/// <summary>
/// Event ids of EventName, sent through the player's dispatch and registPlayerEventListener. Where the code
/// listens to or dispatches the same event under a literal id (the listener's handler names it), the
/// event takes that id; the others show no number and are numbered in name order from 17001, a range
/// that no other event class uses.
/// </summary>
public class EventName
{
	public const int awesomeItemClose=558;
	
	public const int buildingGotItem=17002;
	
	public const int CommunityGetSimpleList=687;
	
	public const int CommunityListRefresh=17004;
	
	public const int CommunityOtherData=17005;
	
	public const int CommunityQueryDetail=17006;
	
	public const int CommunityReqOtherSimpleInfo=17007;
	
	public const int dailyFree=479;
	
	public const int HandRefresh=17009;
	
	public const int hx_chargeResult=17010;
	
	public const int NoobAdventureChanged=17011;
	
	public const int PvpBigRewardEnd=17012;
	
	public const int refreshOperationActivity=450;
	
	public const int TargetSearchGainOver=17014;
}
