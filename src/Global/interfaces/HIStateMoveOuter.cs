/// <summary>
/// 外围界面移动状态: 移出外围状态下的元素
/// </summary>
public interface HIStateMoveOuter
{
	/// <summary>
	/// 进入移出外围状态时的移动
	/// </summary>
	void moveStateMoveOuter();
}
