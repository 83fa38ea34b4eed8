/// <summary>
/// Kinds of play of a map level (compared, as int, with the level config's useType). The code
/// shows no numbers for them: they follow in name order from 1.
/// </summary>
public enum GameType
{
	Adventure=1,
	BigManGame,
	BoardGame,
	Cake,
	ConstellChallenge,
	DailyChallenge,
	DiceStore,
	GuideBaldLevel,
	MainLevel,
	Monopoly,
	NewTower,
	Nightmare,
	NightmareChoose,
	NightmareNormalVideo,
	NightmarePlane,
	NightmareSheep,
	NightmareWhack,
	OlympicLevel,
	PersonalAdventure,
	StoreLevel,
	Vip,
}
