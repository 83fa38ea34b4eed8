using ShineEngine;

/// <summary>
/// 玩家部件基类
/// The player creates each part in registParts, links it with setMe, hands it its data with setData and then
/// drives it through the lifecycle: construct once, init, setData, afterReadData, afterReadDataSecond,
/// beforeLogin, onSecond every second, onDaily at each daily boundary, makePartData when saving, dispose.
/// The lifecycle methods here do nothing of their own; subclasses override the ones they need.
/// </summary>
public abstract class PlayerBasePart
{
	/// <summary>
	/// 所属玩家
	/// </summary>
	public Player me;

	/// <summary>
	/// 部件数据
	/// </summary>
	protected BaseData _data;

	/// <summary>
	/// 设置所属玩家
	/// </summary>
	public virtual void setMe(Player player)
	{
		me=player;
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	public virtual void setData(BaseData data)
	{
		_data=data;
	}

	/// <summary>
	/// 创建部件数据
	/// </summary>
	protected abstract BaseData createPartData();

	/// <summary>
	/// 创建新数据(新角色,离线创建);建出默认数据并设置
	/// </summary>
	public void newInitData()
	{
		BaseData data=createPartData();
		data.initDefault();
		setData(data);
	}

	/// <summary>
	/// 构造(注册之后调用一次)
	/// </summary>
	public virtual void construct()
	{

	}

	/// <summary>
	/// 初始化(每次登录前)
	/// </summary>
	public virtual void init()
	{

	}

	/// <summary>
	/// 析构(登出或重建玩家时)
	/// </summary>
	public virtual void dispose()
	{

	}

	/// <summary>
	/// 新角色创建时(数据已设置,afterReadData之前)
	/// </summary>
	public virtual void onNewCreate()
	{

	}

	/// <summary>
	/// 读完数据后
	/// </summary>
	public virtual void afterReadData()
	{

	}

	/// <summary>
	/// 读完数据后(所有部件afterReadData之后的第二轮)
	/// </summary>
	public virtual void afterReadDataSecond()
	{

	}

	/// <summary>
	/// 登录前(数据读完,进入游戏之前)
	/// </summary>
	public virtual void beforeLogin()
	{

	}

	/// <summary>
	/// 每秒调用
	/// </summary>
	public virtual void onSecond(int delay)
	{

	}

	/// <summary>
	/// 每天调用(跨过每日刷新时间点)
	/// </summary>
	public virtual void onDaily()
	{

	}

	/// <summary>
	/// 配置重载后
	/// </summary>
	public virtual void onReloadConfig()
	{

	}

	/// <summary>
	/// 功能开启
	/// </summary>
	public virtual void onFunctionOpen(int id)
	{

	}

	/// <summary>
	/// 功能关闭
	/// </summary>
	public virtual void onFunctionClose(int id)
	{

	}

	/// <summary>
	/// 活动开启
	/// </summary>
	public virtual void onActivityOpen(int id,bool atTime)
	{

	}

	/// <summary>
	/// 活动关闭
	/// </summary>
	public virtual void onActivityClose(int id,bool atTime)
	{

	}

	/// <summary>
	/// 活动重置
	/// </summary>
	public virtual void onActivityReset(int id,bool atTime)
	{

	}

	/// <summary>
	/// 构造数据前(写出数据前,把运行时状态写回数据)
	/// </summary>
	protected virtual void beforeMakeData()
	{

	}

	/// <summary>
	/// 派发事件(在所属玩家上)
	/// </summary>
	public void dispatch(int type)
	{
		me.dispatch(type);
	}

	/// <summary>
	/// 派发事件(在所属玩家上)
	/// </summary>
	public void dispatch(int type,object data)
	{
		me.dispatch(type,data);
	}

	/// <summary>
	/// 构造部件数据(保存用);返回部件当前持有的数据对象
	/// </summary>
	public BaseData makePartData()
	{
		beforeMakeData();

		return _data;
	}
}
