namespace GameData
{
	/// <summary>
	/// Function ids of the side games. Fishing is main function 997, whose left list entry shows the
	/// fishing part's red point.
	/// </summary>
	public static class function
	{
		public const int Fishing = 997;
	}
}
