/// <summary>
/// ICON_TYPE. The code shows no numbers for its members: they follow in name order
/// from 0.
/// </summary>
public enum ICON_TYPE
{
	BUILDING_ITEM,
	BUILDING_ITEM_SPINE,
	CURRENCY,
	HEAD,
	HEAD_FRAME,
	NORMAL_ITEM,
}
