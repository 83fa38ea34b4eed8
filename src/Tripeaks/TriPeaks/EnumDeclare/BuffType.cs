namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Buff ids a card can carry. Card node buff ids are one space (BaseNode counts active buffs in an
	/// array of GNodeBuffType.size). The code shows some as literals: 1 rewind, 2 a card caught in the
	/// net, 3 the blood card, 4 ice, 5 mystery, 6 the trap, 7 frozen, 8 the cat foot (lock), 9 the chain,
	/// 10 jelly, 12 the spider, 13 magic. Ice takes 4 (CardSceneBase's BUFF_ICE), frozen 7, the armour 3
	/// (the blood card), the caught card's CatchedWebBuff 2 (GNodeBuffType.FOLLOW, which
	/// BaseNode.parentCatchNode reads once TrapCatchNode has added it); the ones that show no number and
	/// met a literal id of another buff take 26..34.
	/// </summary>
	public static class BuffType
	{
		public const int ActiveBaseBuff = 26;
		public const int AddConnect = 27;
		public const int Armour = 3;
		public const int BowAndArrow = 28;
		public const int CatchedWebBuff = 2;
		public const int CornerJewel = 30;
		public const int Frozen = 7;
		public const int HighLight = 31;
		public const int Ice = 4;
		public const int Jewel = 32;
		public const int Link1 = 11;
		public const int Oreo = 33;
		public const int SevenMap = 34;
		public const int SevenMapPlayed = 14;
		public const int Tremble = 15;
	}
}
