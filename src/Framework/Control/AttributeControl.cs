/// <summary>
/// 属性控制
/// ShineEngine's attribute control builds the unit attribute tables (the attribute types and how they
/// derive from each other) from the attribute configs once the configs are set. This game defines no
/// attribute configs and no code reads unit attributes, so after the configs are set there is no table
/// to build: init has nothing to do here.
/// </summary>
public static class AttributeControl
{
	/// <summary>
	/// 初始化(配置设置之后调用;本游戏没有属性表,无事可做)
	/// </summary>
	public static void init()
	{
	}
}
