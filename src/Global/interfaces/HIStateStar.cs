/// <summary>
/// 外围界面移动状态: 星星状态下的元素
/// </summary>
public interface HIStateStar
{
	/// <summary>
	/// 进入星星状态时的移动
	/// </summary>
	void moveStateStar();
}
