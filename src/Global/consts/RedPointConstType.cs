/// <summary>
/// Building red points. Red point ids, refreshed through the red point control. Where the code shows no
/// number for one, it is numbered from a range that no other red point class uses, so that no two red
/// points share an id.
/// </summary>
public class RedPointConstType
{
	public const int BuildConstructNewBuild=502001;
	
	public const int BpProsperityRedDot=502002;
}
