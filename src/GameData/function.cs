namespace GameData
{
	/// <summary>
	/// Function ids of the side games.
	/// </summary>
	public static class function
	{
		public const int Fishing = 1;
	}
}
