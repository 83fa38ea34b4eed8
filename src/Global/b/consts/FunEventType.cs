/// <summary>
/// 趣味事件的类型
/// </summary>
public static class FunEventType
{
	/// <summary>
	/// 金钱列车活动
	/// </summary>
	public const int ActivityMoneyTrain = 1;
}
