/// <summary>
/// facebook事件名
/// </summary>
public static class EventKey
{
	/// <summary>
	/// 限时活动
	/// </summary>
	public const string lte = "lte";
}
