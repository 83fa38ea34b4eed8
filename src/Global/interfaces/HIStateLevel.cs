/// <summary>
/// 外围界面移动状态: 关卡状态下的元素
/// </summary>
public interface HIStateLevel
{
	/// <summary>
	/// 进入关卡状态时的移动
	/// </summary>
	void moveStateLevel();
}
