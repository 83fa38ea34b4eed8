namespace src.game.view.tool
{
	/// <summary>
	/// Kinds of resource column.
	/// </summary>
	public enum ResourceColumnType
	{
		Anniversary,
		BoardGame,
		Currency,
		ItemId,
		ItemStuff,
		MiniGameEnergy,
		RankScore,
		Treasure
	}
}
