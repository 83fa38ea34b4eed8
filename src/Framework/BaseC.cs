using ShineEngine;

/// <summary>
/// 基础静态句柄
/// </summary>
public class BaseC
{
	/// <summary>
	/// 配置控制
	/// </summary>
	public static GConfigControl config;
	/// <summary>
	/// 基础逻辑(文本替换、物品创建)
	/// </summary>
	public static BaseLogicControl logic;
}
