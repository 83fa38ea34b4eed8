/// <summary>
/// Node use types of the card tester. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum NodeUseType
{
	Clover=1,
	
	Dragon=2,
	
	DragonFour=3,
}
