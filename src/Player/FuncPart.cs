using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 功能部件
/// Keeps the open functions (funcOpenSet) and the function tools. Tools are registered in construct
/// (by this part and by other parts) and get their data bound in setData: the stored tool data of the
/// same type and function, or fresh data from the tool when none is stored.
/// A function opens when every entry of its openConditions passes checkOneFuncCondition; the check runs
/// for all functions after the data is read, and for the functions that use one condition type when
/// checkFunctionsForCondition is called with that type.
/// </summary>
public class FuncPart:PlayerBasePart
{
	/** 分段排行默认每页显示数 */
	private const int SubsectionEachPageShowNum=20;

	/** 数据 */
	private FuncPartData _d;

	/** 功能插件组(key:插件类型&lt;&lt;32|功能ID) */
	private Dictionary<long,PlayerFuncTool> _funcTools=new Dictionary<long,PlayerFuncTool>();

	/** 插件注册顺序 */
	private List<PlayerFuncTool> _funcToolList=new List<PlayerFuncTool>();

	/** 物品容器组(key:功能ID) */
	private Dictionary<int,BaseItemContainerTool> _itemContainers=new Dictionary<int,BaseItemContainerTool>();

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(FuncPartData)data;

		foreach(PlayerFuncTool tool in _funcToolList)
		{
			bindToolData(tool);
		}
	}

	protected override BaseData createPartData()
	{
		return new FuncPartData();
	}

	public override void construct()
	{
		base.construct();

		//分段排行
		GSubsectionRankConfig.getGDic().forEachValue(config=>
		{
			PlayerSubsectionRankTool tool;
			registFuncTool(tool=new PlayerSubsectionRankTool(config.id));
			tool.bindPageShowTool(SubsectionEachPageShowNum);
		});
	}

	public override void dispose()
	{
		base.dispose();

		foreach(PlayerFuncTool tool in _funcToolList)
		{
			tool.dispose();
		}
	}

	public override void afterReadData()
	{
		base.afterReadData();

		checkFunctionsForCondition(-1);
	}

	//--插件--//

	/// <summary>
	/// 插件键
	/// </summary>
	private static long toolKey(int type,int funcID)
	{
		return ((long)type<<32) | (uint)funcID;
	}

	/// <summary>
	/// 注册功能插件
	/// </summary>
	public void registFuncTool(PlayerFuncTool tool)
	{
		long key=toolKey(tool.getType(),tool.getFuncID());

		PlayerFuncTool old;

		if(_funcTools.TryGetValue(key,out old))
		{
			_funcToolList.Remove(old);
		}

		tool.setMe(me);
		_funcTools[key]=tool;
		_funcToolList.Add(tool);

		//数据已在时直接绑定
		if(_d!=null)
		{
			bindToolData(tool);
		}
	}

	/// <summary>
	/// 绑定插件数据
	/// </summary>
	private void bindToolData(PlayerFuncTool tool)
	{
		long key=toolKey(tool.getType(),tool.getFuncID());

		FuncToolData data=_d.funcToolDatas.get(key);

		if(data!=null)
		{
			tool.setData(data);
		}
		else if(tool.newInitData())
		{
			_d.funcToolDatas.put(key,tool.getData());
		}
	}

	/// <summary>
	/// 获取功能插件
	/// </summary>
	public PlayerFuncTool getFuncTool(int type,int funcID)
	{
		PlayerFuncTool tool;

		_funcTools.TryGetValue(toolKey(type,funcID),out tool);

		return tool;
	}

	/// <summary>
	/// 获取排行插件
	/// </summary>
	public PlayerRankTool getRankTool(int funcID)
	{
		return (PlayerRankTool)getFuncTool(PlayerRankTool.ToolType,funcID);
	}

	/// <summary>
	/// 获取分段排行插件
	/// </summary>
	public PlayerSubsectionRankTool getSubsectionRankTool(int funcID)
	{
		return (PlayerSubsectionRankTool)getFuncTool(PlayerSubsectionRankTool.ToolType,funcID);
	}

	/// <summary>
	/// 获取通用排行插件
	/// </summary>
	public NormalRankTool getNormalRankTool(int funcID)
	{
		return (NormalRankTool)getFuncTool(NormalRankTool.ToolType,funcID);
	}

	/// <summary>
	/// 获取排行翻页显示插件
	/// </summary>
	public PlayerPageShowTool getPageShowTool(int funcID)
	{
		PlayerRankTool tool=getRankTool(funcID);

		return tool!=null ? tool.getPageShowTool() : null;
	}

	/// <summary>
	/// 获取分段排行翻页显示插件
	/// </summary>
	public PlayerSubsectionPageShowTool getSubsectionPageShowTool(int funcID)
	{
		PlayerSubsectionRankTool tool=getSubsectionRankTool(funcID);

		return tool!=null ? tool.getPageShowTool() : null;
	}

	/// <summary>
	/// 注册物品容器
	/// </summary>
	public void registItemContainerTool(BaseItemContainerTool tool)
	{
		_itemContainers[tool.getFuncID()]=tool;
	}

	/// <summary>
	/// 获取物品容器
	/// </summary>
	public BaseItemContainerTool getBaseItemContainerTool(int funcID)
	{
		BaseItemContainerTool tool;

		_itemContainers.TryGetValue(funcID,out tool);

		return tool;
	}

	//--功能开启--//

	/// <summary>
	/// 功能是否已开启
	/// </summary>
	public bool isFunctionOpen(int id)
	{
		return _d.funcOpenSet.contains(id);
	}

	/// <summary>
	/// 开启功能
	/// </summary>
	private void openFunc(int id)
	{
		if(_d.funcOpenSet.contains(id))
			return;

		_d.funcOpenSet.add(id);

		me.onFunctionOpen(id);
	}

	/// <summary>
	/// 检查开启条件中含某类型的未开功能(type为-1时检查全部),满足的开启
	/// </summary>
	public void checkFunctionsForCondition(int type)
	{
		if(_d==null)
			return;

		SList<int> opens=new SList<int>();

		FunctionConfig.getDic().forEachValue(config=>
		{
			if(_d.funcOpenSet.contains(config.id))
				return;

			int[][] conditions=config.openConditions;

			if(conditions==null || conditions.Length==0)
				return;

			if(type!=-1 && !hasConditionType(conditions,type))
				return;

			if(checkFuncConditions(conditions))
			{
				opens.add(config.id);
			}
		});

		for(int i=0,len=opens.size();i<len;++i)
		{
			openFunc(opens.get(i));
		}
	}

	/// <summary>
	/// 条件组是否含某类型
	/// </summary>
	private static bool hasConditionType(int[][] conditions,int type)
	{
		for(int i=0;i<conditions.Length;++i)
		{
			if(conditions[i]!=null && conditions[i].Length>0 && conditions[i][0]==type)
				return true;
		}

		return false;
	}

	/// <summary>
	/// 检查功能条件组(全部满足)
	/// </summary>
	private bool checkFuncConditions(int[][] conditions)
	{
		if(conditions==null)
			return true;

		for(int i=0;i<conditions.Length;++i)
		{
			if(!checkOneFuncCondition(conditions[i]))
				return false;
		}

		return true;
	}

	/// <summary>
	/// 检查单个功能条件(args[0]为条件类型);默认按角色条件检查
	/// </summary>
	protected virtual bool checkOneFuncCondition(int[] args)
	{
		return me.role.checkOneRoleCondition(args,false);
	}
}
