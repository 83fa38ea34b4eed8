using ShineEngine;

/// <summary>
/// 游戏层静态句柄(由GameMainControl.init依次创建)
/// </summary>
public class GameC
{
	/// <summary>
	/// 工厂(创建各控制,热更层替换为HGameFactoryControl)
	/// </summary>
	public static GameFactoryControl factory;
	/// <summary>
	/// 主控制(登录步骤)
	/// </summary>
	public static GameMainControl main;
	/// <summary>
	/// UI控制
	/// </summary>
	public static GameUIControl ui;
	/// <summary>
	/// 角色
	/// </summary>
	public static Player player;
	/// <summary>
	/// 场景控制
	/// </summary>
	public static SceneControl scene;
	/// <summary>
	/// 角色本地存储
	/// </summary>
	public static PlayerSaveControl playerSave;
	/// <summary>
	/// 红点控制
	/// </summary>
	public static RedPointControl redPoint;
	/// <summary>
	/// 资源信息(分包热更)控制
	/// </summary>
	public static GameResourceInfoControl resourceInfo;
	/// <summary>
	/// 引导事件控制
	/// </summary>
	public static GuideControl guide;
	/// <summary>
	/// 离线事务控制
	/// </summary>
	public static GameOfflineControl offline;
	/// <summary>
	/// 键盘控制
	/// </summary>
	public static KeyboardControl keyboard;
	/// <summary>
	/// 游戏服务器连接
	/// </summary>
	public static GameServer server;
	/// <summary>
	/// 信息码控制
	/// </summary>
	public static InfoControl info;
	/// <summary>
	/// 客户端GM指令
	/// </summary>
	public static ClientGMControl clientGM;
	/// <summary>
	/// 角色数据版本升级
	/// </summary>
	public static PlayerVersionControl playerVersion;
	/// <summary>
	/// 数据构造注册
	/// </summary>
	public static GameDataRegister dataRegister;
}
