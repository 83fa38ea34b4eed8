/// <summary>
/// Red point ids of RedPoint, refreshed through the red point control. Each is the RedPointType that
/// counts the same dot: the puzzle part's dot is the one of function 540, the two prop submit dots are
/// those of main functions 229 and 230 (the left activity list shows them as red points 65 and 66).
/// </summary>
public class RedPoint
{
	public const int PUZZLE=RedPointType.FreezedLand;
	
	public const int PVESubmitProp=RedPointType.OperationPrune;
	
	public const int PVESubmitProp2=RedPointType.BottomGift;
	
	/// <summary>
	/// Red points of the bag
	/// </summary>
	public class GType
	{
		public const int BagItem=RedPointType.BagItem;
	}
}
