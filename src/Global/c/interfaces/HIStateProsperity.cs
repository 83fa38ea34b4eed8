/// <summary>
/// 外围界面移动状态: 繁荣度状态下的元素
/// </summary>
public interface HIStateProsperity
{
	/// <summary>
	/// 进入繁荣度状态时的移动
	/// </summary>
	void moveStateProsperity();
}
