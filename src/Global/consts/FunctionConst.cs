/// <summary>
/// 功能id常量(活动事件组按主功能id分派)。The prop submit event is the main function whose event group
/// the prop submit part reads (FunctionConfigEnum.PVESubmitProp2). The others show no number: they are
/// numbered in name order from 2, so that each is distinct and none meets the literal function ids (55,
/// 106, 221, 223, 232) that share their switches. The adventure is its main function, 794 (the hall's entry and
/// AdventureMain name it so).
/// </summary>
public class FunctionConst
{
	public const int ACTIVITY_ADVENTURE=794;
	
	public const int ACTIVITY_BOARD_GAME=2;
	
	public const int ACTIVITY_DECK_RESET=3;
	
	public const int ACTIVITY_DOUBLE_RECHARGE=4;
	
	public const int ACTIVITY_FUN_ID_BUILDING_GROUP=5;
	
	public const int ACTIVITY_GOLF=6;
	
	public const int ACTIVITY_PVE_SUBMIT_PROP=FunctionConfigEnum.PVESubmitProp2;
	
	public const int FUN_ID_BUILD_IREM_PRE_SALE=8;
	
	public const int FUN_ID_CHRISTMAS=9;
	
	public const int FUN_ID_GIFT_PACK_NEW_TEMPLATE=10;
}
