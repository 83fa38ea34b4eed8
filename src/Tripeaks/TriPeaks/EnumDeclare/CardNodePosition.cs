namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Where a card node lies in the card scene. The desk is 0, as None (the code tests desk cards by
	/// (int)position == 0, as with the wild prop in CardSceneBase.useWildClickDeskCard).
	/// </summary>
	public enum CardNodePosition
	{
		None = 0,
		Destop = 0,
		Desktop = 0,
		Hand = 2,
		InHand = 2,
		Spare = 3,
		Reward = 4,
		Slot = 5,
		Tool = 6
	}
}
