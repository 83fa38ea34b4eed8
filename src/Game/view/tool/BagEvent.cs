namespace src.game.view.tool
{
	/// <summary>
	/// Events of the bag view.
	/// </summary>
	public enum BagEvent
	{
		LOAD_END
	}
}
