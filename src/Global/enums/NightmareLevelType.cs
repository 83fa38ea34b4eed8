/// <summary>
/// Nightmare level types written to the logs. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum NightmareLevelType
{
	Normal=1,
	
	PetSheep=2,
}
