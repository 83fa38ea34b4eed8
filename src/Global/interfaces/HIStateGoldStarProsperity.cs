/// <summary>
/// 外围界面移动状态: 金币星星繁荣度状态下的元素
/// </summary>
public interface HIStateGoldStarProsperity
{
	/// <summary>
	/// 进入金币星星繁荣度状态时的移动
	/// </summary>
	void moveStateGoldStarProsperity();
}
