namespace TriPeaks.Language
{
	/// <summary>
	/// Languages the game can show.
	/// </summary>
	public enum Language
	{
		Default,
		Auto,
		English,
		Schinese,
		French,
		German,
		Japanese,
		Korean,
		Italian,
		Russia,
		Spain,
		Portuguese
	}
}
