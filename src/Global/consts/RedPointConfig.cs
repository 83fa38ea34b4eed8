/// <summary>
/// Red point ids refreshed through the red point control. Where HRedPointControl already counts
/// the same dot under RedPointType, the id is that type, so the refresh recounts it: the bag item
/// and bag token dots (read from BAG_ITEM_STATE and BAG_TOKEN_STATE, which the callers pair with
/// BACK and SHOP), the olympic reward dot, the prosperity level gift dot, the NPC special date dot
/// (counted by HaveSpecial) and the activity dot. The board game dot has no count there: it is
/// numbered from 41201, a range that no other red point class uses.
/// </summary>
public class RedPointConfig
{
	/// <summary>
	/// Activity
	/// </summary>
	public const int ACTIVITY=RedPointType.Activity;

	/// <summary>
	/// Bag items (items without a function id)
	/// </summary>
	public const int BACK=RedPointType.BagItem;

	/// <summary>
	/// NPC special date reached
	/// </summary>
	public const int FavorDate=RedPointType.FavorPoint;

	/// <summary>
	/// Olympic stage rewards
	/// </summary>
	public const int OlympicReward=RedPointType.Olympic;

	/// <summary>
	/// Prosperity level gifts not yet received
	/// </summary>
	public const int PROSPERITY_LEVEL=RedPointType.BuildingGiftPackBtn;

	/// <summary>
	/// Bag tokens (items with a function id)
	/// </summary>
	public const int SHOP=RedPointType.BagToken;

	/// <summary>
	/// Board game hand cards ready to collect
	/// </summary>
	public const int TRI_PEAKS_BOARD_GAME=41201;
}
