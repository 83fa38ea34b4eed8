/// <summary>
/// Red point ids of HRedPointType, refreshed through the red point control. The code shows no numbers
/// for them: they are numbered in name order from 30101, a range that no other red point class
/// uses, so that no two share an id (a switch over them may hold cases of several classes).
/// </summary>
public class HRedPointType
{
	public const int alventurePreUnlock=30101;
	
	public const int DiyCollect=30102;
}
