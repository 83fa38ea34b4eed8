namespace hotfix
{
	/// <summary>
	/// Sound ids of the card game.
	/// </summary>
	public static class AudioType
	{
		public const int CARD_BOMB = 1;
		public const int CARD_LAZHUPAI = 2;
		public const int CARD_LINBO = 3;
		public const int CARD_TIMEBOMB_ALARM_1 = 4;
		public const int CARD_TIMEBOMB_ALARM_2 = 5;
	}
}
