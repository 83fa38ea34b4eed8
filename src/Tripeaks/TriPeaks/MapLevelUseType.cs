namespace TriPeaks
{
	/// <summary>
	/// Use types of a map level config.
	/// </summary>
	public static class MapLevelUseType
	{
		public const int NightMare = 1;
		public const int NightmareNormalVideo = 2;
	}
}
