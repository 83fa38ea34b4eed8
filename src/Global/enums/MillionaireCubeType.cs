/// <summary>
/// 大富翁格子的模型类型(格子数据的modelType,即millionaireModel表的id)。The code shows no numbers
/// for them: they follow in order from 0.
/// </summary>
public enum MillionaireCubeType
{
	CollectorCube,
	Double,
	ExtraRandom,
	ForwardCube1,
	ForwardCube2,
	ForwardCube3,
	ForwardCube4,
	ForwardCube5,
	ForwardCube6,
	ForwardCube7,
	ForwardCube8,
	ForwardCube9,
	ForwardCube10,
	ForwardCube11,
	FuntionCube1,
	FuntionCube2,
	FuntionCube3,
	FuntionCube4,
	Gift41,
	GoldCoin32,
	GoldCoin42,
	JokerDice,
	RandomGroupForward,
	Space,
	SpaceByBuff,
	TicketBlock,
	VortexBlock,
	WildDice,
}
