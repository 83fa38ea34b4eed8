/// <summary>
/// Node use types of the card tester (level config use types). The code shows no numbers: they follow
/// in order from 231, clear of every literal use type and of GameType.
/// </summary>
public enum NodeUseType
{
	Clover=231,
	
	Dragon=232,
	
	DragonFour=233,
}
