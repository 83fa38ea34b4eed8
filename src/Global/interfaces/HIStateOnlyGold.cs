/// <summary>
/// 外围界面移动状态: 只显示金币状态下的元素
/// </summary>
public interface HIStateOnlyGold
{
	/// <summary>
	/// 进入只显示金币状态时的移动
	/// </summary>
	void moveStateOnlyGold();
}
