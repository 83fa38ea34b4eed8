namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// What lies under a card.
	/// </summary>
	public enum NodeUnderCardType
	{
		None,
		Cat,
		Mouse,
		UnderNone
	}
}
