namespace hotfix
{
	/// <summary>
	/// Events of the card player.
	/// </summary>
	public static class ECardPlayerEvent
	{
		public const int START_TIME_BOMB = 1;
		public const int STOP_TIME_BOMB = 2;
	}
}
