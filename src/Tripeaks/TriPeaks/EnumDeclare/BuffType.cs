namespace TriPeaks.EnumDeclare
{
	/// <summary>
	/// Buff ids a card can carry.
	/// </summary>
	public static class BuffType
	{
		public const int ActiveBaseBuff = 1;
		public const int AddConnect = 2;
		public const int Armour = 3;
		public const int BowAndArrow = 4;
		public const int CatchedWebBuff = 5;
		public const int CornerJewel = 6;
		public const int Frozen = 7;
		public const int HighLight = 8;
		public const int Ice = 9;
		public const int Jewel = 10;
		public const int Link1 = 11;
		public const int Oreo = 12;
		public const int SevenMap = 13;
		public const int SevenMapPlayed = 14;
		public const int Tremble = 15;
	}
}
