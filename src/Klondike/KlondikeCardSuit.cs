namespace Klondike
{
	/// <summary>
	/// Card suits of the Klondike game; a card number divided by 13 counts from Heart.
	/// </summary>
	public enum KlondikeCardSuit
	{
		Heart,
		Diamond,
		Club,
		Spade
	}
}
