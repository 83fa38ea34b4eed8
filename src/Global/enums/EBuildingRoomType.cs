/// <summary>
/// EBuildingRoomType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class EBuildingRoomType
{
	public const int Step_9=1;
}
