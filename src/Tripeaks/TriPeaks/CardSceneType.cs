namespace TriPeaks
{
	/// <summary>
	/// Kinds of card scene (GMapLevelConfig.cardSceneType, an int): the in-game mobile view switches on
	/// them beside literal types 1, 5 and 6, so they are int constants. Normal is the config default 0;
	/// the horizontal move scenes are 2 and 4 (the move scene tests type 2, the chest and ticket code
	/// take 2 or 4 as the horizontal ones). The others show no number and are numbered in name order
	/// from 7, clear of the literal types 1, 3, 5 and 6 whose names the code does not show.
	/// </summary>
	public static class CardSceneType
	{
		public const int NORMAL=0;

		public const int MOVE=2;

		public const int MOVE_BOMB_LADDER=4;

		public const int BoardCrossMatch=7;

		public const int BOYA=8;

		public const int COMBINE=9;

		public const int CrossMatch=10;

		public const int MOBILE=11;

		public const int MOVE_HIDE=12;

		public const int MOVE_SHEEP=13;

		public const int MOVE_VORIZONTAL=14;

		public const int NIGHTMARE_NORMAL_VIDEO=15;

		public const int OTEHR=16;

		public const int PAYAO=17;
	}
}
