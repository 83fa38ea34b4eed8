namespace TriPeaks
{
	/// <summary>
	/// Kinds of card scene; the level config stores them as int.
	/// </summary>
	public enum CardSceneType
	{
		BoardCrossMatch,
		BOYA,
		COMBINE,
		CrossMatch,
		MOBILE,
		MOVE,
		MOVE_BOMB_LADDER,
		MOVE_HIDE,
		MOVE_SHEEP,
		MOVE_VORIZONTAL,
		NIGHTMARE_NORMAL_VIDEO,
		NORMAL,
		OTEHR,
		PAYAO
	}
}
