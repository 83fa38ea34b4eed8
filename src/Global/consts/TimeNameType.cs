/// <summary>
/// Activity ids whose end time a screen counts down to: the fishing activity is 561 (FishingPart reads its
/// start time under that id).
/// </summary>
public class TimeNameType
{
	public const int FishingActivityEnd=561;
}
