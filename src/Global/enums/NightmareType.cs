/// <summary>
/// Nightmare types (GNightmareConfig.nightmareType). The code shows no numbers: they follow
/// MiniGameType's, for the same field, from 7.
/// </summary>
public enum NightmareType
{
	WildBoar=7,
	
	HideQuestion=8,
}
