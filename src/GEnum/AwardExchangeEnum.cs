namespace GEnum
{
	/// <summary>
	/// Function ids of the award exchanges whose score icon the hall shows.
	/// </summary>
	public static class AwardExchangeEnum
	{
		public const int ExchangeDiyFourType = 1;
		public const int OneCoinExchange = 2;
		public const int WinningScoreExchange = 3;
	}
}
