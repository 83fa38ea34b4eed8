/// <summary>
/// Red point ids of RedPointCheck, refreshed through the red point control and checked by the outer
/// interface's red point callback. A key whose dot HRedPointControl counts under a RedPointType is that
/// type (favor, favor new, wardrobe, sub game, decorate, battle pass entries, new town, building tasks,
/// camp items); the others show no number and are numbered in name order from 31001, a range that no
/// other red point class uses (the callback's switch holds them beside literal red point ids).
/// </summary>
public class RedPointCheck
{
	public const int KEY_HELP_LUCKY_BEE=31001;
	
	public const int KEY_LUCKY_BEE=31002;
	
	public const int Key_Ath=RedPointType.CampaignBattlePass;
	
	public const int Key_BP=RedPointType.Hq;
	
	public const int Key_BUILDING_DLC=31005;
	
	public const int Key_COLLECT_CAROUSEL=31006;
	
	public const int Key_DECORATE_STAND=RedPointType.Decorate;
	
	public const int Key_FAVOR=RedPointType.FavorPoint;
	
	public const int Key_FAVOR_NEW=RedPointType.FriendFavor;
	
	public const int Key_FRIEND_FAVOR=31010;
	
	public const int Key_FRIEND_HELP=31011;
	
	public const int Key_FUNC_GROUP=31012;
	
	public const int Key_MEDAL_SHOP=31013;
	
	public const int Key_MermaidPass=31014;
	
	public const int Key_MINIGAME=RedPointType.SubGame;
	
	public const int Key_NewCity=RedPointType.NewTown;
	
	public const int Key_PIG_ACTIVITY_26=31017;
	
	public const int Key_PVE_PROP=31018;
	
	public const int Key_PVP_PROP=RedPointType.PVPCampCommitItem;
	
	public const int Key_TASK_HALL=RedPointType.Task;
	
	public const int Key_WARDROBE=RedPointType.Wardrobe;
	
	public const int NEW_SKIN=31022;
}
