/*
 * Client-side state for a gem-merge activity played on a 2D board of item ids, where 0 marks an
 * empty cell and cells listed as spider webs cannot be used. Request methods check conditions
 * locally and send a request. The matching On* handler gets the server reply, updates the UI, then
 * applies the same change to the locally stored board. After most board changes, checkCheckerboard
 * moves matching gems into the current ornament's slots, clears queued webs, logs the reward once
 * and moves along the ornament chain. Per-activity data lives in funcDataMap, keyed by function
 * id. Conversion counts build up in _conversionLogCache until a deferred pass reports them.
 */
using System;
using System.Linq;
using PeltaLor.Analysis;
using PeltaLor.utils;
using ShineEngine;
using src.hotfix.logUtils;
using UnityEngine;

/// <summary>
/// 宝石合成
/// </summary>
public class JewelMergePart : PlayerBasePart
{
	public HPlayer hme;
	/// <summary>
	/// Set in setData. Holds funcDataMap, which maps a function id to that activity's board, webs,
	/// ornament progress and rewarded ornaments.
	/// </summary>
	private JewelMergePartData _d;

	/// <summary>
	/// 需要表现清除的蜘蛛网坐标
	/// </summary>
	public SList<IntIntData> SpiderWebToShow;
	/// <summary>
	/// 待清除的蜘蛛网坐标
	/// </summary>
	private SList<IntIntData> _spiderWebToClear;
	/// <summary>
	/// 所有宝石
	/// </summary>
	private IntList _allJewelCache;
	/// <summary>
	/// 记录宝石的转换
	/// </summary>
	private IntIntMap _conversionLogCache;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer) player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (JewelMergePartData) data;
	}

	public JewelMergePartData getHPartData()
	{
		return _d;
	}
	protected override BaseData createPartData()
	{
		return new JewelMergePartData();
	}

	#region function
	public override void init()
	{
		//do nothing
	}

	public override void dispose()
	{
		//do nothing
	}

	public override void afterReadData()
	{
		//do nothing
	}

	public override void construct()
	{
		//do nothing
	}

	protected override void beforeMakeData()
	{
		//do nothing
	}
	#endregion

	#region func open

	//do nothing
	public override void onFunctionOpen(int id)
	{
		
	}
	
	public override void onFunctionClose(int id)
	{
		//do nothing
	}

	//活动开启
	public override void onActivityOpen(int id,bool atTime)
	{
		// The activity id is turned into a function id, and all stored data and configs below are
		// looked up by that function id.
		int functionId = GActivityConfig.getG(id).functionID;
		GJewelMergeMainConfig mainConfig = GJewelMergeMainConfig.getG(functionId);
		if (mainConfig == null)
		{
			//非法指定id
			return;
		}

		// The entry is created once and then kept. Each later opening resets the existing entry
		// instead of replacing it.
		JewelMergeData jewelMergeData = _d.funcDataMap.get(functionId);
		if (jewelMergeData == null)
		{
			jewelMergeData = new JewelMergeData();
			jewelMergeData.initDefault();
			//缓存数据
			_d.funcDataMap.put(functionId,jewelMergeData);
		}
		//根据本地配置，初始化数据
		resetData(jewelMergeData,mainConfig);
	}

	public override void onActivityClose(int id,bool atTime)
	{
	}

	/// <summary>
	/// Returns false without changing anything when the config lists no ornaments or the first
	/// ornament has no config. Otherwise it rebuilds the board and web list, then restarts at the
	/// first ornament with all progress slots at 0 and no rewards recorded.
	/// </summary>
	private bool resetData(JewelMergeData jewelMergeData, GJewelMergeMainConfig mainConfig)
	{
		var currOrnamentIds = mainConfig.currOrnamentIds;
		if (currOrnamentIds.Length < 1)
		{
			Ctrl.errorLog("宝石合成 初始化活动数据错误，当期饰品列表为空");
			return false;
		}
		int firstOrnamentId = currOrnamentIds[0];
		GJewelMergeOrnamentConfig ornamentConfig = GJewelMergeOrnamentConfig.getG(mainConfig.id, firstOrnamentId);
		if (ornamentConfig == null)
		{
			Ctrl.errorLog("宝石合成 初始化活动数据错误，指定饰品配置为空，firstOrnamentId：", firstOrnamentId);
			return false;
		}
		
		resetCheckerboard(jewelMergeData,mainConfig);

		jewelMergeData.currOrnament = firstOrnamentId;
		// One slot per required gem. 0 means the slot is unfilled; otherwise it holds the gem id
		// placed there. For example, needJewels of length 3 gives [0,0,0].
		jewelMergeData.currOrnamentProgress = new int[ornamentConfig.needJewels.Length];
		jewelMergeData.ornamentRewarded.clear();
		Ctrl.log("宝石合成 初始化活动数据， 当前饰品：", jewelMergeData.currOrnament); 
		return true;
	}

	private void resetCheckerboard(JewelMergeData jewelMergeData, GJewelMergeMainConfig mainConfig)
	{
		var checkerboardConfig = mainConfig.initCheckerboard;
		// A new array is allocated for each row, sized to the configured row, so rows may differ
		// in length and the board does not reuse the config's row arrays.
		jewelMergeData.checkerboard = new int[checkerboardConfig.Length][];
		for (int i = 0; i < checkerboardConfig.Length; i++)
		{
			var checkerboardRow = checkerboardConfig[i];
			int checkerboardRowSize = checkerboardRow.Length;
			jewelMergeData.checkerboard[i] = new int[checkerboardRowSize];
			BytesControl.arrayCopy(checkerboardRow,jewelMergeData.checkerboard[i],checkerboardRowSize);
		}
		
		jewelMergeData.spiderWebXY.clear();
		foreach (var spiderWeb in mainConfig.spiderWebXY)
		{
			// Each configured pair [x,y] becomes key=x, value=y, the same convention used for
			// every coordinate in this class.
			jewelMergeData.spiderWebXY.add(newIntIntData(spiderWeb[0], spiderWeb[1]));
		}
	}

	private IntIntData newIntIntData(int x,int y)
	{
		return new IntIntData
		       {
			       key = x,value = y
		       };
	}

	/// <summary>
	/// Returns null when the function has no stored entry, which is logged. It also returns null
	/// when the board has no rows or an empty first row, which is how an unopened activity is
	/// recognised. Callers that use the result directly expect the activity to be open.
	/// </summary>
	private JewelMergeData getData(int funcId)
	{
		var jewelMergeData = _d.funcDataMap.get(funcId);
		if (jewelMergeData == null)
		{
			hme.warnLog("宝石合成 数据为空？？ 不应该出现，funcId：", funcId);
			return null;
		}

		var checkerboard = jewelMergeData.checkerboard;
		if (checkerboard.Length == 0 || checkerboard[0].Length == 0)
		{
			//活动没开，不存数据
			return null;
		}

		return jewelMergeData;
	}
	#endregion


	#region External usage
	private bool hasJewelSack()
	{
		// A bag item counts as a sack only if it has a sack config. The method returns true at the
		// first such item with a positive count.
		var itemList = hme.hbag.getContainer().getShowList();
		foreach (var itemData in itemList)
		{
			if (GJewelMergeSackConfig.getG(itemData.id) == null)
			{
				continue;
			}

			if (itemData.num > 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Adds up the counts of every bag item that has a sack config.
	/// </summary>
	public int getJewelSackNum()
	{
		int re = 0;
		var itemList = hme.hbag.getContainer().getShowList();
		foreach (var item in itemList)
		{
			if (GJewelMergeSackConfig.getG(item.id) == null)
			{
				continue;
			}

			re += item.num;
		}

		return re;
	}

	/// <summary>
	/// Flattens the board row by row into entries holding the gem id and (row, column). When
	/// needNullGrid is false, empty cells (0) are skipped. For example, [[5,0],[0,7]] yields
	/// (0,0)=5 and (1,1)=7, or all four cells when needNullGrid is true.
	/// </summary>
	public SList<JewelMergeGridData> checkerboardTransition(int[][] checkerboard,bool needNullGrid)
	{
		SList<JewelMergeGridData> re = new SList<JewelMergeGridData>();
		for (int i = 0; i < checkerboard.Length; i++)
		{
			for (int j = 0; j < checkerboard[i].Length; j++)
			{
				int jewelId = checkerboard[i][j];
				if (!needNullGrid && jewelId == 0)
				{
					continue;
				}
				JewelMergeGridData gridData = new JewelMergeGridData();
				gridData.jewelId = jewelId;
				gridData.xy = this.newIntIntData(i, j);
				re.add(gridData);
			}
		}

		return re;
	}
	
	private bool canOperating(JewelMergeData jewelMergeData, IntIntData grid)
	{
		var checkerboard = jewelMergeData.checkerboard;
		int x = grid.key;
		int y = grid.value;
		// Only upper bounds are compared, against the row count and the first row's length. That
		// single length is used for every row.
		if (x >= checkerboard.Length || y >= checkerboard[0].Length)
		{
			Ctrl.warnLog("宝石合成 坐标数据不合法，grid：[", x, y, "]");
			return false;
		}

		var spiderWebXY = jewelMergeData.spiderWebXY;
		if (spiderWebXY.isEmpty())
		{
			return true;
		}
		// A cell is blocked when its coordinates exactly match any web entry.
		foreach (var spiderWebGrid in spiderWebXY)
		{
			if ((grid.key == spiderWebGrid.key) && (grid.value == spiderWebGrid.value))
			{
				Ctrl.debugLog("宝石合成 指定格子被蜘蛛网覆盖，无法操作，grid：[", x, y, "]");
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 合宝石
	/// </summary>
	private bool mergeJewel(JewelMergeData jewelMergeData, IntIntData sourceXY, IntIntData targetXY)
	{
		// Both cells must pass canOperating. If the pair cannot merge, the board is left as it
		// was.
		if (!canOperating(jewelMergeData, sourceXY) || !canOperating(jewelMergeData, targetXY))
		{
			Ctrl.warnLog("宝石合成 合成宝石，指定格子无法操作，source：[", sourceXY.key, sourceXY.value, "]; target：[", targetXY.key, targetXY.value, "]");
			return false;
		}

		var checkerboard = jewelMergeData.checkerboard;
		int sourceX = sourceXY.key;
        int sourceY = sourceXY.value;
		int targetX = targetXY.key;
        int targetY = targetXY.value;
        int jewel1 = checkerboard[sourceX][sourceY];
        int jewel2 = checkerboard[targetX][targetY];
        int newJewel = merge(jewel1, jewel2);
        if (newJewel == 0)
        {
        	return false;	
        }
        // The new gem goes into the source cell and the target is emptied. For example, two equal
        // level-2 gems at (0,0) and (1,1) leave the level-3 gem at (0,0) and 0 at (1,1).
        checkerboard[sourceX][sourceY] = newJewel;
        checkerboard[targetX][targetY] = 0;
        Ctrl.log("宝石合成 合成宝石 合成新宝石，itemId：", newJewel); 
        return true;
	}

	/// <summary>
	/// 试图合成新的宝石
	/// </summary>
	private int merge(int jewel1, int jewel2)
	{
		var re = canMerge(jewel1, jewel2);
		// 0 means "no result", matching the value used for empty cells. A null config from
		// canMerge also comes out as 0.
		return re?.itemId ?? 0;
	}

	/// <summary>
	/// A merge needs two non-empty cells whose gems both have configs, the same type and the same
	/// level, with neither at max level. The result is the config for that type at level + 1.
	/// </summary>
	private GJewelMergeJewelConfig canMerge(int jewel1, int jewel2)
	{
		if (jewel1 == 0 && jewel2 == 0)
		{
			//来源都是0
			return null;
		}
		if (jewel1 == 0 || jewel2 == 0)
		{
			//缺少宝石
			return null;
		}
		var jewelConfig1 = GJewelMergeJewelConfig.getG(jewel1);
		var jewelConfig2 = GJewelMergeJewelConfig.getG(jewel2);
		if (jewelConfig1 == null || jewelConfig2 == null)
		{
			//非法配置
			return null;
		}

		if (jewelConfig1.type != jewelConfig2.type || jewelConfig1.level != jewelConfig2.level)
		{
			return null;
		}
		if (GJewelMergeJewelConfig.isMaxLevel(jewelConfig1.itemId) || GJewelMergeJewelConfig.isMaxLevel(jewelConfig2.itemId))
		{
			return null;
		}
		return GJewelMergeJewelConfig.getByTypeLevel(jewelConfig2.type, jewelConfig2.level + 1);
	}

	/// <summary>
	/// Swaps the contents of two cells. OnJewelMerge uses this when the server reports failure.
	/// </summary>
	private void reversingOfPosition(int[][] checkerboard, IntIntData sourceXY, IntIntData targetXY)
	{
		int sourceX = sourceXY.key;
        int sourceY = sourceXY.value;
		int targetX = targetXY.key;
        int targetY = targetXY.value;
        int temp = checkerboard[sourceX][sourceY];
        checkerboard[sourceX][sourceY] = checkerboard[targetX][targetY];
        checkerboard[targetX][targetY] = temp;
	}
	#endregion



	#region Internal usage




	/// <summary>
	/// 合宝石，直到处理所有格子
	/// </summary>
	private bool checkGrid(JewelMergeData jewelMergeData, SList<JewelMergeGridData> jewelMergeGridData, int sourceIndex, IntList successIndexList, bool needNextRound)
	{
		// Walks the flattened list by recursion, one index per call. Each unused, operable source
		// tries to merge with every later entry in order and stops at its first success. Both
		// indices are then recorded so neither acts as a source again in this pass. The last entry
		// is never a source because no later partner exists. The method returns true if any merge
		// happened, which makes AutoMerge run another pass. For example, three equal level-1 gems:
		// index 0 merges with 1, giving [L2, 0, L1]; index 1 is skipped; the call returns true.
		if (sourceIndex >= jewelMergeGridData.size() - 1)
		{
			return needNextRound;
		}

		var sourceGrid = jewelMergeGridData.get(sourceIndex);
		if (successIndexList.contains(sourceIndex) || !canOperating(jewelMergeData, sourceGrid.xy))
		{
			return checkGrid(jewelMergeData,jewelMergeGridData, sourceIndex + 1, successIndexList,needNextRound);
		}

		for (var j = sourceIndex + 1; j < jewelMergeGridData.size(); j++)
		{
			JewelMergeGridData targetGridData = jewelMergeGridData.get(j);
			if (this.mergeJewel(jewelMergeData,sourceGrid.xy, targetGridData.xy))
			{
				successIndexList.add(sourceIndex);
				successIndexList.add(j);
				return checkGrid(jewelMergeData,jewelMergeGridData, sourceIndex + 1, successIndexList, true);
			}
		}

		return checkGrid(jewelMergeData,jewelMergeGridData, sourceIndex + 1, successIndexList,needNextRound);
	}

	/// <summary>
	/// 返回身上或背包内指定的宝石
	/// </summary>
	public IntList getAllJewelId(bool idMerger = false)
	{
		// With idMerger true, each owned gem id appears once. Otherwise it appears once per owned
		// unit, so owning 3 of a gem adds its id three times. The return inside the lambda skips
		// to the next config.
		IntList result = new IntList();
		GJewelMergeJewelConfig.getGDic().forEachValue(jewelConfig =>
		{
			int itemNum = hme.hbag.getItemNum(jewelConfig.itemId);
			if (itemNum > 0)
			{
				if (idMerger)
				{
					result.add(jewelConfig.itemId);
					return; //continue
				}
				//需要对所有的宝石一一记录
				for (int i = 0; i < itemNum; i++)
				{
					result.add(jewelConfig.itemId);
				}
			}
		});

		return result;
	}
	
	/// <summary>
	/// 背包内含有宝石
	/// </summary>
	public bool hasBagJewel()
	{
		// True when the bag holds at least one unit of any configured gem.
		return GJewelMergeJewelConfig.getGDic().Any(jewelConfig => hme.hbag.getItemNum(jewelConfig.itemId) > 0);
	}

	/// <summary>
	/// 棋盘是否已满
	/// </summary>
	public bool isCheckerboardFull(int funcId)
	{
		// The board counts as full when no cell is 0 or below. Webs are not considered.
		var checkerboard = getData(funcId).checkerboard;
		for (int i = 0; i < checkerboard.Length; ++i)
		{
			for (int j = 0; j < checkerboard[i].Length; j++)
			{
				if (checkerboard[i][j] <= 0)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// rewardLevelLayeredId is read as ascending upper bounds. An entry applies when the role level
	/// is above the previous key and at most its own key. For example, entries (10,A),(30,B) give A
	/// for levels 1–10, B for 11–30, and -1 for level 0 or above 30.
	/// </summary>
	public int getLayerReward(GJewelMergeOrnamentConfig config)
	{
		int roleLevel = this.hme.hrole.getHPartData().levelLevel;
		int rewardLowerLimit = 0;
		foreach (var dintData in config.rewardLevelLayeredId)
		{
			if (roleLevel > rewardLowerLimit && roleLevel <= dintData.key)
			{
				return dintData.value;
			}

			rewardLowerLimit = dintData.key;
		}

		return -1;
	}

	/// <summary>
	/// For each unfilled progress slot, takes the first operable board gem equal to that slot's
	/// required id, empties its cell and records the id in the slot. Each placement also takes up
	/// to clearSpiderWebNum queued coordinates from _spiderWebToClear, which OnInstall fills, and
	/// removes them from the stored web list. When every slot is filled, the reward is logged once
	/// per ornament. The data then moves to the next ornament with fresh progress, and the method
	/// calls itself so gems already on the board can fill the new slots.
	/// </summary>
	private void checkCheckerboard(int funcId)
	{
		var jewelMergeData = getData(funcId);
		int[] currOrnamentProgress = jewelMergeData.currOrnamentProgress;
		int currOrnament = jewelMergeData.currOrnament;
		int[][] checkerboard = jewelMergeData.checkerboard;
		
		GJewelMergeMainConfig mainConfig = GJewelMergeMainConfig.getG(funcId);
		
		GJewelMergeOrnamentConfig ornamentConfig = GJewelMergeOrnamentConfig.getG(funcId, currOrnament);
		if (ornamentConfig == null)
		{
			hme.warnLog("宝石合成 检查棋盘时，当前饰品配置为空， 不应该出现，funcId：", funcId, "; 饰品Id：", currOrnament);
			return;
		}
		
		// Counts slots filled earlier plus slots filled during this call. The total is compared
		// with needJewels.Length below.
		int complete = 0;
		for (int i = 0;i < currOrnamentProgress.Length; i++)
		{
			if (currOrnamentProgress[i] != 0)
			{
				complete++;
				continue;
			}

			int needJewelId = ornamentConfig.needJewels[i];
			// The list is rebuilt for every slot, so cells emptied by earlier slots in this call
			// are not matched again.
			foreach (var checkerboardGridData in this.checkerboardTransition(checkerboard, false))
			{
				if (!canOperating(jewelMergeData, checkerboardGridData.xy))
				{
					continue;
				}
				if (checkerboardGridData.jewelId != needJewelId)
				{
					continue;
				}

				var idxX = checkerboardGridData.xy;
				var x = idxX.key;
				var y = idxX.value;
				checkerboard[x][y] = 0;
				currOrnamentProgress[i] = checkerboardGridData.jewelId;
				complete++;
				
				//清除蜘蛛网
				var exitSpiderWebXY = jewelMergeData.spiderWebXY;
				for (int j = 0; j < mainConfig.clearSpiderWebNum; j++)
				{
					if (_spiderWebToClear == null || this._spiderWebToClear.Count < 1)
					{
						break;
					}
					// shift takes the oldest queued coordinate. If it is not in the stored web
					// list, it is dropped without effect.
					var spiderWebGridXY = this._spiderWebToClear.shift();
					//清除蜘蛛网
					for (int k = 0; k < exitSpiderWebXY.Count; k++)
					{
						var exitSpiderWeb = exitSpiderWebXY[k];
						if (exitSpiderWeb.key == spiderWebGridXY.key && exitSpiderWeb.value == spiderWebGridXY.value)
						{
							exitSpiderWebXY.remove(k);
							break;
						}
					}
				}

				// The same payload (ornament id, required gem id, slot index) is sent through both
				// LogEvent and LogEventThinkData.
				EventTracker.Instance()
				            .Add("inlaid_gemstone", string.Format("{0},{1},{2}", currOrnament, needJewelId, i))
				            .LogEvent("gemmerge_inlaid");
				EventTracker.Instance()
				            .Add("inlaid_gemstone", string.Format("{0},{1},{2}", currOrnament, needJewelId, i))
				            .LogEventThinkData("gemmerge_inlaid");
				
				break;
			}
		}


		// On the last ornament, gems of types no longer needed are converted before the completion
		// check, even if the ornament is still incomplete.
		if (ornamentConfig.nextId == 0)
		{
			//最后一个饰品，清理不需要的宝石
			clearNeedlessJewel(funcId);
		}
		
		if (complete != ornamentConfig.needJewels.Length)
		{
			return;
		}

		// Recording the ornament id keeps its reward from being logged again when the same
		// ornament is checked after completion.
		if (!jewelMergeData.ornamentRewarded.contains(ornamentConfig.id))
		{
			jewelMergeData.ornamentRewarded.add(ornamentConfig.id);
			int rewardId = getLayerReward(ornamentConfig);
			
			EventTracker.Instance().Add("reward_id",rewardId)
			            .LogEvent("gemmerge_reward");
			EventTracker.Instance().Add("reward_id", rewardId)
			            .Add("reward_array",ItemLogUtils.GetItemArrayByReward(rewardId))
			            .LogEventThinkData("gemmerge_reward");
			PeltaLorLog.Instance.LogRewardByRewardId(rewardId,"gems_reward");
		}

		var nextId = ornamentConfig.nextId;
		if (nextId == 0)
		{
			//没有下一个了
			return;
		}
		var nextOrnamentConfig = GJewelMergeOrnamentConfig.getG(funcId, nextId);
		jewelMergeData.currOrnament = nextOrnamentConfig.id;
		jewelMergeData.currOrnamentProgress = new int[nextOrnamentConfig.needJewels.Length];
		checkCheckerboard(funcId);
	}

	/// <summary>
	/// 将宝石转换为货币，只能转换最高级宝石
	/// </summary>
	private bool conversionJewel(int funcId,int jewelId,int num,bool needCheckLevelMax)
	{
		// Does not touch the board or the bag. It only checks the gem and adds num to that gem's
		// count in _conversionLogCache, then returns whether the caller should remove the gem.
		// When needCheckLevelMax is true, only max-level gems pass. For example, two calls for the
		// same gem with num 1 leave its count at 2.
		var conversionConfig = GJewelMergeJewelConfig.getG(jewelId);
		if (conversionConfig == null)
		{
			hme.warnLog("宝石合成 转化宝石，目标宝石配置为空，targetId:", jewelId);
			return false;
		}

		if (needCheckLevelMax && !GJewelMergeJewelConfig.isMaxLevel(jewelId))
		{
			//非满级宝石，不返还
			return false;
		}

		if (_conversionLogCache == null)
		{
			_conversionLogCache = new IntIntMap();
		}
		if (_conversionLogCache.contains(jewelId))
		{
			_conversionLogCache.put(jewelId,_conversionLogCache.get(jewelId) + num);
		}
		else
		{
			_conversionLogCache.put(jewelId,num);
		}
		return true;
	}

	/// <summary>
	/// Empties the board cell only when the count was accepted. Blocked cells are left as they are.
	/// </summary>
	private void conversionJewel(int funcId,IntIntData targetXY,bool needCheckLevelMax)
	{
		var jewelMergeData = getData(funcId);
		var checkerboard = jewelMergeData.checkerboard;
		int x = targetXY.key;
        int y = targetXY.value;
		
		if (!canOperating(jewelMergeData, targetXY))
		{
			return;
		}
		
		int jewelId = checkerboard[x][y];
		if (conversionJewel(funcId,jewelId, 1, needCheckLevelMax))
		{
			checkerboard[x][y] = 0;
		}
	}

	/// <summary>
	/// The real work is deferred through callLater. It sends one event pair per counted gem id with
	/// a positive key, formatted as "id:count". Clearing the counts afterwards stops the next flush
	/// from reporting them again.
	/// </summary>
	private void LogConversionJewel()
	{
		TimeDriver.instance.callLater(() =>
		{
			if (this._conversionLogCache == null || this._conversionLogCache.isEmpty())
			{
				return;
			}
			var keyList = this._conversionLogCache.getKeys();
			foreach (var key in keyList)
			{
				if (key <= 0)
				{
					continue;
				}

				var num = this._conversionLogCache.get(key);
				EventTracker.Instance()
				            .Add("gem_return", $"{key}:{num}")
				            .LogEvent("gemmerge_getreturn");
				EventTracker.Instance()
				            .Add("gem_return", $"{key}:{num}")
				            .LogEventThinkData("gemmerge_getreturn");
			}

			this._conversionLogCache.clear();
		});
	}

	/// <summary>
	/// 清理所有非目标合成的宝石
	/// </summary>
	/// <param name="funcId"></param>
	private void clearNeedlessJewel(int funcId)
	{
		//需要的类型
		var needType = this.getNeedType(funcId);

		//清理棋盘里的宝石
		var jewelMergeData = this.getData(funcId);
		// Any board gem whose type is not among the still-needed types is converted without the
		// max-level check.
		var gridXs = this.checkerboardTransition(jewelMergeData.checkerboard, false);
		foreach (var grid in gridXs)
		{
			int type = GJewelMergeJewelConfig.getG(grid.jewelId).type;
			if (needType.contains(type))
			{
				continue;
			}

			this.conversionJewel(funcId,grid.xy, false);
		}

		//清理背包里的宝石
		if (_allJewelCache == null)
		{
			//取消refreshAll前会调用这段，兼容下
			_allJewelCache = this.getAllJewelId(false);
		}
		
		// Walks backward so remove(i) does not shift indices not yet visited. Each entry stands
		// for one unit, so each removal accounts for one converted unit.
		for (int i = this._allJewelCache.Count - 1; i >= 0; i--)
		{
			var jewelId = this._allJewelCache[i];
			if (needType.contains(GJewelMergeJewelConfig.getG(jewelId).type))
			{
				continue;
			}
			if (this.conversionJewel(funcId,jewelId, 1, false))
			{
				this._allJewelCache.remove(i);
			}
		}

		// Callers flush through callLater, and LogConversionJewel defers again internally, so the
		// report runs after both deferrals.
		TimeDriver.instance.callLater(this.LogConversionJewel);
	}

	/// <summary>
	/// 返回需要的宝石类型
	/// </summary>
	/// <returns></returns>
	private IntSet getNeedType(int funcId)
	{
		// Reduces the needed gem ids to their distinct gem types.
		IntSet needType = new IntSet();
		this.getNeedJewelId(funcId).forEach(jewelId => { needType.add(GJewelMergeJewelConfig.getG(jewelId).type); });
		return needType;
	}

	/// <summary>
	/// 要组成当前饰品和接下来全部饰品的宝石
	/// </summary>
	/// <returns></returns>
	private IntList getNeedJewelId(int funcId)
	{
		// Collects the gem ids required by the current ornament's unfilled slots plus every slot
		// of each later ornament along the nextId chain. The chain stops at nextId 0 or a missing
		// config. Duplicates are kept.
		IntList re = new IntList();
		
		var jewelMergeData = getData(funcId);
		int currOrnament = jewelMergeData.currOrnament;
		int[] currOrnamentProgress = jewelMergeData.currOrnamentProgress;
		
		var currOrnamentConfig = GJewelMergeOrnamentConfig.getG(funcId, currOrnament);
		for (int i = 0; i < currOrnamentProgress.Length; i++)
		{
			if (currOrnamentProgress[i] != 0)
			{
				continue;
			}
			int needJewelId = currOrnamentConfig.needJewels[i];
			re.add(GJewelMergeJewelConfig.getG(needJewelId).itemId);
		}

		if (currOrnamentConfig.nextId != 0)
		{
			currOrnament = currOrnamentConfig.nextId;
			while ((currOrnamentConfig = GJewelMergeOrnamentConfig.getG(funcId, currOrnament)) != null)
			{
				foreach (var needJewel in currOrnamentConfig.needJewels)
				{
					re.add(GJewelMergeJewelConfig.getG(needJewel).itemId);
				}

				currOrnament = currOrnamentConfig.nextId;
				if (currOrnament == 0)
				{
					break;
				}
			}
		}

		return re;
	}
	#endregion

	#region Subscribe
	public bool OpenSack(int funcId)
	{
		// The request is sent only when online and at least one sack is held. The reply arrives in
		// OnOpenSack.
		if(!hme.hsystem.checkOnline(true))
			return false;

		if (!hasJewelSack())
		{
			return false;
		}

		hme.send(JewelMergeOpenSackRequest.create(funcId),false);
		return true;
	}

	/// <summary>
	/// 返回打开礼包的消息
	/// </summary>
	public void OnOpenSack(int funcId,IntList obtainJewelList,int obtainCurrencyNum,IntList conversionJewelList)
	{
		HGameUI.jewelMerge.OnOpenSack(obtainJewelList,obtainCurrencyNum,conversionJewelList);

		if (!obtainJewelList.isEmpty())
		{
			//在当前格子中填入上述宝石
			var checkerboard = getData(funcId).checkerboard;
			int obtainJewelSize = obtainJewelList.size();
			SList<JewelMergeGridData> checkerboardTransition = this.checkerboardTransition(checkerboard, true);
			// Received gems fill empty cells in row-by-row order, and web coverage is not checked
			// here. Gems beyond the number of empty cells are not placed. For example, 2 gems with
			// empty cells at (0,1), (2,0) and (2,2) fill (0,1) and (2,0).
			int valuedIndex = 0;
			bool check = false;
			foreach (var checkerboardGridData in checkerboardTransition)
			{
				if (checkerboardGridData.jewelId != 0 || valuedIndex >= obtainJewelSize)
				{
					continue;
				}

				var xy = checkerboardGridData.xy;
				checkerboard[xy.key][xy.value] = obtainJewelList.get(valuedIndex++);
				check = true;
			}

			// Slots are checked only when at least one gem was actually placed.
			if (check)
			{
				checkCheckerboard(funcId);
			}
		}


		HGameC.redPoint.refreshOne(RedPointType.JewelMerge);
	}

	/// <summary>
	/// 尝试合宝石
	/// 调用方保证指定满足合成条件
	/// </summary>
	public bool JewelMerge(int funcId,IntIntData sourceXY,IntIntData targetXY)
	{
		if(!hme.hsystem.checkOnline(true))
			return false;

		// A request with identical source and target is refused before anything is sent.
		if (sourceXY.key == targetXY.key && sourceXY.value == targetXY.value)
		{
			//同一坐标
			return false;
		}

		JewelMergeMergeData mergeData = new JewelMergeMergeData
		{
			sourceXY = sourceXY,
			targetXY = targetXY
		};

		var jewelMergeData = getData(funcId);
		if (jewelMergeData == null)
		{
			return false;
		}
		if (!canOperating(jewelMergeData, sourceXY) || !canOperating(jewelMergeData, targetXY))
		{
			Ctrl.warnLog("宝石合成 合成宝石，指定格子无法操作，source：[", sourceXY.key, sourceXY.value, "]; target：[", targetXY.key, targetXY.value, "]");
			return false;
		}
		
		// Bag gems are snapshotted before the request so clearNeedlessJewel can later convert bag
		// units from this list.
		_allJewelCache = this.getAllJewelId(false);
		hme.send(JewelMergeMargeRequest.create(funcId,mergeData),false);
		return true;
	}

	/// <summary>
	/// 合并的消息返回
	/// </summary>
	public void OnJewelMerge(int funcId,bool success,JewelMergeMergeData mergeMergeData)
	{
		HGameUI.jewelMerge.OnMerge(success, mergeMergeData);

		//刷新数据
		var jewelMergeData = getData(funcId);
		// The local merge is attempted before success is checked. When the pair cannot merge, the
		// board is unchanged, and the swap below then exchanges the two original gems.
		this.mergeJewel(jewelMergeData, mergeMergeData.sourceXY, mergeMergeData.targetXY);
		if (success)
		{
			this.checkCheckerboard(funcId);
		}
		else
		{
			reversingOfPosition(jewelMergeData.checkerboard, mergeMergeData.sourceXY, mergeMergeData.targetXY);
		}

		
		HGameC.redPoint.refreshOne(RedPointType.JewelMerge);
	}

	/// <summary>
	/// 自动合成
	/// </summary>
	public bool AutoMerge(int funcId)
	{
		if(!hme.hsystem.checkOnline(true))
			return false;

		var mainConfig = GJewelMergeMainConfig.getG(funcId);
		if (mainConfig == null)
		{
			return false;
		}

		var autoMergeCost = mainConfig.autoMergeCost;
		// Currency is checked only when both the currency id and the amount are positive. Nothing
		// is deducted locally.
		if (autoMergeCost != null && autoMergeCost.key > 0 && autoMergeCost.value > 0)
		{
			if (!hme.hrole.hasCurrency(autoMergeCost.key, autoMergeCost.value))
			{
				return false;
			}
		}
		
		_allJewelCache = this.getAllJewelId(false);
		hme.send(JewelMergeAutoMargeRequest.create(funcId),false);
		return true;
	}

	/// <summary>
	/// 自动合成，棋盘刷新
	/// </summary>
	public void OnAutoMerge(int funcId,int[][] checkerboard)
	{
		// The board received here goes only to the UI. Local state is rebuilt by running checkGrid
		// passes on the stored board until a pass merges nothing. checkCheckerboard runs after
		// each pass, so gems matching ornament slots leave the board between passes.
		HGameUI.jewelMerge.OnRefreshCheckerboard(checkerboard);

		var jewelMergeData = getData(funcId);
		if (GJewelMergeMainConfig.getG(funcId) == null)
		{
			//没找到全局配置
			return;
		}

		bool successIt = true;
		while (successIt)
		{
			SList<JewelMergeGridData> gridXY = checkerboardTransition(jewelMergeData.checkerboard, false);
			successIt = checkGrid(jewelMergeData,gridXY, 0, new IntList(), false);
			checkCheckerboard(funcId);
		}


		HGameC.redPoint.refreshOne(RedPointType.JewelMerge);
	}

	/// <summary>
	/// 取出背包里的宝石
	/// </summary>
	public bool TakeOutJewel(int funcId)
	{
		if(!hme.hsystem.checkOnline(true))
			return false;

		if (!hasBagJewel())
		{
			return false;
		}

		// Taking gems out needs at least one bag gem and at least one empty or non-positive cell.
		if (isCheckerboardFull(funcId))
		{
			return false;
		}

		this._allJewelCache = this.getAllJewelId(false);
		hme.send(JewelMergeTakeOutJewelRequest.create(funcId),false);
		return true;
	}

	/// <summary>
	/// 取出背包里的宝石
	/// </summary>
	public void OnTakeOutJewel(int funcId,SList<IntIntData> takeOutJewelPosList,IntList takeOutJewelIdList)
	{
		HGameUI.jewelMerge.OnTakeOutJewel(takeOutJewelPosList,takeOutJewelIdList);

		var jewelMergeData = getData(funcId);
		// The two lists are parallel: position i receives gem id i, overwriting whatever that cell
		// held.
		for (int i = 0; i < takeOutJewelPosList.Count; i++)
		{
			var pos = takeOutJewelPosList[i];
			int itemId = takeOutJewelIdList[i];
			jewelMergeData.checkerboard[pos.key][pos.value] = itemId;
		}
		checkCheckerboard(funcId);
		HGameC.redPoint.refreshOne(RedPointType.JewelMerge);
	}

	/// <summary>
	/// Only queues web coordinates: one list for the UI to display and a separate queue that
	/// checkCheckerboard consumes when placing gems. Both lists are created on first use and
	/// appended to.
	/// </summary>
	public void OnInstall(int funcId, int ornamentIndex, IntIntData jewelXY, SList<IntIntData> clearSpiderWebXY)
	{
		if (SpiderWebToShow == null)
		{
			this.SpiderWebToShow = new SList<IntIntData>();
		}
		if (this._spiderWebToClear == null)
		{
			this._spiderWebToClear = new SList<IntIntData>();
		}
		//客户端表现使用
		this.SpiderWebToShow.addAll(clearSpiderWebXY);
		//服务器使用
		this._spiderWebToClear.addAll(clearSpiderWebXY);
	}

	/// <summary>
	/// 请求转化宝石
	/// </summary>
	public bool Conversion(int funcId, IntIntData targetXY)
	{
		if(!hme.hsystem.checkOnline(true))
			return false;

		var jewelMergeData = this.getData(funcId);
		if (jewelMergeData == null)
		{
			return false;
		}

		if (!canOperating(jewelMergeData, targetXY))
		{
			return false;
		}
		hme.send(JewelMergeConversionRequest.create(funcId,targetXY),false);
		return true;
	}

	/// <summary>
	/// 转化宝石
	/// </summary>
	public void OnConversion(int funcId, IntIntData targetXY)
	{
		HGameUI.jewelMerge.OnConversion(targetXY);

		// The max-level check is applied locally, so a gem below max level stays on the board.
		conversionJewel(funcId,targetXY, true);
		HGameC.redPoint.refreshOne(RedPointType.JewelMerge);

		
		TimeDriver.instance.callLater(LogConversionJewel);
	}

	/// <summary>
	/// 是否已完成全部饰品
	/// </summary>
	public bool allComplete(int functionId)
	{
		// True only when the current ornament is the last in the chain (nextId 0) and every
		// progress slot is non-zero.
		var jewelMergeData = getData(functionId);
		if (jewelMergeData == null)
		{
			return false;
		}
		int currOrnament = jewelMergeData.currOrnament;
		if (currOrnament <= 0)
		{
			return false;
		}

		var ornamentConfig = GJewelMergeOrnamentConfig.getG(functionId, currOrnament);
		if (ornamentConfig == null)
		{
			return false;
		}

		
		if (ornamentConfig.nextId != 0)
		{
			return false;
		}

		foreach (var currOrnamentProgress in jewelMergeData.currOrnamentProgress)
		{
			if (currOrnamentProgress == 0)
			{
				return false;
			}
		}

		return true;
	}
	#endregion

	/// <summary>
	/// Checks in this order: the activity can be joined, any sack is held, any bag gem is held, any
	/// two operable board cells hold equal gem ids. Equal ids are enough for the last test, so
	/// max-level duplicates also count. Any exception gives false.
	/// </summary>
	public bool HasRedPoint(int funcId)
	{
		try
		{
			int activityId = GActivityConfig.getIDByFunctionID(funcId);
			if (!hme.hactivity.checkCanJoinActivityForG(activityId))
			{
				return false;
			}

			if (hasJewelSack())
			{
				return true;
			}

			if (hasBagJewel())
			{
				return true;
			}

			var jewelMergeData = getData(funcId);
			if (jewelMergeData == null)
			{
				//活动没开
				return false;
			}
			
			SList<JewelMergeGridData> gridXY = checkerboardTransition(jewelMergeData.checkerboard, false);
			var size = gridXY.size();
			for (int i = 0; i < size; i++)
			{
				var sourceGrid = gridXY[i];
				if (canOperating(jewelMergeData,sourceGrid.xy))
				{
					for (int j = i + 1; j < size; j++)
					{
						var targetGrid = gridXY[j];
						if (canOperating(jewelMergeData,targetGrid.xy) && sourceGrid.jewelId == targetGrid.jewelId)
						{
							return true;
						}
					}
				}
			}

			return false;
		}
		catch 
		{
			return false;
		}
	}

	public void LogTutorial(int step)
	{
		// Adds one key per step reached, up to six. For example, step 3 adds gemmerge_1 to
		// gemmerge_3 with empty values. The same key set is then sent through LogEvent and, below,
		// through LogEventThinkData.
		string[] csTutorialArray = { "gemmerge_1", "gemmerge_2", "gemmerge_3", "gemmerge_4", "gemmerge_5", "gemmerge_6" };

		var builder = EventTracker.Instance();
		for (int i = 0; i < step; i++)
		{
			if (i >= csTutorialArray.Length)
			{
				continue;
			}
			builder.Add(csTutorialArray[i], "");
		}
		builder.LogEvent("gemmerge_newbee");


		//自己事件埋点
		string[] csThinkDataTutorialArray = { "gemmerge_1", "gemmerge_2", "gemmerge_3", "gemmerge_4", "gemmerge_5", "gemmerge_6" };
		var builderv2 = EventTracker.Instance();
		for (int i = 0; i < step; i++)
		{
			if (i >= csTutorialArray.Length)
			{
				continue;
			}
			builderv2.Add(csThinkDataTutorialArray[i], "");
		}
		builderv2.LogEventThinkData("gemmerge_newbee");
	}
}
