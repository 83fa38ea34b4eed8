/// <summary>
/// AI的决策: 状态队列播完后给出下一个行为id
/// </summary>
public interface AIDecisionBase
{
	/// <summary>
	/// 下一个行为id(不大于0为没有)
	/// </summary>
	int Decision();
}
