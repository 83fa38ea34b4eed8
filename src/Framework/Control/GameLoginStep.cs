/// <summary>
/// 游戏登录步骤(按顺序执行,见GameMainControl)
/// </summary>
public class GameLoginStep
{
	/// <summary>
	/// 加载资源包信息
	/// </summary>
	public const int LoadBundleInfo=1;
	/// <summary>
	/// 加载配置
	/// </summary>
	public const int LoadConfig=2;
	/// <summary>
	/// 加载首批资源(初始化UI)
	/// </summary>
	public const int LoadFirstResource=3;
	/// <summary>
	/// 登录(输入账号,等待inputUserOver)
	/// </summary>
	public const int Login=4;
	/// <summary>
	/// http登录(取游戏服地址与令牌)
	/// </summary>
	public const int LoginHttp=5;
	/// <summary>
	/// 连接游戏服
	/// </summary>
	public const int ConnectGame=6;
	/// <summary>
	/// 角色登录(取角色数据)
	/// </summary>
	public const int PlayerLogin=7;
	/// <summary>
	/// 检查创建角色
	/// </summary>
	public const int CheckCreatePlayer=8;
	/// <summary>
	/// 进入游戏前
	/// </summary>
	public const int PreGameStart=9;
	/// <summary>
	/// 进入游戏
	/// </summary>
	public const int GameStart=10;
}
