/// <summary>
/// 关卡的使用类型(mapLevelConfig.useType, 按int使用), 1为普通关卡
/// </summary>
public enum ERealLevelType
{
	/// <summary>
	/// 普通关卡
	/// </summary>
	NORMAL = 1,
}
