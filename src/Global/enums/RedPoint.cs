/// <summary>
/// Red point ids of RedPoint, refreshed through the red point control. The code shows no numbers
/// for them: they are numbered in name order from 30001, a range that no other red point class
/// uses, so that no two share an id (a switch over them may hold cases of several classes).
/// </summary>
public class RedPoint
{
	public const int PUZZLE=30001;
	
	public const int PVESubmitProp=30002;
	
	public const int PVESubmitProp2=30003;
	
	/// <summary>
	/// Red points of the bag
	/// </summary>
	public class GType
	{
		public const int BagItem=30401;
	}
}
