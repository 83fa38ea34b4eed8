/// <summary>
/// Three-clear shop prop use types. The code shows no numbers: they follow in order from 1.
/// </summary>
public enum ShopPropUseTypeExpand
{
	Gift=1,
	
	Shuffle=2,
	
	Undo=3,
	
	Hint=4,
}
