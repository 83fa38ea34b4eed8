/// <summary>
/// 小游戏的功能id。The code shows no numbers for them: they follow in order from 0.
/// </summary>
public enum MiniGameFuncType
{
	Blocks,
	JamFly,
	KlondikeSolitaire,
	KnifeHit,
	SheepMatch,
	SheepMatch4x3,
	ThrowBall,
	WaterSort,
}
