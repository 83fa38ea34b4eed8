/// <summary>
/// Normal levels at which features start (compared with the normal level). The code shows no numbers:
/// they follow in order from 1.
/// </summary>
public enum NormalLevelType
{
	RunningWay=1,
}
