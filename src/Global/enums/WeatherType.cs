/// <summary>
/// Weather types of map levels (weatherType). The code shows no numbers: they follow in order from 1.
/// </summary>
public enum WeatherType
{
	Rain=1,
	
	Snow=2,
	
	Fog=3,
	
	Fine=4,
	
	REGULAR=5,
}
