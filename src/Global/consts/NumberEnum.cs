/// <summary>
/// Shop tab and jump type numbers. The code shows no numbers for them: they are numbered in order from
/// 1, so that each is distinct and none is 0.
/// </summary>
public class NumberEnum
{
	public const int EShopTabDiamond=1;
	
	public const int jumpActivityOrFunc_function=2;
	
	public const int jumpActivityOrFunc_activity=3;
}
