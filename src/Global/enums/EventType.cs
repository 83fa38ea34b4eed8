/// <summary>
/// Event ids of EventType, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 14001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class EventType
{
	public const int ACTIVITY_PACK_OPEN=14001;
	
	public const int ActivityClose=14002;
	
	public const int ActivityEncoreDataChanged=14003;
	
	public const int BadgeChange=14004;
	
	public const int BoxCollect_OpenBoxCollect=14005;
	
	public const int BoxCollect_RefreshBoxPosition=14006;
	
	public const int BoxCollect_RefreshGlobalCollectNum=14007;
	
	public const int BoxCollect_Rfresh_UI=14008;
	
	public const int BoxCollectBuyIncentive=14009;
	
	public const int BuildingSkin2=14010;
	
	public const int BuildItemPreSaleActivityUpdate=14011;
	
	public const int BuildItemPreSaleBuyScore=14012;
	
	public const int BuildItemPreSaleReceiveBuild=14013;
	
	public const int BuildItemPreSaleReceiveReward=14014;
	
	public const int ClickAwesomeItemClose=14015;
	
	public const int CloseFullWindow=14016;
	
	public const int Daily=14017;
	
	public const int EatChicken_OnGainWarGameReward=14018;
	
	public const int EatChicken_OnStarWarGame=14019;
	
	public const int ESCAPE_GOT_REWARD=14020;
	
	public const int LangeuageChange=14021;
	
	public const int LimitTimePass_DAY_REF=14022;
	
	public const int MainBagItemChange=14023;
	
	public const int OnApplicationPause=14024;
	
	public const int OnFingerTap=14025;
	
	public const int OnUiHideClick=14026;
	
	public const int OpenFullWindow=14027;
	
	public const int PurchasedServer=14028;
	
	public const int RefreshLanguageUI=14029;
	
	public const int RefreshOpAct1Activity=14030;
	
	public const int refreshOperationActivity=14031;
	
	public const int RushOperationActivity=14032;
	
	public const int SIGN_IN_SUCCESS=14033;
	
	public const int UI_Hide=14034;
}
