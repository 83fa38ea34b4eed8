using ShineEngine;

/// <summary>
/// 原生UI控制(不依赖游戏UI资源的面板,如GM指令面板)
/// </summary>
public class NativeUIControl
{
	/// <summary>
	/// GM指令面板
	/// </summary>
	private GMCommandUI _gmCommandUI=new GMCommandUI();

	/// <summary>
	/// GM指令面板
	/// </summary>
	public GMCommandUI getGMCommandUI()
	{
		return _gmCommandUI;
	}
}
