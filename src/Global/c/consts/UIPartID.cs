/// <summary>
/// UI logic ids of the bag pages. The code shows no numbers for them: they are numbered in order from
/// 1, so that each is distinct and none is 0.
/// </summary>
public class UIPartID
{
	public const int BagGroupTokenUI=1;
}
