namespace Klondike
{
	/// <summary>
	/// Card suits of the Klondike game; a card number divided by 13 counts from Heart, in the order of
	/// the deal's card ids (KlondikeManager's LoadCardSuit: Heart, Diamond, Spade, Club).
	/// </summary>
	public enum KlondikeCardSuit
	{
		Heart,
		Diamond,
		Spade,
		Club
	}
}
