namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Colours of cards, as CardNumNode.getCardColor gives them (1 and 2).
	/// </summary>
	public enum CardColor
	{
		Red = 1,
		Black = 2
	}
}
