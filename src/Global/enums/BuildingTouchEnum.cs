/// <summary>
/// BuildingTouchEnum. The code shows no numbers for its members: they follow in name order
/// after None, which is the default value.
/// </summary>
public enum BuildingTouchEnum
{
	None,
	Click,
	DoubleTap,
	Drag,
	LongTap,
	Up,
}
