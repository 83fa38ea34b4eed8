/*
 * Client-side state for a treasure-digging maze activity. It keeps one ExcavateMazeData per
 * function id in _d.funcMap and resets it when the activity opens. It sends dig and prop requests,
 * writes the server's results into the grid, reward pool and progress fields, then dispatches game
 * events so listeners can redraw. Black-hole and reward grid refreshes are held back instead of
 * applied at once; callers later apply them through GetBlackHoleDatas, BlackHoleUpdate,
 * RemoveBlackHoleDatas and RefreshRewardUpdate. The later methods assemble analytics records, each
 * sent twice: once with EventConst keys via LogEvent and once with ItemLogUtils keys via
 * LogEventThinkData.
 */
using src.hotfix.logUtils;
using hotfix;
using GamePlus.Analysis;
using System.Collections.Generic;
using ShineEngine;
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// 挖宝小游戏
/// </summary>
public class ExcavateMazePart:PlayerBasePart
{
	/** 对应角色 */
	public HPlayer hme;
    /** 【功能Id索引】 hashMap is ExcavateMazeData 角色身上挖宝小游戏 functionMap<functionId,excavateMazeData>*/
    private ExcavateMazePartData _d;
    /// <summary>
    /// 飞出去的格子奖励（因为使用道具打开格子，有飞出去的动画，这时数据已经刷新）
    /// </summary>
    private SList<ExcavateMazeGridData[][]> blackHoleDatas;
    /// <summary>
    /// 刷新奖励格子数据缓存
    /// </summary>
    private ExcavateMazeGridData[][] _refreshRewardDatas;

	public override void setMe(Player player)
	{
		base.setMe(player);
        // A direct cast, so a player that is not an HPlayer throws InvalidCastException here.
        hme = (HPlayer)player;
    }

	public override void setData(BaseData data)
	{
		base.setData(data);

		// Direct cast; the data passed in must be an ExcavateMazePartData, as createPartData
		// builds.
		_d=(ExcavateMazePartData)data;
	}

	public ExcavateMazePartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new ExcavateMazePartData();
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

	public override void onActivityOpen(int id,bool atTime)
	{
		base.onActivityOpen(id, atTime);

		// The map and main config are keyed by the activity config's functionID, not by the
		// activity id passed in. Without a main config for the role's test type, the function is
		// left untouched.
		int activityID = GActivityConfig.getG(id).functionID;
		if(GExcavateMazeMainConfig.getG(hme.hrole.getNewAbnTestType(),activityID)==null)
        {
			return;
        }

		// Creating a default entry here means later lookups for this function id find data instead
		// of returning early.
		ExcavateMazeData data = _d.funcMap.get(activityID);

		if (data == null)
		{
			data = new ExcavateMazeData();
			data.initDefault();
			_d.funcMap.put(activityID,data);
		}

		// Each activity open clears rounds, counters, progress, reward sets and pool. The grid
		// becomes an empty outer array, so GetGridData returns null until a refresh supplies a
		// grid.
		data.rounds = 0;
		data.digConsume = 0;
		data.allExcavateNum = 0;
		/** 进度奖励索引 */
		data.progressRewardIndex = 0;
		/** 进度奖励轮数 */
		data.progressRewardRounds = 0;
		/** 完成奖励列表(服务器列表：8轮奖励、15轮奖励) */
		data.roundsRewardList.clear();
		/** 奖励池列表 */
		data.poolList.clear();
		/** 格子物品信息 */
		data.gridS = new ExcavateMazeGridData[0][];
	}

	/// <summary>
	/// 客户端得到当前消耗
	/// </summary>
	public int GetCurrCost(int funcId)
	{
		// Expects both the function's data and its main config to exist. The round is clamped to
		// the last cost entry: with costs {10,20,30}, round 0 costs 10 and round 5 uses index 2,
		// costing 30.
		ExcavateMazeData excavateMazeData = _d.funcMap.get(funcId);
		int[] costs = GExcavateMazeMainConfig.getG(hme.hrole.getNewAbnTestType(), funcId).energyCost;

		int index = Mathf.Min(excavateMazeData.rounds, costs.Length - 1);
		return costs[index];
	}

	/// <summary>
	/// 获取当前挖矿到达的进度奖励轮数：8-15 红点表示第15轮可以领取
	/// </summary>
	public int GetCurRewardRound(int funcId)
    {
		// Returns 0 when the function has no data.
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return 0;
		return data.progressRewardRounds;
    }

	/// <summary>
	/// 获取当前挖矿到达的进度奖励索引
	/// </summary>
	public int GetCurRewardIndex(int funcId)
    {
		// Returns 0 when the function has no data.
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return 0;
		return data.progressRewardIndex;
    }

	/// <summary>
	/// 是否可以领取8轮奖励
	/// </summary>
	public bool IsRoundsRewardFinish(int funcId, int score)
	{
		// The value passed as score is tested for membership in the server's set of claimed round
		// rewards; no data gives false.
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return false;

		IntSet roundsRewardList = data.roundsRewardList;
		return roundsRewardList.contains(score);
	}

	/// <summary>
	/// 发送领取轮数奖励请求
	/// </summary>
	/// <param name="funcId">活动functionId</param>
	/// <param name="score">索引</param>
	public void SendExcavateMazeGotReward(int funcId, int score)
    {
	
	}

	/// <summary>
	/// 服务端返回领取轮数奖励结果
	/// </summary>
	/// <param name="funcId">活动functionId</param>
	/// <param name="progressRewardIndex">进度奖励索引</param>
	/// <param name="list">轮数奖励列表</param>
	public void OnExcavateMazeGotRewardResult(int funcId, int progressRewardIndex, IntSet list)
    {
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return;

		// The previous index is kept in beforeRewardIndex before it is overwritten, so callers can
		// compare old and new. Claiming also zeroes the progress rounds, and the server's set
		// replaces the stored one.
		beforeRewardIndex = data.progressRewardIndex;
		data.progressRewardIndex = progressRewardIndex;
		data.progressRewardRounds = 0;
		data.roundsRewardList = list;
	}

	/// <summary>
	/// 服务端重置卡牌奖励后返回
	/// </summary>
	/// <param name="funcId">活动functionId</param>
	/// <param name="rounds">重置时的轮数</param>
	/// <param name="listPool">奖励池列表</param>
	/// <param name="progressRewardRounds">进度奖励轮数</param>
	public void OnExcavateMazeResetRewardPool(int funcId, int rounds, SList<ExcavateMazeRewardData> listPool, int progressRewardRounds)
	{
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return;

		// beforeRounds saves the old progressRewardRounds, not the old rounds value, before the
		// server values are written.
		beforeRounds   = data.progressRewardRounds;
		data.progressRewardRounds = progressRewardRounds;
		data.rounds = rounds;
		data.poolList = listPool;

		//调试信息刷新
		hme.dispatch(GameEventType.ExcavateMazeDebugUpdate, null);
	}

	/// <summary>
	/// 获取挖矿数据
	/// </summary>
	public ExcavateMazeGridData GetGridData(int funcId, int x, int y)
	{
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return null;

		// x selects the outer array and y the inner one. A coordinate past the end on either axis
		// gives null rather than throwing.
		if (x >= data.gridS.Length)
			return null;

		if (y >= data.gridS[x].Length)
			return null;

		return data.gridS[x][y];
	}

	/// <summary>
	/// 发起挖矿
	/// </summary>
	/// <param name="funcId">活动functionId参数</param>
	/// <param name="x">x坐标</param>
	/// <param name="y">y坐标</param>
	public void SendExcavateMazeExcavate(int funcId, int x, int y)
	{
		// Positions travel as key = x, value = y. Results use the same packing to index
		// gridS[key][value].
		DIntData pos = new DIntData();
		pos.key = x;
		pos.value = y;
		hme.send(ExcavateMazeExcavateRequest.create(funcId,pos), false);
	}

	/// <summary>
	/// 挖矿成功返回数据
	/// </summary>
	public void OnExcavateMazeExcavateResult(int funcId, int type, DIntData pos, ExcavateMazeGridData gridData,
		int allExcavateNum, int currExcavateNum)
	{
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return;

		// Only the dug cell is replaced. Its reward is then removed from the pool, so
		// GetRewardCount drops before listeners receive the event.
		data.gridS[pos.key][pos.value] = gridData;
		data.allExcavateNum = allExcavateNum;
		data.currExcavateNum = currExcavateNum;

		RemovePool(funcId, gridData.reward.index);

		hme.dispatch(GameEventType.ExcavateMazeExcavateResult, new ExcavateMazeEventInfo()
		{

			type = type,
			funcId = funcId,
			x = pos.key,
			y = pos.value,
			GridData = gridData
		});
	}

	/// <summary>
	/// 删除池列表奖
	/// </summary>
	private void RemovePool(int funcId, int index)
    {
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return;

		// Removes the first pool entry with a matching index and stops. A missing index leaves the
		// pool unchanged.
		for(int i=0;i< data.poolList.Count;i++)
        {
			var d= data.poolList[i];
			if(d.index == index)
            {
				data.poolList.remove(i);
				break;
            }
        }
    }

	/// <summary>
	/// 统计能拿到的道具的个数
	/// </summary>
	public int GetRewardCount(int funcId)
	{
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return 0;

		int num = 0;
		// Counts pool entries whose item config has itemType 4 or 5. Entries with no item config
		// are skipped.
		for(int i=0;i< data.poolList.Count;i++)
        {
			GExcavateMazeItemConfig itemConfig = GExcavateMazeItemConfig.getG(data.poolList[i].id);
			if(itemConfig!=null)
            {
				if (itemConfig.itemType == 5|| itemConfig.itemType == 4)
				{
					num++;
				}
			}			
        }
		
		return num;
	}

	public void SendExcavateMazeUseProp(int funcId, int x, int y, int propId)
	{
		// Packs the position the same way as SendExcavateMazeExcavate and adds the prop id.
		DIntData pos = new DIntData();
		pos.key = x;
		pos.value = y;
		hme.send(ExcavateMazeUsePropRequest.create(funcId, pos, propId), false);
	}

	/// <summary>
	/// 刷新格子数据
	/// </summary>
	/// <param name="type">刷新类型</param>
	/// <param name="allExcavateNum">总开掘次数</param>
	/// <param name="currExcavateNum">本轮开掘次数</param>
	public void OnExcavateMazeRefreshGrid(int funcId, int type, ExcavateMazeGridData[][] datas,
		int allExcavateNum, int currExcavateNum)
	{
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return;

		// Counters are updated for every refresh type, including the buffered ones.
		data.allExcavateNum = allExcavateNum;
		data.currExcavateNum = currExcavateNum;

		//飞出：缓第一轮掘开最后一个格子之后要显示的内容（否则飞出去的也变了）
		if (type == IndieFunConst.Excavate_Maze_Refresh_Type_BlackHole)
        {
			// Created on the first black-hole refresh.
			if(blackHoleDatas==null)
            {
				blackHoleDatas = new SList<ExcavateMazeGridData[][]>();
			}
			// The live grid is not changed for this type. The new grid waits on the stack until
			// BlackHoleUpdate applies it.
			blackHoleDatas.add(datas);
		}
        else if(type== IndieFunConst.Excavate_Maze_Refresh_Type_Reward)
        {
			// Deferred until RefreshRewardUpdate. The live grid keeps showing the old cells
			// meanwhile.
			_refreshRewardDatas = datas;
        }
		else if (type == IndieFunConst.Excavate_Maze_Refresh_Type_Reset)
		{
			// Reset and any other type replace the grid at once. The event below fires for all
			// types, so listeners use type to decide what to do.
			data.gridS = datas;
		}
		else
        {
			data.gridS = datas;
        }

		hme.dispatch(GameEventType.ExcavateMazeRefreshGrid, new ExcavateMazeEventInfo()
		{
			type = type,
			funcId = funcId
		});
	}

	/// <summary>
	/// 获取黑洞
	/// </summary>
	public ExcavateMazeGridData[][] GetBlackHoleDatas()
	{
		// Returns the newest pending black-hole grid without removing it, or null when none is
		// pending.
		if (blackHoleDatas == null || blackHoleDatas.Count <= 0)
			return null;

		return blackHoleDatas[blackHoleDatas.Count-1];
	}

	/// <summary>
	/// 移除黑洞
	/// </summary>
	public void RemoveBlackHoleDatas()
	{
		if (blackHoleDatas == null || blackHoleDatas.Count <= 0)
			return ;

		// Pops the newest entry, the same one GetBlackHoleDatas returns, so read it before
		// removing.
		blackHoleDatas.remove(blackHoleDatas.Count - 1);
	}

	/// <summary>
	/// 刷新黑洞数据
	/// </summary>
	public void BlackHoleUpdate(int funcId,ExcavateMazeGridData[][] datas)
    {
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return;

		// A null grid, such as GetBlackHoleDatas returns when nothing is pending, leaves the
		// current grid unchanged.
		if (datas!=null)
        {
			data.gridS = datas;
        }	
	}

	/// <summary>
	/// 刷新奖励格子
	/// </summary>
	public void RefreshRewardUpdate(int funcId)
    {
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
		{
			// Logs an error and drops the call; any buffered reward grid stays pending.
			Ctrl.errorLog("挖宝奖励格子没有刷新,格子数据错误_funcId:"+ funcId);
			return;
        }
			
		if (_refreshRewardDatas != null)
		{
			// After the buffered grid is applied, every dug cell with a reward id above 0 has its
			// reward removed from the pool, keeping the pool in step with what the grid shows.
			// Each cell is expected to be non-null.
			data.gridS = _refreshRewardDatas;
			for (int i = 0; i < data.gridS.Length; i++)
            {
                for (int j = 0; j < data.gridS[i].Length; j++)
                {
                    var grid = data.gridS[i][j];
                    if (grid.isDig)
                    {
                        if (grid.reward.id > 0)
                        {
                            //移除奖池
							RemovePool(funcId, grid.reward.index);
						}
					}
				}
            }

			hme.dispatch(GameEventType.ExcavateMazeRefreshGrid, new ExcavateMazeEventInfo()
			{
				type = IndieFunConst.Excavate_Maze_Refresh_Type_Reward,
				funcId = funcId
			});
			// Cleared after the event, so repeated calls do nothing until another reward refresh
			// arrives.
			_refreshRewardDatas = null;
		}		
	}

	/// <summary>
	/// 检测体力
	/// </summary>
	public bool CheckExcavatePhy(int funcId)
	{
		// False when the main config is missing. Otherwise compares the energy currency with the
		// current cost: with cost 20, holding 19 gives false and holding 20 gives true.
		GExcavateMazeMainConfig config = GExcavateMazeMainConfig.getG(hme.hrole.getNewAbnTestType(), funcId);
		if (config == null)
			return false;

		int cost = GetCurrCost(funcId);

		if (HGameC.player.role.getCurrency(config.energyCurrency) >= cost)
			return true;

		return false;
	}

	/// <summary>
	/// 检测指定引导是否完成
	/// </summary>
	public bool IsGuideFinish(int itemType)
    {
		//引导完成否
		switch (itemType)
		{
			case IndieFunConst.Excavate_Maze_Item_Type_RandomProp:
				// A guide counts as finished when its stored keep value is 0. Item types not
				// listed give false.
				return HGameC.player.system.getKeepInt(920002) == 0;
			case IndieFunConst.Excavate_Maze_Item_Type_Stage:
				return HGameC.player.system.getKeepInt(920003) == 0;
			case IndieFunConst.Excavate_Maze_Item_Type_Reward:
				return HGameC.player.system.getKeepInt(920004) == 0;
			case IndieFunConst.Excavate_Maze_Item_Type_Hole:
				return HGameC.player.system.getKeepInt(920005) == 0;
			default:
				return false;

		}
	}

	/// <summary>
	/// Records a dig that used a reward list supplied by the caller. The barrier tallies come from
	/// the current grid, so it should run while the listed cells still hold their barrier state.
	/// </summary>
	public void ExcavatePlayPropPoint(int funcId, bool isProp, int propId, int itemNum, SList<DIntData> itemList, SList<ItemData> rewardList)
	{	
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return;

		GExcavateMazeMainConfig mainConfig = GExcavateMazeMainConfig.getG(hme.hrole.getNewAbnTestType(), funcId);
		// The remaining energy is read once and reported in both records.
		long energyCurrency = hme.hrole.getCurrency(mainConfig.energyCurrency);

		int propType = 0;
		string propRemain = string.Empty;
		int itemBigCount = itemNum;
		//使用道具
		if (propId > 0)
		{
			GExcavateMazePropConfig propConfig = GExcavateMazePropConfig.getG(propId);
			propType = propConfig.propType;
			// Reported as "itemId:count", using the prop config's first argument as the item id
			// and the bag count of that item.
			propRemain = string.Format("{0}:{1}", propConfig.arg[0], hme.bag.getItemNum(propConfig.arg[0]));
		}

		string rewardStr = string.Empty;
		SList<int> chain = new SList<int>();
		SList<int> stone = new SList<int>();
		SList<int> hole = new SList<int>();
		//锁链、山体、空洞
		if (itemList != null)
		{
			for (int i=0;i< itemList.Count;i++)
			{
				DIntData pos = itemList[i];
				// For each listed cell with a barrier, the hits left are the config's first
				// argument minus the barrier's excavateNum: 3 minus 1 gives 2. Without a config it
				// is 0. Barrier types other than stone, chain and hole are not reported.
				ExcavateMazeGridData gridData = data.gridS[pos.key][pos.value];
				if (gridData.barrier.id > 0 || gridData.barrier.type > 0)
				{
					GExcavateMazeBarrierConfig barrierConfig = GExcavateMazeBarrierConfig.getG(gridData.barrier.id);
					int num = 0;
					if (barrierConfig != null)
					{
						if (barrierConfig.arg.Length > 0 && barrierConfig.arg.Length > 0)
						{
							num = barrierConfig.arg[0] - gridData.barrier.excavateNum;
						}
					}

					switch (gridData.barrier.type)
					{
						case IndieFunConst.Excavate_Maze_Barrier_Type_Stage:
							stone.add(num);
							break;
						case IndieFunConst.Excavate_Maze_Barrier_Type_Chain:
							chain.add(num);
							break;
						case IndieFunConst.Excavate_Maze_Barrier_Type_Hole:
							hole.add(num);
							break;
						default:
							break;
					}
				}
			}
		}

		//奖励统计:奖励轮数：使用 ；代替
		if (rewardList != null)
		{
			// Builds an "id:num," string from the supplied rewards; a null list leaves the string
			// empty.
			rewardStr = GetRewardStr(rewardList);
		}

		// The round is reported 1-based (rounds + 1), and the energy cost is the current cost at
		// logging time. The second record has no hole field and sends rewards as an item array.
		EventTracker.Instance().
			Add(EventConst.consume_energy, GetCurrCost(funcId)).
			Add(EventConst.remain_energy, energyCurrency).
			Add(EventConst.is_props_use, isProp).
			Add(EventConst.props_type, propType).
			Add(EventConst.props_remain, propRemain).
			Add(EventConst.dig_round, data.rounds + 1).
			Add(EventConst.dig_round_times, data.currExcavateNum).
			Add(EventConst.dig_lattice_num, itemBigCount).
			Add(EventConst.total_time, data.allExcavateNum).
			Add(EventConst.dig_reward, rewardStr).
			Add(EventConst.dig_chain, chain.getArr()).
			Add(EventConst.dig_stone, stone.getArr()).
			Add(EventConst.dig_hole, hole.getArr()).LogEvent(EventConst.dig_treasure_play);

		EventTracker.Instance().
			Add(ItemLogUtils.consume_energy, GetCurrCost(funcId)).
			Add(ItemLogUtils.remain_energy, energyCurrency).
			Add(ItemLogUtils.is_props_use, isProp).
			Add(ItemLogUtils.props_type, propType).
			Add(ItemLogUtils.props_remain, propRemain).
			Add(ItemLogUtils.dig_round, data.rounds + 1).
			Add(ItemLogUtils.dig_round_times, data.currExcavateNum).
			Add(ItemLogUtils.dig_lattice_num, itemBigCount).
			Add(ItemLogUtils.total_time, data.allExcavateNum).
			Add(ItemLogUtils.reward_array, ItemLogUtils.GetItemArrayByReward(rewardList)).
			Add(ItemLogUtils.dig_chain, chain.getArr()).
			Add(ItemLogUtils.dig_stone, stone.getArr()).LogEventThinkData(EventConst.dig_treasure_play);
	}

	/// <summary>
	/// Like ExcavatePlayPropPoint, but the rewards are taken from the grid: only opened type-5
	/// rewards on listed cells count, each expanded through the item config's first argument.
	/// </summary>
	public void ExcavatePlayPoint(int funcId, bool isProp, int propId, int itemNum, SList<DIntData> itemList)
    {
		ExcavateMazeData data = _d.funcMap.get(funcId);
		if (data == null)
			return;

		GExcavateMazeMainConfig mainConfig = GExcavateMazeMainConfig.getG(hme.hrole.getNewAbnTestType(), funcId);
		long energyCurrency = hme.hrole.getCurrency(mainConfig.energyCurrency);

		int propType = 0;
		string propRemain = string.Empty;
		int itemBigCount = itemNum;
		//使用道具
		if (propId > 0)
        {
			GExcavateMazePropConfig propConfig = GExcavateMazePropConfig.getG(propId);
			propType = propConfig.propType;
			propRemain = string.Format("{0}:{1}", propConfig.arg[0], hme.bag.getItemNum(propConfig.arg[0]));
        }

		string rewardStr = string.Empty;
		SList<int> chain = new SList<int>();
		SList<int> stone = new SList<int>();
		SList<int> hole = new SList<int>();
		List<object> thinkData = new List<object>();
		//锁链、山体、空洞
		if(itemList!=null)
        {
			for (int i=0;i< itemList.Count;i++)
			{
				DIntData pos = itemList[i];
				ExcavateMazeGridData gridData = data.gridS[pos.key][pos.value];
				if (gridData.barrier.id > 0 || gridData.barrier.type>0)
                {
					GExcavateMazeBarrierConfig barrierConfig = GExcavateMazeBarrierConfig.getG(gridData.barrier.id);
					int num = 0;
					if (barrierConfig != null)
					{
						if (barrierConfig.arg.Length > 0)
						{
							num = barrierConfig.arg[0] - gridData.barrier.excavateNum;
						}
					}

					switch (gridData.barrier.type)
                    {
						case IndieFunConst.Excavate_Maze_Barrier_Type_Stage:
							stone.add(num);
							break;
						case IndieFunConst.Excavate_Maze_Barrier_Type_Chain:
							chain.add(num);
							break;
						case IndieFunConst.Excavate_Maze_Barrier_Type_Hole:
							hole.add(num);
							break;
						default:
							break;
                    }
                }

				if (gridData.reward.id >0 && gridData.reward.type == 5)
                {
					if(gridData.reward.isOpen)
                    {
						GExcavateMazeItemConfig itemConfig = GExcavateMazeItemConfig.getG(gridData.reward.id);
						// Each reward is appended after a comma, so the string starts with one:
						// one reward with items 101x2 yields ",101:2,".
						rewardStr =string.Format("{0},{1}", rewardStr, GetRewardStrByRewardId(itemConfig.arg[0]));
						thinkData.AddRange(ItemLogUtils.GetItemArrayByReward(itemConfig.arg[0]));
					}
					
				}
			}
		}

		EventTracker.Instance().
			Add(EventConst.consume_energy, GetCurrCost(funcId)).
			Add(EventConst.remain_energy, energyCurrency).
			Add(EventConst.is_props_use, isProp).
			Add(EventConst.props_type, propType).
			Add(EventConst.props_remain, propRemain).
			Add(EventConst.dig_round, data.rounds + 1).
			Add(EventConst.dig_round_times, data.currExcavateNum).
			Add(EventConst.dig_lattice_num, itemBigCount).
			Add(EventConst.total_time, data.allExcavateNum).
			Add(EventConst.dig_reward, rewardStr).
			Add(EventConst.dig_chain, chain.getArr()).
			Add(EventConst.dig_stone, stone.getArr()).
			Add(EventConst.dig_hole, hole.getArr()).LogEvent(EventConst.dig_treasure_play);

		EventTracker.Instance().
			Add(ItemLogUtils.consume_energy, GetCurrCost(funcId)).
			Add(ItemLogUtils.remain_energy, energyCurrency).
			Add(ItemLogUtils.is_props_use, isProp).
			Add(ItemLogUtils.props_type, propType).
			Add(ItemLogUtils.props_remain, propRemain).
			Add(ItemLogUtils.dig_round, data.rounds + 1).
			Add(ItemLogUtils.dig_round_times, data.currExcavateNum).
			Add(ItemLogUtils.dig_lattice_num, itemBigCount).
			Add(ItemLogUtils.total_time, data.allExcavateNum).
			Add(ItemLogUtils.reward_array, thinkData).
			Add(ItemLogUtils.dig_chain, chain.getArr()).
			Add(ItemLogUtils.dig_stone, stone.getArr()).LogEventThinkData(EventConst.dig_treasure_play);
    }

	public void OpenPoint(int openType)
    {
		// Logs the open type to both sinks.
		EventTracker.Instance().
		Add(EventConst.open_type, openType).LogEvent(EventConst.dig_treasure_open);

		EventTracker.Instance().Add(EventConst.open_type, openType).LogEventThinkData(EventConst.dig_treasure_open);
	}

	public void BuyPoint(int rewardId,float payNum)
    {
		// The reward id is expanded into an "id:num," string for the first record and into an item
		// array for the second.
		string rewardStr = GetRewardStrByRewardId(rewardId);
		EventTracker.Instance().
		Add(EventConst.dig_bag, rewardStr).
		Add(EventConst.pay_num, payNum).LogEvent(EventConst.dig_treasure_props_buy);

		EventTracker.Instance().
				Add(ItemLogUtils.reward_array, ItemLogUtils.GetItemArrayByReward(rewardId)).
				Add(ItemLogUtils.pay_num, payNum).LogEventThinkData(EventConst.dig_treasure_props_buy);
	}

	public void StageRewardPoint(int stage, int rewardId)
    {
		// Same two-record pattern as BuyPoint, with the stage number instead of the pay amount.
		string rewardStr = GetRewardStrByRewardId(rewardId);
		EventTracker.Instance().
		Add(EventConst.stage_num, stage).
		Add(EventConst.reward_id, rewardStr).LogEvent(EventConst.dig_treasure_stage_reward);

		EventTracker.Instance().
				Add(ItemLogUtils.stage_num, stage).
				Add(ItemLogUtils.reward_array, ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData(EventConst.dig_treasure_stage_reward);
	}

	public void OpenBoxPoint(int id)
	{
		GExcavateMazeItemConfig itemConfig = GExcavateMazeItemConfig.getG(id);
		// Needs at least three arguments: the first is the reward id, and the second and third
		// form the "a:b" consume string.
		if (itemConfig == null || itemConfig.arg.Length < 3)
			return;

		string consume = string.Format("{0}:{1}", itemConfig.arg[1], itemConfig.arg[2]);
		string rewardStr = GetRewardStrByRewardId(itemConfig.arg[0]);
		EventTracker.Instance().
		Add(EventConst.chest_reward, rewardStr).
		Add(EventConst.chest_consume, consume).LogEvent(EventConst.dig_treasure_open_chest);

		EventTracker.Instance().
				Add(ItemLogUtils.reward_array, ItemLogUtils.GetItemArrayByReward(itemConfig.arg[0])).
				Add(ItemLogUtils.chest_consume, consume).LogEventThinkData(EventConst.dig_treasure_open_chest);
	}

	private string GetRewardStrByRewardId(int rewardId)
	{
		// An unknown reward id yields an empty string.
		RewardConfig config = RewardConfig.get(rewardId);

		string str = string.Empty;
		if (config != null)
		{
			str = GetRewardStr(config.getShowItems());
		}

		return str;	
	}

	private string GetRewardStr(SList<ItemData> list)
	{
		// Each item becomes "id:num," with a trailing comma: items (101,2) and (102,1) give
		// "101:2,102:1,". An empty list gives an empty string.
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < list.Count; i++)
		{
			int itemId = list[i].id;
			int itemNum = list[i].num;

			string str = string.Format("{0}:{1},", itemId, itemNum);
			sb.Append(str);
		}

		return sb.ToString();
	}

	/// <summary>
	/// -1 until OnExcavateMazeGotRewardResult and OnExcavateMazeResetRewardPool first store the
	/// previous values; nothing here resets them.
	/// </summary>
	public int beforeRewardIndex = -1;
	public int beforeRounds = -1;
}
