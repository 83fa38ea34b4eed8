/// <summary>
/// 外围界面移动状态: 功能组状态下的元素
/// </summary>
public interface HIStateFuncGroup
{
	/// <summary>
	/// 进入功能组状态时的移动
	/// </summary>
	void moveStateFuncGroup();
}
