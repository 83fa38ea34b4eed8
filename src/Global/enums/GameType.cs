/// <summary>
/// Kinds of play of a map level (compared, as int, with the level config's useType). The code shows
/// these as literal use types: the main level 1 (the end screen's case 1), the daily challenge 3 (the
/// store prices it from the daily challenge's main level), the monopoly 10, the new tower 11, the
/// personal adventure 13, the constellation challenge 14, the nightmare 15 (the card scene gives use
/// types 15, 18 and 20 the nightmare's function 663, as the role part gives Nightmare), the nightmare
/// sheep 18 and the nightmare normal video 20 (the card scene shows their UIs for 18 and 20). The
/// others show no number and are numbered in name order from 101, clear of the literal use types (4,
/// 8, 9, 12, 17, 22) whose names the code does not show.
/// </summary>
public enum GameType
{
	Adventure=101,
	BigManGame=102,
	BoardGame=103,
	Cake=104,
	ConstellChallenge=14,
	DailyChallenge=3,
	DiceStore=106,
	GuideBaldLevel=107,
	MainLevel=1,
	Monopoly=10,
	NewTower=11,
	Nightmare=15,
	NightmareChoose=109,
	NightmareNormalVideo=20,
	NightmarePlane=110,
	NightmareSheep=18,
	NightmareWhack=111,
	OlympicLevel=112,
	PersonalAdventure=13,
	StoreLevel=113,
	Vip=114,
}
