using ShineEngine;

/// <summary>
/// 游戏工厂(创建各控制与数据;热更层以HGameFactoryControl替换,返回H类)
/// </summary>
public abstract class GameFactoryControl
{
	//--主工程--//

	/// <summary>
	/// 本地存储
	/// </summary>
	public virtual LocalSaveControl createLocalSaveControl()
	{
		return new LocalSaveControl();
	}

	/// <summary>
	/// 声音控制
	/// </summary>
	public virtual GAudioControl createAudioControl()
	{
		return new GAudioControl();
	}

	/// <summary>
	/// 原生UI控制
	/// </summary>
	public virtual NativeUIControl createNativeUIControl()
	{
		return new NativeUIControl();
	}

	/// <summary>
	/// 登录前流程控制
	/// </summary>
	public virtual GMainLoginControl createMainLoginControl()
	{
		return new GMainLoginControl();
	}

	//--基础--//

	/// <summary>
	/// 基础逻辑
	/// </summary>
	public virtual BaseLogicControl createBaseLogicControl()
	{
		return new BaseLogicControl();
	}

	/// <summary>
	/// 配置控制
	/// </summary>
	public abstract GConfigControl createConfigControl();

	/// <summary>
	/// 配置读取数据
	/// </summary>
	public virtual ConfigReadData createConfigReadData()
	{
		return new GConfigReadData();
	}

	//--游戏--//

	/// <summary>
	/// 主控制
	/// </summary>
	public virtual GameMainControl createGameMainControl()
	{
		return new GameMainControl();
	}

	/// <summary>
	/// 角色(游戏层角色由热更层给出部件)
	/// </summary>
	public abstract Player createPlayer();

	/// <summary>
	/// UI控制
	/// </summary>
	public virtual GameUIControl createGameUIControl()
	{
		return new GameUIControl();
	}

	/// <summary>
	/// 场景控制
	/// </summary>
	public virtual SceneControl createSceneControl()
	{
		return new GSceneControl();
	}

	/// <summary>
	/// 角色本地存储
	/// </summary>
	public virtual PlayerSaveControl createPlayerSaveControl()
	{
		return new PlayerSaveControl();
	}

	/// <summary>
	/// 角色本地缓存数据
	/// </summary>
	public virtual ClientPlayerLocalCacheData createClientPlayerLocalCacheData()
	{
		return new ClientPlayerLocalCacheData();
	}

	/// <summary>
	/// 红点控制
	/// </summary>
	public virtual RedPointControl createRedPointControl()
	{
		return new RedPointControl();
	}

	/// <summary>
	/// 资源信息控制
	/// </summary>
	public virtual GameResourceInfoControl createGameResourceInfoControl()
	{
		return new GGameResourceInfoControl();
	}

	/// <summary>
	/// 引导事件控制
	/// </summary>
	public virtual GuideControl createGuideControl()
	{
		return new GuideControl();
	}

	/// <summary>
	/// 离线事务控制
	/// </summary>
	public virtual GameOfflineControl createGameOfflineControl()
	{
		return new GameOfflineControl();
	}

	/// <summary>
	/// 键盘控制
	/// </summary>
	public virtual KeyboardControl createKeyboardControl()
	{
		return new KeyboardControl();
	}

	/// <summary>
	/// 游戏服连接
	/// </summary>
	public virtual GameServer createGameServer()
	{
		return new GGameServer();
	}

	/// <summary>
	/// 信息码控制
	/// </summary>
	public virtual InfoControl createInfoControl()
	{
		return new InfoControl();
	}

	/// <summary>
	/// 客户端GM指令
	/// </summary>
	public virtual ClientGMControl createClientGMControl()
	{
		return new GClientGMControl();
	}

	/// <summary>
	/// 角色数据版本升级
	/// </summary>
	public virtual PlayerVersionControl createPlayerVersionControl()
	{
		return new GPlayerVersionControl();
	}

	/// <summary>
	/// 数据构造注册
	/// </summary>
	public virtual GameDataRegister createGameDataRegister()
	{
		return new GGameDataRegister();
	}

	/// <summary>
	/// 建筑与UI触摸开关
	/// </summary>
	public virtual GTouchControl createTouchControl()
	{
		return new GTouchControl();
	}

	/// <summary>
	/// 远程AI配置
	/// </summary>
	public virtual GAIConfigControl createAIConfigControl()
	{
		return new GAIConfigControl();
	}

	/// <summary>
	/// 热更层自己的控制(在框架各控制创建后调用)
	/// </summary>
	public virtual void createHotfixControls()
	{

	}
}
