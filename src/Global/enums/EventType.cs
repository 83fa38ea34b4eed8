/// <summary>
/// Event ids of EventType, sent through the player's dispatch and registPlayerEventListener. Where the
/// code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, language 78, red points 11, ...), the event takes that id;
/// the others show no number and are numbered in name order from 14001, a range that no other event
/// class uses.
/// An event heard under one name and sent under another's takes the sender's id.
/// </summary>
public class EventType
{
	public const int ACTIVITY_PACK_OPEN=631;
	
	public const int ActivityClose=41;
	
	public const int ActivityEncoreDataChanged=14003;
	
	public const int BadgeChange=14004;
	
	public const int BoxCollect_OpenBoxCollect=GameEventType.BoxCollectOpenBoxBullet;
	
	public const int BoxCollect_RefreshBoxPosition=GameEventType.BoxCollectRefresh;
	
	public const int BoxCollect_RefreshGlobalCollectNum=794;
	
	public const int BoxCollect_Rfresh_UI=GameEventType.BoxCollecDoRefresh;
	
	public const int BoxCollectBuyIncentive=GameEventType.BoxCollectRefreshBottom;
	
	public const int BuildingSkin2=473;
	
	public const int BuildItemPreSaleActivityUpdate=665;
	
	public const int BuildItemPreSaleBuyScore=GameEventType.BUILD_PRE_SALE_BUY_SCORE_SUC;
	
	public const int BuildItemPreSaleReceiveBuild=GameEventType.BUILD_PRE_SALE_UPDATE_BUILD_REWARDED_STATE;
	
	public const int BuildItemPreSaleReceiveReward=GameEventType.BUILD_PRE_SALE_UPDATE_REWARD_REWARDED_STATE;
	
	public const int ClickAwesomeItemClose=558;
	
	public const int CloseFullWindow=414;
	
	public const int Daily=438;
	
	public const int EatChicken_OnGainWarGameReward=14018;
	
	public const int EatChicken_OnStarWarGame=14019;
	
	public const int ESCAPE_GOT_REWARD=732;
	
	public const int LangeuageChange=78;
	
	public const int LimitTimePass_DAY_REF=14022;
	
	public const int MainBagItemChange=70;
	
	public const int OnApplicationPause=14024;
	
	public const int OnFingerTap=402;
	
	public const int OnUiHideClick=414;
	
	public const int OpenFullWindow=413;
	
	public const int PurchasedServer=404;
	
	public const int RefreshLanguageUI=78;
	
	public const int RefreshOpAct1Activity=450;
	
	public const int refreshOperationActivity=450;
	
	public const int RushOperationActivity=450;
	
	public const int SIGN_IN_SUCCESS=GameEventType.SignInSuccess;
	
	public const int UI_Hide=414;
}
