/// <summary>
/// New town reward types: the reward types NewTownControl.OnGotReward gets, NewTownPart's (REWARD_TYPE_0 both rooms,
/// 1 the first room, 2 the second, 3 the lottery).
/// </summary>
public class NewTownRewardType
{
	public const int Gold=NewTownPart.REWARD_TYPE_0;
	
	public const int Gold1=NewTownPart.REWARD_TYPE_1;
	
	public const int Gold2=NewTownPart.REWARD_TYPE_2;
	
	public const int Lottery=NewTownPart.REWARD_TYPE_3;
}
