/// <summary>
/// Function ids for using items. The bag is the item container registered under FuncDataType.Tool,
/// the funcID HBagPart writes in FuncUseItemCWData when it uses an item by index.
/// </summary>
public class ItemUseConfig
{
	/// <summary>
	/// Use from the bag
	/// </summary>
	public const int USETYPE_BAG=FuncDataType.Tool;
}
