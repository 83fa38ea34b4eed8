using ShineEngine;
using hotfix;

/// <summary>
/// 游戏层(G)静态句柄,与GameC指向同一批对象
/// </summary>
public class GGameC
{
	/// <summary>
	/// 角色
	/// </summary>
	public static GPlayer player;
	/// <summary>
	/// 角色工具
	/// </summary>
	public static HPlayerUtilControl playerUtil;
	/// <summary>
	/// 建筑与UI触摸开关
	/// </summary>
	public static GTouchControl touch;
	/// <summary>
	/// 新手引导
	/// </summary>
	public static GTutorialManager tutorial;
	/// <summary>
	/// 远程AI配置
	/// </summary>
	public static GAIConfigControl aiConfig;
}
