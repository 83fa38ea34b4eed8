/// <summary>
/// 多核玩法的玩家事件
/// </summary>
public static class DancingCoreDisp
{
	/// <summary>
	/// 多核升级
	/// </summary>
	public const int MultiCoreLvUp = 792;
}
