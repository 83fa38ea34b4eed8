/// <summary>
/// Item tool ids of the game props (GamePropPart.getItemToolStatus).
/// </summary>
public class ItemConfigTID
{
	/// <summary>
	/// Treasure tool: doubles the streak rewards (GameInnerRewardLogic reads the same status as tool 123)
	/// </summary>
	public const int itemTool_treasure=123;
}
