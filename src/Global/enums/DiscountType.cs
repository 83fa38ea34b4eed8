/// <summary>
/// 折扣buff的类型(角色折扣buff表的键)。The code shows no numbers for them: they follow in order
/// from 0.
/// </summary>
public enum DiscountType
{
	Coin,
	Prop,
}
