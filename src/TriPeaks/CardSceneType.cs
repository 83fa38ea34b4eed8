namespace TriPeaks
{
	/// <summary>
	/// Kinds of card scene; the level config stores them as int.
	/// </summary>
	public enum CardSceneType
	{
		COMBINE,
		MOVE,
		MOVE_BOMB_LADDER,
		MOVE_HIDE,
		MOVE_SHEEP,
		MOVE_VORIZONTAL,
		NIGHTMARE_NORMAL_VIDEO,
		NORMAL,
		OTEHR
	}
}
