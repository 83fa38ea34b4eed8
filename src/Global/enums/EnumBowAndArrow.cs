/// <summary>
/// 弓箭牌的表现步骤(按int使用)
/// </summary>
public enum EnumBowAndArrow
{
	/// <summary>
	/// 射箭
	/// </summary>
	Archery = 1,
	
	/// <summary>
	/// 燃烧牌
	/// </summary>
	Combustion = 2,
	
	/// <summary>
	/// 完成
	/// </summary>
	Done = 3,
}
