/// <summary>
/// 进入关卡相关的玩家事件
/// </summary>
public static class EArgEnter
{
	/// <summary>
	/// 跳过噩梦关(参数为关卡)
	/// </summary>
	public const int OnNightmareSkip = 9013;
}
