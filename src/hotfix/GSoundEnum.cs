namespace hotfix
{
	/// <summary>
	/// Sound ids.
	/// </summary>
	public static class GSoundEnum
	{
		public const int Block_BlockDown = 1;
		public const int Block_Bomb = 2;
		public const int Block_Show = 3;
		public const int Block_Tools = 4;
		public const int Block_VictoryComBox = 5;
	}
}
