/// <summary>
/// Item show types (showType of the prop configs). The code shows no numbers for them: they are
/// numbered in order from 1, so that each is distinct and none is 0.
/// </summary>
public class ItemShowType
{
	public const int STORE=1;
}
