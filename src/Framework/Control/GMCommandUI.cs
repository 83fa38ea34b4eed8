using ShineEngine;

/// <summary>
/// GM指令面板(输入一行指令交给客户端GM指令执行)
/// </summary>
public class GMCommandUI
{
	/// <summary>
	/// 是否显示
	/// </summary>
	private bool _isShow=false;

	/// <summary>
	/// 隐藏
	/// </summary>
	public void hide()
	{
		_isShow=false;
	}
}
