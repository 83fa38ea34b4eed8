/// <summary>
/// 建筑任务动作的类型(config.actionType)
/// </summary>
public static class BuildTaskActionType
{
	/// <summary>
	/// 衣橱动作(16)
	/// </summary>
	public const int Wardrobe16 = 16;
}
