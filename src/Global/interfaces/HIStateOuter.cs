/// <summary>
/// 外围界面移动状态: 外围状态下的元素
/// </summary>
public interface HIStateOuter
{
	/// <summary>
	/// 进入外围状态时的移动
	/// </summary>
	void moveStateOuter();
}
