/// <summary>
/// 引导相关的存档键(SystemPart.saveKeepInt的键)
/// </summary>
public static class GuideEnum
{
	/// <summary>
	/// 是否已打开过格子任务(0为未打开)
	/// </summary>
	public const int OpenGridTask = 9801;
}
