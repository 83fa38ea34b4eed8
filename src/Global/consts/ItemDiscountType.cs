/// <summary>
/// Item discount buff types. The code shows no numbers for them: they are numbered in order from 1, so
/// that each is distinct and none is 0.
/// </summary>
public class ItemDiscountType
{
	public const int NoAd=1;
	
	public const int ItemDiscount=2;
}
