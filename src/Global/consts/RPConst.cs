/// <summary>
/// Card collect red points. Red point ids, refreshed through the red point control.
/// </summary>
public class RPConst
{
	/// <summary>
	/// Red point ids: the card collect red point is the one the red point control counts as
	/// RedPointType.CardCollect.
	/// </summary>
	public class ID
	{
		public const int CARD_COLLECT_ALL=RedPointType.CardCollect;
	}
}
