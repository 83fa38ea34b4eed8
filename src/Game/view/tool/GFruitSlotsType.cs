namespace src.game.view.tool
{
	/// <summary>
	/// Kinds of fruit slot.
	/// </summary>
	public enum GFruitSlotsType
	{
		Slots
	}
}
