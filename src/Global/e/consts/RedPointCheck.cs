/// <summary>
/// Red point ids of RedPointCheck, refreshed through the red point control and checked by the outer
/// interface's red point callback. The code shows no numbers for them: they are numbered in name order
/// from 31001, a range that no other red point class uses, so that no two share an id (the callback's
/// switch holds them beside literal red point ids).
/// </summary>
public class RedPointCheck
{
	public const int KEY_HELP_LUCKY_BEE=31001;
	
	public const int KEY_LUCKY_BEE=31002;
	
	public const int Key_Ath=31003;
	
	public const int Key_BP=31004;
	
	public const int Key_BUILDING_DLC=31005;
	
	public const int Key_COLLECT_CAROUSEL=31006;
	
	public const int Key_DECORATE_STAND=31007;
	
	public const int Key_FAVOR=31008;
	
	public const int Key_FAVOR_NEW=31009;
	
	public const int Key_FRIEND_FAVOR=31010;
	
	public const int Key_FRIEND_HELP=31011;
	
	public const int Key_FUNC_GROUP=31012;
	
	public const int Key_MEDAL_SHOP=31013;
	
	public const int Key_MermaidPass=31014;
	
	public const int Key_MINIGAME=31015;
	
	public const int Key_NewCity=31016;
	
	public const int Key_PIG_ACTIVITY_26=31017;
	
	public const int Key_PVE_PROP=31018;
	
	public const int Key_PVP_PROP=31019;
	
	public const int Key_TASK_HALL=31020;
	
	public const int Key_WARDROBE=31021;
	
	public const int NEW_SKIN=31022;
}
