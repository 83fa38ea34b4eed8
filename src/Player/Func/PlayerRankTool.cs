/*
 * Tracks the player's own rank and rank value for one ranking function, in RankToolData bound by
 * the function part, and can own a page-show tool. Subclasses change the tool type, data type and
 * page-show tool through the protected constructor and the overridable factories.
 */
using ShineEngine;

/// <summary>
/// 角色排行插件(自己的名次与排行值,附翻页显示)
/// </summary>
public class PlayerRankTool:PlayerFuncTool
{
	/** 插件类型 */
	public const int ToolType=1;

	/** 数据 */
	protected RankToolData _d;

	/** 翻页显示 */
	private PlayerPageShowTool _pageShowTool;

	/** 自己的排行数据 */
	private PlayerRankData _rankData;

	public PlayerRankTool(int funcID):this(ToolType,funcID)
	{

	}

	/// <summary>
	/// Lets subclasses register under their own tool type while sharing this rank logic.
	/// </summary>
	protected PlayerRankTool(int type,int funcID):base(type,funcID)
	{

	}

	protected override void toSetData(FuncToolData data)
	{
		base.toSetData(data);

		_d=(RankToolData)data;
	}

	protected override FuncToolData createToolData()
	{
		return new RankToolData();
	}

	public override void onNewCreate()
	{
		base.onNewCreate();

		// newInitData binds the fresh data before calling this, so _d is already set; -1 marks not
		// ranked.
		_d.rank=-1;
		_d.value=0L;
	}

	/// <summary>
	/// 绑定翻页显示
	/// </summary>
	public void bindPageShowTool(int eachPageShowNum)
	{
		_pageShowTool=createPageShowTool(eachPageShowNum);
	}

	/// <summary>
	/// 创建翻页显示插件
	/// </summary>
	protected virtual PlayerPageShowTool createPageShowTool(int eachPageShowNum)
	{
		return new PlayerPageShowTool(getFuncID(),eachPageShowNum);
	}

	/// <summary>
	/// 翻页显示插件
	/// </summary>
	public PlayerPageShowTool getPageShowTool()
	{
		return _pageShowTool;
	}

	/// <summary>
	/// 自己的名次(-1为未上榜)
	/// </summary>
	public int getRank()
	{
		return _d!=null ? _d.rank : -1;
	}

	/// <summary>
	/// 自己的排行数据(无数据时null)
	/// </summary>
	public PlayerRankData getRankData()
	{
		if(_d==null)
			return null;

		if(_rankData==null)
		{
			_rankData=new PlayerRankData();
		}

		// One cached instance is refilled on every call, so an object returned earlier changes
		// along with it.
		_rankData.key=me.role.playerID;
		_rankData.rank=_d.rank;
		_rankData.value=_d.value;
		_rankData.showData=me.role.createRoleShowData();

		return _rankData;
	}
}
