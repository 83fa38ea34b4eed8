namespace GameData
{
	/// <summary>
	/// Currency ids of the side games. The fishing hook currency is 59 (the fish exchange column and the
	/// fishing part use it as a literal).
	/// </summary>
	public static class currency
	{
		public const int Fishing = 59;
	}
}
