/// <summary>
/// Adventure red points. Red point ids, refreshed through the red point control. Numbered from a range
/// that no other red point class uses.
/// </summary>
public enum RedPointConditionType
{
	AdventurePoint=500001,
	
	RunningEvent=500002,
}
