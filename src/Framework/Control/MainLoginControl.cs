using ShineEngine;

/// <summary>
/// 登录前流程控制(加载进度,版本信息)
/// </summary>
public class MainLoginControl
{
	/// <summary>
	/// 版本数据(http登录得到)
	/// </summary>
	private ClientVersionData _versionData;

	/// <summary>
	/// 当前加载进度步骤
	/// </summary>
	private int _loadProgress=0;

	/// <summary>
	/// 登录加载是否完毕
	/// </summary>
	private bool _loginLoadOver=false;

	/// <summary>
	/// 初始化
	/// </summary>
	public virtual void init()
	{
		_loadProgress=0;
		_loginLoadOver=false;
	}

	/// <summary>
	/// 版本数据(没登录过为null)
	/// </summary>
	public ClientVersionData getVersionData()
	{
		return _versionData;
	}

	/// <summary>
	/// 设置版本数据
	/// </summary>
	public void setVersionData(ClientVersionData data)
	{
		_versionData=data;
	}

	/// <summary>
	/// 派发加载进度(登录各步骤的进度编号)
	/// </summary>
	public void dispathLoadProgress(int step)
	{
		_loadProgress=step;

		if(ShineSetting.needDebugLog)
		{
			Ctrl.debugLog("登录进度:",step);
		}

		onLoadProgress(step);
	}

	/// <summary>
	/// 加载进度推进时(游戏层处理)
	/// </summary>
	protected virtual void onLoadProgress(int step)
	{

	}

	/// <summary>
	/// 登录加载完毕(进入大厅)
	/// </summary>
	public void loginLoadOver()
	{
		_loginLoadOver=true;

		onLoginLoadOver();
	}

	/// <summary>
	/// 登录加载完毕时(游戏层进入大厅)
	/// </summary>
	protected virtual void onLoginLoadOver()
	{

	}
}
