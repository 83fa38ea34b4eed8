/// <summary>
/// 货币与道具的增减途径(addCurrency/costCurrency/addItem等的way参数)。 The add-five log actions of the level's bottom
/// bar are the separate nested HGameInnerBottomUILogic.AddFiveActionType. Ways (the way argument of
/// addCurrency, costCurrency, addItems and addReward) of many classes meet in the same calls; these
/// show no number, so this class takes its own range from 80001, clear of every other way class and of
/// the code's literal ways (101..387).
/// </summary>
public class AddFiveActionType
{
	public const int BoardGame=80001;
	
	public const int FBLikeGetReward=80002;
	
	public const int FreeLevelGetGold=80003;
	
	public const int LevelGame=80004;
	
	public const int LevelGetCurrency=80005;
	
	public const int LevelGetItem=80006;
	
	public const int LevelLevelUpGetItem=80007;
	
	public const int Nightmare=80008;
	
	public const int OfflineAddGold=80009;
	
	public const int ProductGetBox=80010;
	
	public const int ProductGetSlot=80011;
	
	public const int RoleSkinSelectBuy=80012;
	
	public const int RoleSkinSell=80013;
	
	public const int SpecialLevelAddToGold=80014;
	
	public const int ZoneGetReward=80015;
}
