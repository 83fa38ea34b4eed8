namespace src.game.view.tool
{
	/// <summary>
	/// Events of the bag view, listened to on the player. LOAD_END is the bag's item change, the id the
	/// same handler (OnMainBagItemChange) is registered under elsewhere (70).
	/// </summary>
	public enum BagEvent
	{
		LOAD_END = 70
	}
}
