/// <summary>
/// Item action types (ItemConfig.isActionType) of the bag and the building pre-sale screens. Type125 and
/// Type127 are the action types their names give; the building skin changes have no number in the code
/// and are numbered from a range that no item action type is in.
/// </summary>
public class ItemAction
{
	public const int Type125=125;
	
	public const int Type127=127;
	
	public const int CHANGE_BUILD_ITEM_SKIN=521201;
	
	public const int CHANGE_BUILD_ITEM_SKIN2=521202;
}
