namespace TriPeaks
{
	/// <summary>
	/// Use types of a map level config: the card control shows the nightmare sheep UI for the one and
	/// the nightmare normal video UI for the other, which the card scene shows for use types 18 and 20.
	/// </summary>
	public static class MapLevelUseType
	{
		public const int NightMare = 18;
		public const int NightmareNormalVideo = 20;
	}
}
