/// <summary>
/// Wardrobe shop sell types (sellType): the activity sell type is the wardrobe's activity skin type
/// (hotfix.WardrobeType.HuodongSkin); the others follow the wardrobe's types, from 3.
/// </summary>
public class WardrobeItemSellType
{
	public const int Activity=hotfix.WardrobeType.HuodongSkin;
	
	public const int BlinkeBox=3;
	
	public const int Limit=4;
}
