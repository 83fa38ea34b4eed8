using ShineEngine;

/// <summary>
/// 玩家功能插件基类
/// A tool belongs to one function (funcID) and has a type; the func part keeps it and binds its data
/// (stored in FuncPartData by type and funcID) when the part's data is set.
/// </summary>
public abstract class PlayerFuncTool
{
	/** 所属玩家 */
	public Player me;

	/** 插件类型 */
	protected int _type;

	/** 功能ID */
	protected int _funcID;

	/** 插件数据 */
	private FuncToolData _toolData;

	public PlayerFuncTool(int type,int funcID)
	{
		_type=type;
		_funcID=funcID;
	}

	/// <summary>
	/// 插件类型
	/// </summary>
	public int getType()
	{
		return _type;
	}

	/// <summary>
	/// 功能ID
	/// </summary>
	public int getFuncID()
	{
		return _funcID;
	}

	/// <summary>
	/// 设置所属玩家
	/// </summary>
	public void setMe(Player player)
	{
		me=player;
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	public void setData(FuncToolData data)
	{
		_toolData=data;

		toSetData(data);
	}

	/// <summary>
	/// 获取数据
	/// </summary>
	public FuncToolData getData()
	{
		return _toolData;
	}

	/// <summary>
	/// 设置数据(子类取自己类型的数据)
	/// </summary>
	protected virtual void toSetData(FuncToolData data)
	{

	}

	/// <summary>
	/// 创建插件数据;返回null的插件没有本地默认数据,只用读到的数据
	/// </summary>
	protected virtual FuncToolData createToolData()
	{
		return null;
	}

	/// <summary>
	/// 创建新数据(没有存储数据时),返回是否创建了
	/// </summary>
	public bool newInitData()
	{
		FuncToolData data=createToolData();

		if(data==null)
			return false;

		data.initDefault();
		setData(data);
		onNewCreate();

		return true;
	}

	/// <summary>
	/// 新创建时(数据刚建出)
	/// </summary>
	public virtual void onNewCreate()
	{

	}

	/// <summary>
	/// 析构(所属功能部件析构时)
	/// </summary>
	public virtual void dispose()
	{

	}
}
