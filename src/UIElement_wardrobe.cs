/// <summary>
/// Plain data holders for the wardrobe: a cell pairing shop and item configs with purchase times
/// and state flags, a timer entry tying an end time to a callback and element, and a purchase
/// request.
/// </summary>
public class WardRobeCellData:System.IComparable<WardRobeCellData>
{
	public GWardrobeShopConfig shopConfig;
	public GWardrobeItemConfig itemConfig;

	public long buyTime;

	public long endTime;
	public bool hasGet;
	public bool isNull;

	public bool IsReset;
	public bool IsUse;

	public int CompareTo (WardRobeCellData x)
	{
		// The reversed subtraction sorts by descending kind sort: this at 1 against x at 3 returns
		// 2, which puts x first.
		return GWardrobeKindConfig.getG(x.itemConfig.type).sort-GWardrobeKindConfig.getG(itemConfig.type).sort;
	}
}

public class WardRobeTickData
{
	public long endTime;
	public System.Action callback;
	public UIElement_wardrobeItem element;
	
	public WardRobeTickData(long endTime,System.Action callback,UIElement_wardrobeItem text){
		this.endTime = endTime;
		this.callback = callback;
		this.element = text;
	}
}

public class WardrobeItemBuyData
{
	public int wardrobeShopId;
	public int consumeType;
	public float price;

	public WardrobeItemBuyData(int wardrobeShopId,int consumeType,float price){
		this.wardrobeShopId = wardrobeShopId;
		this.consumeType = consumeType;
		this.price = price;
	}
}
