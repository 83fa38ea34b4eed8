namespace src.game.view.tool
{
	/// <summary>
	/// Tag kinds of an item view.
	/// </summary>
	public enum GTagType
	{
		itemTag_building,
		itemTag_diy
	}
}
