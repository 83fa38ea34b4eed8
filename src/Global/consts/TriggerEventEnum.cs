/// <summary>
/// Guide trigger events of the excavate screens (GuidePart.triggerEvent). The code shows no numbers:
/// they are numbered from a range that no other guide event class uses.
/// </summary>
public class TriggerEventEnum
{
	public const int ExcavateRewardItemClick=504401;
	
	public const int ExcavateRewardFanTutorial1=504402;
	
	public const int ExcavateRewardFanTutorial2=504403;
	
	public const int ExcavateRewardDollarTutorial=504404;
}
