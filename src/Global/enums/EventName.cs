/// <summary>
/// Event ids of EventName, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 17001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class EventName
{
	public const int awesomeItemClose=17001;
	
	public const int buildingGotItem=17002;
	
	public const int CommunityGetSimpleList=17003;
	
	public const int CommunityListRefresh=17004;
	
	public const int CommunityOtherData=17005;
	
	public const int CommunityQueryDetail=17006;
	
	public const int CommunityReqOtherSimpleInfo=17007;
	
	public const int dailyFree=17008;
	
	public const int HandRefresh=17009;
	
	public const int hx_chargeResult=17010;
	
	public const int NoobAdventureChanged=17011;
	
	public const int PvpBigRewardEnd=17012;
	
	public const int refreshOperationActivity=17013;
	
	public const int TargetSearchGainOver=17014;
}
