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
	/// 上一条指令
	/// </summary>
	private string _lastCommand="";

	/// <summary>
	/// 是否显示
	/// </summary>
	public bool isShow()
	{
		return _isShow;
	}

	/// <summary>
	/// 显示
	/// </summary>
	public void show()
	{
		_isShow=true;
	}

	/// <summary>
	/// 隐藏
	/// </summary>
	public void hide()
	{
		_isShow=false;
	}

	/// <summary>
	/// 上一条指令
	/// </summary>
	public string getLastCommand()
	{
		return _lastCommand;
	}

	/// <summary>
	/// 提交一行指令
	/// </summary>
	public bool submit(string line)
	{
		_lastCommand=line ?? "";

		if(GameC.clientGM==null)
			return false;

		return GameC.clientGM.execute(_lastCommand);
	}
}
