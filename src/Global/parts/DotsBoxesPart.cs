/*
 * Player part for the dots-and-boxes event. It keeps the owning HPlayer from setMe and its
 * DotsBoxesPartData from setData, and at a level's end it turns the streak clovers won into event
 * tickets. levelResult needs setMe to have run first, since it reads hme's activity and role
 * parts. The lifecycle hooks do nothing.
 */
using ShineEngine;
using TriPeaks.Global;

/** 该文件为代码工具自动生成 重写部分功能*/
public class DotsBoxesPart:PlayerBasePart
{
	/// <summary>
	/// 连点成线活动id(关卡连胜星数换门票时判断的活动,同GameInnerRewardLogic)
	/// </summary>
	private const int DotsBoxesActivityId=56;
	
	/// <summary>
	/// 连点成线功能id(活动配置的id,同GameInnerRewardLogic)
	/// </summary>
	private const int DotsBoxesFunctionId=383;
	
	public HPlayer hme;
	
	/// <summary>
	/// 本次是否已弹出过礼包(主界面返回时重置)
	/// </summary>
	public bool isBundleShown;
	
	private DotsBoxesPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(DotsBoxesPartData)data;
	}
	
	public DotsBoxesPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new DotsBoxesPartData();
	}
	
	public override void init()
	{
		
	}
	
	public override void dispose()
	{
		
	}
	
	public override void afterReadData()
	{
		
	}

	public override void construct()
	{
		
	}

	protected override void beforeMakeData()
	{
		
	}

	public override void onFunctionOpen(int id)
	{
		
	}

	public override void onFunctionClose(int id)
	{
		
	}
	
	/// <summary>
	/// 关卡结算:活动可参与时,本关连胜得到的四叶草按活动的连胜倍率换成门票(门票数为四叶草数乘streakRatio,
	/// 与关内显示的门票数同一算法)
	/// </summary>
	public void levelResult(int rewardStreakClover)
	{
		if(!hme.hactivity.checkCanJoinActivityForG(DotsBoxesActivityId,false))
			return;
		
		// If the function id has no config, no tickets are given and nothing is logged.
		GActivityDotsBoxesConfig config=GActivityDotsBoxesConfig.getG(DotsBoxesFunctionId);
		
		if(config==null)
			return;
		
		// Example: 3 clovers with a streakRatio of 2 add 6 of the config's ticketCurrency, and 0
		// clovers add 0.
		hme.hrole.addCurrency(config.ticketCurrency,rewardStreakClover*config.streakRatio,ConstData.ADDITEM_WAY_DOTS_AND_BOX);
	}
}
