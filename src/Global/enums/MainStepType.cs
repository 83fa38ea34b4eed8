/// <summary>
/// Main guide steps (GuidePart.getMainStep). The code shows no numbers: they follow in order from 1.
/// </summary>
public enum MainStepType
{
	MapEnterBtn=1,
}
