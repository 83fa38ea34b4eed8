/// <summary>
/// 计时器: TimeDriver.setTimeOut等给出的序号(可由int直接赋值)
/// </summary>
public struct KTimer
{
	/// <summary>
	/// 计时器序号
	/// </summary>
	public int index;

	public static implicit operator KTimer(int index)
	{
		KTimer re;
		re.index=index;
		return re;
	}
}
