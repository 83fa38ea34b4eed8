/// <summary>
/// Activity ids whose end time a screen counts down to. The code shows no numbers for them: they are
/// numbered in order from 1, so that each is distinct and none is 0.
/// </summary>
public class TimeNameType
{
	public const int FishingActivityEnd=1;
}
