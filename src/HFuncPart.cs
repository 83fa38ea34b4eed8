/*
 * Extends the function part: it registers ranking and dan-grading tools, records when each
 * function opens, and tracks which activities the player has joined. Opening a function stores its
 * open time, triggers any delayed hotfix download, and forwards the event to the game part that
 * owns that function. Extra open-condition types are checked against role, building and A/B test
 * data, and isFunctionOpen narrows the server's open set with per-function rules. joinFunc and
 * onActivityClose add and remove function ids in joinFuncSets, which the hasJoinFunc queries read.
 */
using ShineEngine;
using GamePlus.Analysis;
using GamePlus.Analysis.Interface;
using GamePlus.utils;
using src.hotfix.logUtils;
using TriPeaks.DebugToolUI.DebugLog;
using TriPeaks.UGUI;
using TriPeaks.UI;
using UnityEngine;

/// <summary>
/// 功能(玩家数据)
/// 功能开放相关内容除了通过此部件管理 还需要通过H_config_function表处理
/// </summary>
public class HFuncPart:FuncPart
{
	private HFuncPartData _d;
	public HPlayer hme;


	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	/** 设置数据 */
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(HFuncPartData)data;
	}

	public override void construct()
	{
		base.construct();

		// Each rank config gets exactly one tool: a NormalRankTool when isNormal is set, otherwise
		// a PlayerRankTool. Each tool is bound to that config's page size.
		NormalRankInfoConfig.getDic().forEachValue(v=>
		{
			if(v.isNormal)
			{
				NormalRankTool tool;
				me.func.registFuncTool(tool=new NormalRankTool(v.id));
				tool.bindPageShowTool(v.eachPageShowNum);
			}
			else
			{
				PlayerRankTool tool;
				me.func.registFuncTool(tool=new PlayerRankTool(v.id));
				tool.bindPageShowTool(v.eachPageShowNum);
			}
		});
		
		// Dan-grading tools are created only for subsection rank configs that need grading.
		// getDanGrading therefore returns null for the others.
		GSubsectionRankConfig.getGDic().forEachValue(config=>
		{
			if(config.needDanGrading)
			{
				PlayerDanGradingTool tool = new PlayerDanGradingTool(config.id);
				me.func.registFuncTool(tool);
			}
		});
	}

	protected override void beforeMakeData()
	{
		base.beforeMakeData();
	}

	public override void init()
	{
		base.init();
	}

	public override void dispose()
	{
		base.dispose();
	}

	public override void afterReadData()
	{
		base.afterReadData();
	}

	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);
		//设置功能开启时间
		FuncOpenData funcOpenData=new FuncOpenData();
		// Reopening a function overwrites its record, so openTime always reflects the latest open.
		funcOpenData.id=id;
		funcOpenData.openTime=me.getTimeMillis();
		_d.funcOpenDataMap.put(id,funcOpenData);
		
		//功能开启延迟热更
		GameC.resourceInfo.checkDelayHotfix(this.getBundleHotfixInfoID(id));
		
		// Only the listed function ids are forwarded to their owning parts. All other ids just get
		// the open-time record, the hotfix check and the saved flag below.
		switch (id)
		{
			case FunctionConfig.Function_BuildingSuitIncome:
			{
				hme.buildingItemSuitIncome.onFunctionOpen(id);
				break;
			}
			case FunctionConfig.Function_Moment:
			{
				hme.friendMoments.onFunctionOpen(id);
				break;
			}
			case FunctionConfig.DailyChallenge:
			{
				hme.dailyChallenge.onFunctionOpen(id);
				break;
			}
			case FunctionConfig.DriftingBottle:
			{
				hme.driftingBottle.onFunctionOpen(id);
				break;
			}
			case FunctionConfig.NPCInteractive:
			{
				hme.npcInteractive.onFunctionOpen(id);
				break;
			}
			case FunctionConfig.DiaryDaily:
			{
				hme.diaryDailyTask.onFunctionOpen(id);
				break;
			}
			case FunctionConfig.GrowthFoundType_Function:
			{
				// The growth fund is added to the new-function list and its own saved flag is set,
				// in addition to the generic flag below.
				PlayerUtil.NewOpenFunc.add(id);
				HGameC.playerSave.setBool("funeventgroup_open_"+id, true);
			}
				break;
			case FunctionConfig.Function_PersonalAdventure:
			{
				hme.personalAdventure.onFunctionOpen(id);
				break;
			}
			case FunctionConfig.Function_Month_Card_Hot: 
			{
				hme.other. onFunctionOpen(id);
				break;
			}
		}
		
		// Set for every opened id, so the saved data remembers which functions have opened.
		HGameC.playerSave.setBool("function_open_" + id, true);
	}

	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}

	public override void onActivityClose(int id, bool atTime)
	{
		base.onActivityClose(id, atTime);

		// Closing an activity drops its function from the joined set, so the player has to join
		// again next time.
		int functionID = GActivityConfig.getG(id).functionID;
		_d.joinFuncSets.remove(functionID);
	}

	/** 获取数据显示接口 */
	public HFuncPartData getHPartData()
	{
		return _d;
	}

	/** 创建部件数据 */
	protected override BaseData createPartData() {return new HFuncPartData();}

	/** 获取 冠军系统 */
	public OperationsActivity1Tool getOperationsActivity1Tool(int funcID)
	{
		return (OperationsActivity1Tool)getFuncTool(FuncToolType.TaoFamousManager,funcID);
	}
	
	/** 获取 兑换商店 */
	public ExchangeShopTool getExchangeShopTool(int funcID)
	{
		return (ExchangeShopTool)getFuncTool(FuncToolType.ExchangeShop,funcID);
	}
	
	//--逻辑数据--//

	public IntSet funcTempObstructSet = new IntSet();

	protected override bool checkOneFuncCondition(int[] args)
	{
		// The base result is used only for condition types not handled in this switch. Each
		// handled type returns its own check directly.
		bool b = base.checkOneFuncCondition(args);

		switch(args[0])
		{
			case FunctionCheckConditionType.CheckBuildingNormalLevel:
			{
				// Passes when the role's normal level is at least the required value in args[1].
				return hme.hrole.getNormalLeveLevel() >= args[1];
			}
			case FunctionCheckConditionType.CheckNotAbDelay:
			{
				return hme.hrole.getHPartData().abnTest != args[1];
			}
			case FunctionCheckConditionType.CheckAbTest:
			{
				return hme.hrole.getHPartData().abnTest == args[1];
			}
			case FunctionCheckConditionType.CheckHasBuilding:
			{
				return hme.building.getHPartData().completeSets.contains(args[1]);
			}
			case FunctionCheckConditionType.CheckNotCompleteFunction:
			{
				// Passes only while the function in args[1] is not yet open, which lets one
				// function stay available until another one opens.
				return !this.isFunctionOpen(args[1]);
			}
			case FunctionCheckConditionType.CheckNotNewAbTest:
			{
				return hme.hrole.getHPartData().newAbnTest != args[1];
			}
			case FunctionCheckConditionType.CheckNewAbTest:
			{
				return hme.hrole.getHPartData().newAbnTest == args[1];
			}
		}
		
		return b;
	}

	public override void onSecond(int delay)
	{
		base.onSecond(delay);
	}

	/// <summary>
	///  这个函数不处理 默认功能开启都是用服务器推送  有客户端自己需要操作的 则重写 自己方法
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public bool isFunctionOpen(int id)
	{
		// Starts from the server-pushed open set. The branches below can only narrow that result,
		// except the background-3 branch, which can return early.
		bool b=_d.funcOpenSet.contains(id);
		
		//有组合礼包
		if (id == FunctionConfig.Function_Combination_Package)
		{
			// The combination package counts as open only when at least one gift pack group
			// function exists.
			b = b && hme.operationsActivity1.getGiftPackGroupFunctionList().length() > 0;
		}
		//成长计划
		else if (id == FunctionConfig.GrowthFoundType_Function)
		{
			// The growth fund counts as closed once the number of growth rewards equals the number
			// of growth fund configs, meaning every tier has been claimed.
			if (b)
			{
				// 用GGrowthFoundConfig配置，进行判定
				b = GGrowthFoundConfig.getGDic().length() != hme.store.getHPartData().growthReward.length();
			}
		}
		else if(id == FunctionConfig.FunEventGroupOfBACKGROUND3)
		{
			if (b)
			{
				// Returns the lobby-display check directly, so the phased-award check below is
				// skipped for this id.
				return hme.funEventGroup.isEventShowLobby(FunctionConfig.FunEventGroupOfBACKGROUND3);
			}
		}

		// A function with a phased-award config closes after all of its phases have been received.
		if (GPhasedAwardConfig.getG(id) != null)
		{
			b = b && !hme.phasedAward.IsReceiveAll(id);
		}
			
		return b;
	}
	
	/// <summary>
	/// 获取周段位功能对象
	/// </summary>
	/// <param name="funcId"></param>
	/// <returns></returns>
	public PlayerDanGradingTool getDanGrading(int funcId)
	{
		return (PlayerDanGradingTool)getFuncTool(FuncToolType.DanGrading,funcId);
	}
	
	/// <summary>
	/// 当前所在段位
	/// </summary>
	/// <param name="funcId"></param>
	/// <returns></returns>
	public int getCurDanGrading(int funcId)
	{
		// Returns -1 when no dan-grading tool exists for this function.
		if (getDanGrading(funcId) != null)
		{
			return getDanGrading(funcId).getCurDanGrading();
		}

		return -1;
	}
	
	/// <summary>
	/// 上周所在段位
	/// </summary>
	/// <param name="funcId"></param>
	/// <returns></returns>
	public int getLastDanGrading(int funcId)
	{
		if (getDanGrading(funcId) != null)
		{
			return getDanGrading(funcId).getLastDanGrading();
		}
		
		return -1;
	}
	
	/** 参加功能 */
	public void joinFunc(int activityID)
	{
		// Joining requires being online. checkOnline is passed true, and the method returns before
		// any state changes when the check fails.
		if(!hme.hsystem.checkOnline(true))
			return;
		
		int functionID=GActivityConfig.getG(activityID).functionID;

		// The function is marked as joined before the server replies to the request.
		_d.joinFuncSets.add(functionID);

		me.send(JoinFuncRequest.create(activityID));
		
		GamePlusLog.Instance.GpLogActivityJoinClick(functionID);
	}

	
	public bool hasJoinFuncByAcId(int activityId)
	{
		if(activityId<=0)
			return false;

		GActivityConfig config = GActivityConfig.getG(activityId);

		// Activities with needJoin unset count as joined. Any id of zero or below returns false.
		return !config.needJoin || _d.joinFuncSets.contains(config.functionID);
	}
	
	public bool hasJoinFuncByFuncId(int functionId)
	{
		if(functionId<=0)
			return false;
		
		// The function id is mapped to its activity id. A result of zero or below makes
		// hasJoinFuncByAcId return false.
		int acId = GActivityConfig.getIDByFunctionID(functionId);
		
		return hasJoinFuncByAcId(acId);
	}

	/// <summary>
	///  各个功能开启后预下载内容设置  预处理热更ASB 通过表格 H_config_function 关联
	/// </summary>
	/// <param name="functionId"></param>
	/// <returns></returns>
	public int getBundleHotfixInfoID(int functionId)
	{
		return GFunctionConfig.getG(functionId).bundleHotfixInfoID;
	}
}
