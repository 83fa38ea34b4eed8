namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Where a card node lies in the card scene.
	/// </summary>
	public enum CardNodePosition
	{
		None = 0,
		Destop = 1,
		Desktop = 1,
		Hand = 2,
		InHand = 2,
		Spare = 3,
		Reward = 4,
		Slot = 5,
		Tool = 6
	}
}
