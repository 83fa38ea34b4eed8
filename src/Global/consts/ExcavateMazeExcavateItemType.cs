/// <summary>
/// 挖掘迷宫挖开格子的结果类型(ExcavateMazeEventInfo.type)
/// </summary>
public static class ExcavateMazeExcavateItemType
{
	/// <summary>
	/// 奖励
	/// </summary>
	public const int Reward = 1;
	
	/// <summary>
	/// 障碍
	/// </summary>
	public const int Barrier = 2;
	
	/// <summary>
	/// 黑洞
	/// </summary>
	public const int BlackHole = 3;
	
	/// <summary>
	/// 宝箱
	/// </summary>
	public const int Box = 4;
}
