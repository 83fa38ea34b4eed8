/// <summary>
/// 货币与道具的增减途径(addCurrency/costCurrency/addItem等的way参数)。The code shows no numbers
/// for them: they are numbered in name order from 1, so that each is distinct and none is 0. The
/// add-five log actions of the level's bottom bar are the separate nested
/// HGameInnerBottomUILogic.AddFiveActionType.
/// </summary>
public class AddFiveActionType
{
	public const int BoardGame=1;
	
	public const int FBLikeGetReward=2;
	
	public const int FreeLevelGetGold=3;
	
	public const int LevelGame=4;
	
	public const int LevelGetCurrency=5;
	
	public const int LevelGetItem=6;
	
	public const int LevelLevelUpGetItem=7;
	
	public const int Nightmare=8;
	
	public const int OfflineAddGold=9;
	
	public const int ProductGetBox=10;
	
	public const int ProductGetSlot=11;
	
	public const int RoleSkinSelectBuy=12;
	
	public const int RoleSkinSell=13;
	
	public const int SpecialLevelAddToGold=14;
	
	public const int ZoneGetReward=15;
}
