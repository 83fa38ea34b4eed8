namespace src.game.view.tool
{
	/// <summary>
	/// Events of the bag view, listened to on the player. The code shows no number for them: they take
	/// 92201.., clear of every other player event id.
	/// </summary>
	public enum BagEvent
	{
		LOAD_END = 92201
	}
}
