/// <summary>
/// 趣味事件的类型 Function ids of several classes meet in the same calls (isFunctionOpen, EnterFunction, the
/// fun event group), so the ones the code shows no number for are numbered in this class's own range
/// from 61601, clear of every literal function id of the code.
/// </summary>
public static class FunEventType
{
	/// <summary>
	/// 金钱列车活动
	/// </summary>
	public const int ActivityMoneyTrain = 61601;
}
