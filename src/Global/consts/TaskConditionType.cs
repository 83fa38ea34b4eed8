/// <summary>
/// Task condition types (quest taskEvent). The code shows no numbers: they are numbered from a range
/// that no other condition class uses.
/// </summary>
public class TaskConditionType
{
	public const int UsePropCount=504201;
	
	public const int ObtainProp=504202;
}
