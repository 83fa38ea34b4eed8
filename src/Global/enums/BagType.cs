/// <summary>
/// BagType constants. The achieve reward is a way (addReward's way argument) and takes 80201, clear of
/// every other way class and of the code's literal ways; the wild is a bag kind.
/// </summary>
public class BagType
{
	public const int TriPeaksAchieveReward=80201;
	
	public const int Wild=2;
}
