namespace GameData
{
	/// <summary>
	/// Currency ids of the side games.
	/// </summary>
	public static class currency
	{
		public const int Fishing = 1;
	}
}
