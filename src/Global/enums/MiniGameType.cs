/// <summary>
/// Nightmare mini game types (GNightmareConfig.nightmareType). The code shows no numbers: they follow
/// in order from 1 (NightmareType goes on after them, for the same field).
/// </summary>
public enum MiniGameType
{
	NightmareFlopCards=1,
	
	NightmarePlane=2,
	
	NightmareWhack=3,
	
	NightmareOdd=4,
	
	NightmareNormalVideo=5,
	
	NightmareSheep=6,
}
