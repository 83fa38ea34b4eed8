/// <summary>
/// 外围界面移动状态: 关卡内状态下的元素
/// </summary>
public interface HIStateInner
{
	/// <summary>
	/// 进入关卡内状态时的移动
	/// </summary>
	void moveStateInner();
}
