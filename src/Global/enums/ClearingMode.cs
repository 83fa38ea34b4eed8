/// <summary>
/// 限制的清除方式(与GGlobal的int值比较)
/// </summary>
public enum ClearingMode
{
	/// <summary>
	/// 不清除
	/// </summary>
	NonClear,
}
