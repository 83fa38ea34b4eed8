/// <summary>
/// Guide trigger events of the three-clear screen (GuidePart.triggerEvent). The code shows no numbers:
/// they are numbered from a range that no other guide event class uses.
/// </summary>
public class ThreeClearGuide
{
	public const int LV_1=504301;
	
	public const int LV_2=504302;
	
	public const int BEGIN_LIMITED=504303;
}
