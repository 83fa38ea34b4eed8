/*
 * Keeps the client-side state and rules for a merge-board event, keyed by function id. When the
 * event opens, each function's party data is built from its main config. Board moves are then
 * applied to it: two pieces of the same type and level merge into the next level, pieces are
 * pulled from the bag, empty cells fill from opened sacks, and unwanted pieces are converted. A
 * chain of numbered tasks advances as pieces are collected. The request methods check local
 * preconditions and send a message, and the matching On* handlers replay the result on the local
 * board, notify the UI and then run checkCheckerboard. Per-function state lives in
 * _d.dinnerPartyDOMap, while the conversion log, the web-clear queue and the bag snapshot are kept
 * only for the session.
 */
using System;
using System.Linq;
using UnityEngine;
using ShineEngine;
using GamePlus.Analysis;
using TriPeaks.Global;

/// <summary>
/// 庆功宴寻宝玩法
/// </summary>
public class DinnerPartyMergePart:PlayerBasePart
{
	/// <summary>
	/// The player cast to HPlayer in setMe. Almost every method logs, reads the bag or role, or
	/// sends requests through it, so setMe must run before any other call.
	/// </summary>
	public HPlayer hme;

	/// <summary>
	/// Snapshot of bag piece ids, one entry per unit held, taken just before each merge, auto-merge
	/// or take-out request is sent.
	/// </summary>
	private IntList _allJewelCache = null;

	//需要清理网
	public SList<IntIntData> SpiderWebToShow;

	/// <summary>
	/// Queue of web coordinates. OnInstall appends to it, and checkCheckerboard consumes it from
	/// the front, at most clearSpiderWebNum entries per collected task piece. It stays null until
	/// the first OnInstall, and while it is null no web is ever removed.
	/// </summary>
	private SList<IntIntData> _spiderWebToClear = null;

	/// <summary>
	/// Maps item id to converted count. conversionItem fills it, creating it lazily on first use,
	/// and LogConversionJewel flushes and clears it.
	/// </summary>
	private IntIntMap _conversionLogCache = null;

	/// <summary>
	/// Total sack units in the bag, recorded by OpenSack just before its request is sent.
	/// </summary>
	public int OpenSackNum;
	
	public override void setMe(Player player)
	{
		base.setMe(player);

		hme = (HPlayer)player;
	}

	/// <summary>
	/// Returns null in two cases: when funcId has no entry, and when the stored board has no rows
	/// or a zero-length first row. A non-null result therefore always has at least one cell in its
	/// first row.
	/// </summary>
	private DinnerPartyMergeData getData(int funcId)
	{
		DinnerPartyMergeData dinnerPartyMergeData = _d.dinnerPartyDOMap.get(funcId);
		if (dinnerPartyMergeData == null)
		{
			hme.warnLog("庆功宴合成 数据为空？？ 不应该出现，funcId：", funcId);
			return null;
		}

		int[][] saveCheckerBoard = dinnerPartyMergeData.checkerboard;
		if (saveCheckerBoard.Length == 0 || saveCheckerBoard[0].Length == 0)
		{
			return null;
		}

		return dinnerPartyMergeData;
	}
	
	/// <summary>
	/// The part's data object, assigned in setData. Its dinnerPartyDOMap maps each function id to
	/// that function's DinnerPartyMergeData.
	/// </summary>
	private DinnerPartyMergePartData _d;

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (DinnerPartyMergePartData)data;
	}

	public DinnerPartyMergePartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new DinnerPartyMergePartData();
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
		// Closing a function goes through the same checks as closeEventFunction.
		closeFunc(id);
	}

	/// <summary>
	/// Only activity 514 is handled. Opening it opens function 790 and closing it (below) closes
	/// function 790. Any other activity id is ignored.
	/// </summary>
	public override void onActivityOpen(int id,bool atTime)
	{
		if(id == 514)
		{
		    openFunc(790);
		}
	}

	public override void onActivityClose(int id,bool atTime)
	{
		if(id == 514)
		{
			closeFunc(790);
		}
	}

	/** 举办活动 */
	public void openEventFunction(int id)
	{
		openFunc(id);
	}

	/** 结束活动 */
	public void closeEventFunction(int funcId)
	{
		closeFunc(funcId);
	}

	/// <summary>
	/// Checks only that the main config and party data exist, logging when either is missing. The
	/// entry in dinnerPartyDOMap is not removed, so the function's progress stays in place after
	/// close.
	/// </summary>
	public void closeFunc(int funcId)
	{
		GDinnerPartyMergeMainConfig mainConfig = GDinnerPartyMergeMainConfig.getG(funcId);
		if (mainConfig == null)
		{
			hme.warnLog("合成庆功宴,代币转换未配置,funcId:", funcId);
			return;
		}

		DinnerPartyMergeData dinnerPartyMergeData = _d.dinnerPartyDOMap.get(funcId);
		if (dinnerPartyMergeData == null)
		{
			hme.warnLog("合成庆功宴,数据不存在,funcId:", funcId);
			return;
		}
		
		Ctrl.log("合成庆功宴 结束,funcId:", funcId);
	}

	public void levelLevelUp()
	{
	}

	private void openFunc(int funcId)
	{
		// Builds a fresh DinnerPartyMergeData and stores it under funcId at the put below, which
		// replaces whatever entry was there. The put must come before refreshTaskIDs because that
		// method reads the data back from the map.
		GDinnerPartyMergeMainConfig mainConfig = GDinnerPartyMergeMainConfig.getG(funcId);
		if (mainConfig == null)
		{
			hme.warnLog("合成庆功宴,主配置为空,funcId:", funcId);
			return;
		}

		DinnerPartyMergeData dinnerPartyMergeData = new DinnerPartyMergeData();
		dinnerPartyMergeData.initDefault();

		// initBuilding sets curBuildID for every building it newly creates. After this loop,
		// curBuildID is the last building id that had a config and was not a repeat.
		for (int i = 0; i < mainConfig.buildingIDs.Length; i++)
		{
			initBuilding(mainConfig.buildingIDs[i],dinnerPartyMergeData);
		}

		for (int i = 0; i < mainConfig.makeupIDs.Length; i++)
		{
			initMakeup(mainConfig.makeupIDs[i], dinnerPartyMergeData);
		}

		// Clears the offline-saved string stored under MAKEUP_PARAM each time a function opens.
		hme.hsystem.saveKeepStringOffLine(ConstData.MAKEUP_PARAM, string.Empty);

		for (int i = 0; i < mainConfig.wardrobeIDs.Length; i++)
		{
			// The wardrobe config is resolved according to whether the new role is in use. Items
			// with no config are skipped. Items whose resolved id is already owned are also
			// skipped, so two entries that resolve to the same id are put on only once.
			GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(mainConfig.wardrobeIDs[i],
				HGameC.player.hrole.IsUseNewRole());
			if (config == null || dinnerPartyMergeData.ownIDsMap.contains(config.id))
				continue;
			putOnCloth(config.id, dinnerPartyMergeData, config);
		}

		resetCheckerboard(dinnerPartyMergeData,mainConfig);
		
		_d.dinnerPartyDOMap.put(funcId,dinnerPartyMergeData);
		
		// Starts the task chain, moving a still-zero currTaskId to task 1 at step 0.
		refreshTaskIDs(funcId);
		
		Ctrl.log("合成庆功宴 开启,funcId:", funcId);
	}

	private void resetCheckerboard(DinnerPartyMergeData dinnerPartyMergeData, GDinnerPartyMergeMainConfig mainConfig)
	{
		// Gives each row a new array of the config row's length and fills it from that row. Later
		// in-place moves therefore change the party's board, not the config arrays. Rows may
		// differ in length.
		int[][] initCheckerboard = mainConfig.initCheckerboard;
		dinnerPartyMergeData.checkerboard = new int[initCheckerboard.Length][];
		for (int i = 0; i < initCheckerboard.Length; i++)
		{
			int[] array = initCheckerboard[i];
            
			int arrayLength2 = array.Length;
			dinnerPartyMergeData.checkerboard[i] = new int[arrayLength2];
			BytesControl.arrayCopy(array, dinnerPartyMergeData.checkerboard[i], arrayLength2);
		}

		dinnerPartyMergeData.spiderWebXY.clear();
		// Each config web entry is read as [x, y], so every entry needs at least two elements.
		// Webs already present are discarded first.
		foreach (int[] grid in mainConfig.spiderWebXY)
		{
			dinnerPartyMergeData.spiderWebXY.add(newIntIntData(grid[0],grid[1]));
		}
	}
	
	private MakeupData initMakeup(int makeupNpcID,DinnerPartyMergeData partyData)
	{
		// Get-or-create. An existing MakeupData for this id is returned unchanged. A new one is
		// registered in makeupMap before it is filled, and null is returned only when the makeup
		// main config is missing.
		GMakeupMainConfig config = GMakeupMainConfig.getG(makeupNpcID);
		if (config == null)
		{
			hme.warnLog("合成庆功宴,城建初始化initMakeup，未知的妆容", makeupNpcID);
			return null;
		}

		MakeupData makeupData = partyData.makeupMap.get(makeupNpcID);
		if (makeupData != null)
			return makeupData;

        Ctrl.log("合成庆功宴,开始新妆容", makeupNpcID);

		makeupData = new MakeupData();
		partyData.makeupMap.put(makeupNpcID, makeupData);
		makeupData.makeupID = makeupNpcID;
		for (int index = 0; index < config.itemGroups.Length; index++)
		{
			int group = config.itemGroups[index];
			GMakeupItemConfig itemConfig = GMakeupItemConfig.getG(group);
			if(itemConfig == null)
				continue;
			// Every item group that has an item config is stamped with the current time in
			// seconds. clearMakeupGarbage and addMakeupItem later remove or overwrite entries in
			// this same map.
			makeupData.makeupGroupMap.put(group, (int)DateControl.getTimeSeconds());
		}

		return makeupData;
	}

	private BuildingData initBuilding(int buildingID,DinnerPartyMergeData partyData)
	{
		// Get-or-create, matching initMakeup. A new building copies every garbageIDs entry into
		// garbageSets and becomes curBuildID. processBuild and clearBuildGarbage rely on this to
		// create buildings lazily on first use.
		GBuildingMainConfig config = GBuildingMainConfig.getG(buildingID);
		if (config == null)
		{
			hme.warnLog("合成庆功宴,城建初始化initBuilding，未知的建筑", buildingID);
			return null;
		}

		BuildingData building = partyData.buildingMap.get(buildingID);
		if (building != null)
			return building;

        Ctrl.log("合成庆功宴,开始新建筑", buildingID);
		building = new BuildingData();
		partyData.curBuildID = buildingID;
		partyData.buildingMap.put(buildingID, building);
		building.buildID = buildingID;
		for (int j = 0; j < config.garbageIDs.Length; j++)
			building.garbageSets.add(config.garbageIDs[j]);
			
		return building;
	}

	public bool gainReward(int functionId, int rewardIndex)
	{
		// The checks run in order: event open, main config present, index not negative, index
		// inside the need-score list, index not yet claimed, and score reaching the threshold.
		// Only then is the request sent. The claimed set is updated later by OnGainReward.
		// Example: thresholds [100, 300] with score 250 let index 0 pass and reject index 1.
		if (!isEventOpen(functionId))
		{
			hme.warnLog("合成庆功宴,领奖,活动未开始或者参加活动条件不满足,functionId", functionId);
			return false;
		}
		
		GDinnerPartyMergeMainConfig mainConfig = GDinnerPartyMergeMainConfig.getG(functionId);
		if (mainConfig == null)
		{
			hme.warnLog("合成庆功宴,领奖,functionId错误,functionId", functionId);
			return false;
		}
			
		if (rewardIndex < 0)
		{
			hme.warnLog("合成庆功宴,领奖,rewardIndex错误,functionId,rewardIndex", functionId,rewardIndex);
			return false;
		}
			
		var needScoreArray = GDinnerPartyMergeMainConfig.needScoreDic.get(functionId);
		if (needScoreArray == null || rewardIndex >= needScoreArray.size())
		{
			hme.warnLog("合成庆功宴，领奖，需要的积分数据不存在，functionId，rewardIndex" , functionId, rewardIndex);
			return false;
		}
			
		DinnerPartyMergeData data = _d.dinnerPartyDOMap.get(functionId);
		//检查是否已经领取过
		if (data.gainScoreRewardIndexSet.contains(rewardIndex))
		{
			hme.warnLog("合成庆功宴,领奖,奖励已领取无需重复领取,functionId,rewardIndex", functionId,rewardIndex);
			return false;
		}
			
		int needScore = needScoreArray.get(rewardIndex);
		if (data.score < needScore)
		{
			hme.warnLog("合成庆功宴,领奖,积分要求不满足,functionId,rewardIndex,totalScore,needScore", functionId,rewardIndex,data.score,needScore);
			return false;
		}
			
		DinnerPartyMergeGetScoreRewardRequest.create(functionId,rewardIndex).send();
		return true;
	}
		
	/** 领取奖励完成 */
	public void OnGainReward(int functionId, int rewardIndex)
	{
		// Runs when the server confirms a claim, and marks the index as claimed first. The reward
		// id is looked up by the index's needed score and then by the player's levelLevel.
		// Example: index 1 maps to 300, and the 300 entry is then indexed by the current level.
		DinnerPartyMergeData data = _d.dinnerPartyDOMap.get(functionId);
		data.gainScoreRewardIndexSet.add(rewardIndex);
			
		//获得奖励物品
		int needScore = GDinnerPartyMergeMainConfig.needScoreDic.get(functionId).get(rewardIndex);
		int rewardId = GDinnerPartyMergeMainConfig.sectionToolDic.get(functionId).get(needScore).get(hme.hrole.getHPartData().levelLevel);
		Ctrl.log("合成庆功宴,领奖完成,functionId,rewardIndex,totalScore,needScore,rewardId", functionId,rewardIndex,data.score,needScore,rewardId);
			
		if (HGameUI.dinnerPartyMerge.isShow)
		{
			HGameUI.dinnerPartyMerge.OnGainReward(rewardIndex, rewardId);
		}
	}

	private bool isEventOpen(int funcId)
	{
		// Function 790 is checked through the join state of activity 514. Every other function id
		// is checked through the event group's state for 790, not for its own id.
		if (funcId == 790)
			return hme.hactivity.checkCanJoinActivity(514);
		return hme.funEventGroup.isEventOpen(790);
	}
	
	private void refreshTaskIDs(int funcId)
	{
		DinnerPartyMergeData data = _d.dinnerPartyDOMap.get(funcId);

		// Task ids are consecutive integers starting at 1. A zero id starts the chain at task 1,
		// step 0.
		if (data.currTaskId == 0)
		{
			data.currTaskId = 1;
			data.currTaskIndex = 0;
			data.currTaskNeedMap.clear();
		}
			
		if (GDinnerPartyMergeTaskConfig.getG(data.currTaskId) == null)
			return;
		// The id advances only once the current task is in completeSets, and only by one per call.
		// A task that still has steps left keeps its id.
		if (!data.completeSets.contains(data.currTaskId))
			return;

		int nextTaskId = data.currTaskId + 1;
		data.currTaskId = nextTaskId;
		data.currTaskIndex = 0;
		data.currTaskNeedMap.clear();
		Ctrl.log("合成庆功宴,刷新任务,",funcId,nextTaskId);

		// Running past the last configured id means every task is done. currTaskId is left on that
		// unconfigured id, which allComplete relies on. The room search keeps the last room config
		// whose dinnerPartyActId is 476 and then raises that room to its maximum level.
		if (GDinnerPartyMergeTaskConfig.getG(nextTaskId) == null)
		{
			Ctrl.log("合成庆功宴,全部完成，发放大奖",funcId);

			//所有任务全部完成
			int roomID = -1;
			GPersonalAdventureRoomConfig.getGDic().forEachValue((v1) =>
			{
				if (v1.dinnerPartyActId == 476)
				{
					roomID = v1.id;
				}
			});
				
			//强制升满级
			if (roomID > 0)
			{
				hme.personalAdventure.roomLevelUpMax(roomID);
			}
		}
	}

	public bool completeBuildTask(int funcId)
	{
		// Completes one step (currTaskIndex) of the current task. Every need of that step must
		// already be collected in currTaskNeedMap. Each positive arg is then applied by task type:
		// 1 places a building item, 2 adds a wardrobe item and 3 adds a makeup item. The first
		// false result ends the call with false and no score.
		DinnerPartyMergeData data = _d.dinnerPartyDOMap.get(funcId);
		if (data == null)
		{
			hme.warnLog("合成庆功宴,完成一个任务,数据不存在",funcId);
			return false;
		}
			
		int taskId = data.currTaskId;
		if (data.completeSets.contains(taskId))
		{
			hme.warnLog("合成庆功宴,此任务已经完成过",funcId,taskId);
			return false;
		}
			
		IntIntMap currTaskNeedMap = data.currTaskNeedMap;
		GDinnerPartyMergeTaskConfig taskConfig = GDinnerPartyMergeTaskConfig.getG(taskId);
		if (taskConfig == null)
			return false;
			
		int taskIndex = data.currTaskIndex;
		// taskNeed holds one row of (itemId, count) pairs per step. A step passes only when every
		// pair's collected count is at least its required count.
		foreach (var key in taskConfig.taskNeed[taskIndex])
		{
			if(currTaskNeedMap.get(key.key) < key.value)
				return false;
		}

		foreach (int itemId in taskConfig.args)
		{
			if (itemId <= 0) continue;

			bool complete = false;
			switch (taskConfig.taskType)
			{
				case 1:
					complete = processBuild(funcId, taskId,itemId,data,taskConfig,taskIndex);
					break;
				case 2:
					complete = addWardrobeItem(funcId, itemId);
					break;
				case 3:
					complete = addMakeupItem(funcId, itemId);
					break;
			}

			if (!complete)
				return false;
		}
			
		Ctrl.log("合成庆功宴,完成一个任务",taskId,funcId);
		
		// Score is granted per step. Example: if taskNeed has 3 rows and the step index is 2,
		// newIndex becomes 3, which is not below 3, so the whole task is marked complete and
		// refreshTaskIDs can advance. Otherwise the step index moves on and its collected counts
		// are reset.
		data.score += taskConfig.finishScore;
		int newIndex = taskIndex + 1;
		if (newIndex >= taskConfig.taskNeed.Length)
		{
			data.completeSets.add(taskId);
		}
		else
		{
			data.currTaskIndex = newIndex;
			data.currTaskNeedMap.clear();
		}

		// Completion actions are indexed by the step just finished, not by the new index. The
		// mainID passed on defaults to 1. For task types 1 or 3, or whenever buildingID2s is
		// non-empty, it is buildingID2s at that step, which serves as the building or makeup id
		// for garbage clearing.
		if (taskIndex < taskConfig.completeActions.Length)
		{
			int type = 1;
			if(taskConfig.taskType == 1
			   || taskConfig.taskType == 3 || taskConfig.buildingID2s.Length != 0){
				type = taskConfig.buildingID2s[taskIndex];
			}
			
			foreach (var action in taskConfig.completeActions[taskIndex])
			{
				doOneTaskCompleteAction(type, action, funcId,taskConfig);
			}
		}
		
		return true;
	}

	private bool addWardrobeItem(int funcId, int itemId)
	{
		// Returns true only when the item resolves to a config whose id is not yet owned. In that
		// case the item is recorded and equipped. A missing config or an already owned item
		// returns false.
		DinnerPartyMergeData partyData = _d.dinnerPartyDOMap.get(funcId);
		if (partyData == null)
			return false;
			
		GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(itemId, HGameC.player.hrole.IsUseNewRole());
		if (config != null && !partyData.ownIDsMap.contains(config.id))
		{
			putOnCloth(config.id, partyData, config);
			Ctrl.log("合成庆功宴,解锁穿戴了一件衣橱",funcId,itemId);
			return true;
		}
		
		Ctrl.log("合成庆功宴,解锁穿戴了一件衣橱错误",funcId, itemId);
		return false;
	}

	private bool addMakeupItem(int funcId, int itemId)
	{
		DinnerPartyMergeData partyData = _d.dinnerPartyDOMap.get(funcId);
		if (partyData == null)
			return false;

		// Returns false when the item has no config or is already in makeupItemSets. Otherwise it
		// makes sure the character's MakeupData exists (creating and stamping its groups if new),
		// then stamps this item's id with the current time and records it.
		GMakeupItemConfig config = GMakeupItemConfig.getG(itemId);
		if (config != null && !partyData.makeupItemSets.contains(itemId))
		{
			MakeupData makeupData = initMakeup(config.npcCharaterID, partyData);
			if (makeupData == null)
			{
				Ctrl.log("合成庆功宴,化妆了一个部位错误,数据不存在", funcId, itemId, config.npcCharaterID);
				return false;
			}
			makeupData.makeupGroupMap.put(config.id, (int)DateControl.getTimeSeconds());
			partyData.makeupItemSets.add(config.id);
			Ctrl.log("合成庆功宴,化妆了一个部位", funcId, itemId);
			return true;
		}

		Ctrl.log("合成庆功宴,化妆了一个部位错误",funcId, itemId);
		return false;
	}

	//穿衣橱
	private void putOnCloth(int id,DinnerPartyMergeData partyData,GWardrobeItemConfig wardrobeItemConfig)
	{
		//已获得记录
		WardrobeItemData data = new WardrobeItemData();
		// Ownership is recorded under the config id with the current time in milliseconds before
		// the item is equipped.
		data.id = wardrobeItemConfig.id;
		data.addTime = hme.getTimeMillis();
		partyData.ownIDsMap.put(wardrobeItemConfig.id, data);

		// The equip map for each npc character is created the first time that character equips
		// anything. Each type slot holds one id, so a later item of the same type replaces the
		// earlier one.
		GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(id, HGameC.player.hrole.IsUseNewRole());
		//装上新衣服
		IntIntMap map;
		if (!partyData.currentEquipMap.contains(config.npcCharaterID))
		{
			map = new IntIntMap();
			partyData.currentEquipMap.put(config.npcCharaterID, map);
		}

		map = partyData.currentEquipMap.get(config.npcCharaterID);
		// Equipping any type other than 6 removes a type-6 entry from that character's slot map.
		if (config.type != 6 && map.contains(6))
		{
			map.remove(6);
		}

		map.put(config.type, config.id);
	}

	
	private bool processBuild(int funcId, int taskId, int itemId, DinnerPartyMergeData partyData, GDinnerPartyMergeTaskConfig taskConfig, int taskIndex) {
		// Places itemId into the item group unlocked by this step of the building task. A missing
		// group, an itemId of -1, or an item absent from the group is logged and returns true
		// without placing anything. A step index beyond unlockItemGroupID returns false.
		if (taskIndex >= taskConfig.unlockItemGroupID.Length) {
			hme.warnLog("合成庆功宴,城建任务时,任务索引错误", taskIndex, funcId, taskId, itemId);
			return false;
		}
			
		int unlockItemGroupID = taskConfig.unlockItemGroupID[taskIndex];

		GBuildingItemGroupConfig itemGroupConfig;
		// Item groups are looked up by the pair (building id for this step, group id).
		if ((itemGroupConfig = GBuildingItemGroupConfig.getG(taskConfig.buildingID2s[taskIndex], unlockItemGroupID)) == null) {
			hme.warnLog("合成庆功宴,城建任务时,没有此物品组", unlockItemGroupID, funcId, taskId, itemId);
			return true;
		}
			
		if (itemId == -1) {
			hme.warnLog("合成庆功宴,城建任务时,selectItemID必须有值", unlockItemGroupID, funcId, taskId, itemId);
			return true;
		}
			
		bool contain = false;
		for (int index = 0; index < itemGroupConfig.buildingItemIDs.Length; index++)
		{
			if (itemGroupConfig.buildingItemIDs[index] == itemId)
			{
				contain = true;
				break;
			}
		}

		if (!contain)
		{
			hme.warnLog("合成庆功宴,城建任务时,物品组里找不到此物品", unlockItemGroupID, funcId, taskId, itemId);
			return true;
		}
			
		if (!partyData.unlockItemSets.contains(itemId)) {
			GBuildingItemConfig buildingItemConfig = GBuildingItemConfig.getG(itemId);
			int cost = buildingItemConfig.taskCost;

			//找出此位置及其他位置所有物品的总价格
			int itemPosIndex = -1;
			for (int i = 0; i < itemGroupConfig.buildingItemIDs.Length; i ++)
            {
				if(itemGroupConfig.buildingItemIDs[i] == itemId)
                {
					itemPosIndex = i;
					break;
                }					
            }

			if(itemPosIndex != -1)
            {
				for (int i = 0; i < itemGroupConfig.relationIDs.Length; i++)
				{
					GBuildingItemGroupConfig itemGroupConfig2 = GBuildingItemGroupConfig.getG(taskConfig.buildingID2s[taskIndex], itemGroupConfig.relationIDs[i]);
					if(itemPosIndex < itemGroupConfig2.buildingItemIDs.Length)
                    {
						GBuildingItemConfig config = GBuildingItemConfig.getG(itemGroupConfig2.buildingItemIDs[itemPosIndex]);
						cost += config.taskCost;
                    }					
                }
			}
            //道具
            int[] buildingItemCost = getBuildingItemCost(buildingItemConfig);

            // When the ad-layer cost array starts with 27, the currency check is skipped.
            // Otherwise, a positive total that currency 1 cannot cover is logged as a warning.
            if (!(buildingItemCost != null && buildingItemCost.Length != 0 && buildingItemCost[0] == 27))
            {
                if (cost > 0 && !me.role.hasCurrency(1, cost))
                {
                    hme.warnLog("合成庆功宴,城建任务时,金币不足,不应该，先算过，后续检查问题", unlockItemGroupID, funcId, taskId, itemId);
                }
            }
        }
			
		// Creates the building on its first placed item. The result is null only when the building
		// has no main config.
		var building = initBuilding(taskConfig.buildingID2s[taskIndex],partyData);
		if (building == null)
		{
			hme.warnLog("合成庆功宴,城建任务时,金币不足,不应该，先算过，后续检查问题", unlockItemGroupID, funcId, taskId, itemId);
			return false;
		}
		
		// Each unlocked group of a building holds one item id, so placing another item in the same
		// group overwrites the previous one.
		building.buildingGroupMap.put(unlockItemGroupID, itemId);

		unlockBuildingItem(itemId,partyData);

		Ctrl.log("合成庆功宴,城建任务时,解锁放置了一个城建", unlockItemGroupID, funcId, taskId, itemId);
		return true;
	}

	public void doOneTaskCompleteAction(int mainID, int[] args, int funcId,GDinnerPartyMergeTaskConfig config)
	{
		// args[0] selects the action and the remaining elements are its ids. Code 5 clears
		// building garbage (task type 1 only). Code 17 clears makeup garbage (task type 3 only).
		// Code 19 adds makeup item args[1], and code 18 adds wardrobe item args[1]. Other codes do
		// nothing, and the add results are not checked.
		if (args.Length < 1)
		{
			hme.warnLog("任务完成时参数错误");
			return;
		}
		
		switch (args[0])
		{
			case 5:
			{
				if (args.Length < 2)
				{
					hme.warnLog("doOneTaskCompleteAction", args[0], funcId,config.id);
					return;
				}

				// Example: args {5, 11, 12} on a type-1 task with mainID 3 removes garbage 11 and
				// 12 from building 3.
				IntSet ids = new IntSet(args.Length - 1);
				for (int i = 1; i < args.Length; i++)
					ids.add(args[i]);
				if (config.taskType == 1)
				{
					clearBuildGarbage(mainID, ids, funcId);
				}
			}
				break;
			case 17:
			{
				if (args.Length < 2)
				{
					hme.warnLog("doOneTaskCompleteAction", args[0], funcId,config.id);
					return;
				}

				IntSet ids = new IntSet(args.Length - 1);
				for (int i = 1; i < args.Length; i++)
					ids.add(args[i]);
				if (config.taskType == 3)
				{
					clearMakeupGarbage(mainID, ids, funcId);
				}
			}
				break;
			case 19:
				if (args.Length < 2)
				{
					hme.warnLog("doOneTaskCompleteAction", args[0], funcId,config.id);
					return;
				}

				addMakeupItem(funcId, args[1]);
				break;
			case 18:
			{
				if (args.Length < 2)
				{
					hme.warnLog("doOneTaskCompleteAction", args[0], funcId,config.id);
					return;
				}

				addWardrobeItem(funcId, args[1]);
			}
				break;
		}
	}
	
	
	/// <summary>
	/// 清除建筑垃圾
	/// </summary>
	private void clearBuildGarbage(int buildingID, IntSet ids, int funcId)
	{
		DinnerPartyMergeData partyData = _d.dinnerPartyDOMap.get(funcId);
		// initBuilding seeds a building that does not yet exist with its config garbage, so the
		// removal below always works on a populated set.
		BuildingData buildingData = initBuilding(buildingID,partyData);
		if (buildingData == null)
		{
			hme.warnLog("合成庆功宴,清除建筑垃圾失败,数据不存在",buildingID,funcId);
			return;
		}
									
		ids.forEachS(k =>
		{
			buildingData.garbageSets.remove(k);
			Ctrl.log("合成庆功宴,清除建筑垃圾",buildingID,funcId,k);
		});
	}
	
	/// <summary>
    /// 清除脏装
    /// </summary>
    private void clearMakeupGarbage(int makeupId, IntSet ids, int funcId)
    {
	    DinnerPartyMergeData partyData = _d.dinnerPartyDOMap.get(funcId);
	    // Removes the listed ids from makeupGroupMap, the same map initMakeup stamps with times.
	    // Ids that have no makeup item config are logged and left in place.
	    MakeupData makeupData = initMakeup(makeupId,partyData);
	    if (makeupData == null)
	    {
		    hme.warnLog("合成庆功宴,清除脏装失败,数据不存在",makeupId,funcId);
		    return;
	    }
						
	    ids.forEachS(k =>
	    {
		    if (GMakeupItemConfig.getG(k) != null)
		    {
			    makeupData.makeupGroupMap.remove(k);
			    Ctrl.log("合成庆功宴,清除脏装",makeupId,funcId,k);
		    }
		    else
		    {
			    Ctrl.log("合成庆功宴,清除脏装失败,表填写错误",makeupId,funcId,k);
		    }
	    });
    }

    public int[] getBuildingItemCost(GBuildingItemConfig buildingItemConfig)
    {
	    // The campaign type comes from the advertise part's adLayerType. The role's campaign type
	    // is used only when that value is 0.
	    var campaignType = hme.advertise.getHPartData().adLayerType;
	    if (campaignType == 0)
	    {
		    campaignType = hme.hrole.getCampaignType();
	    }
	    int[] cost = buildingItemConfig.getAdLayerTypeCost(campaignType);
	    if (cost == null)
	    {
		    hme.warnLog("合成庆功宴,未配置城建皮肤消耗数据", buildingItemConfig.id, campaignType);
		    return null;
	    }

	    return cost;
    }

	public void unlockBuildingItem(int id, DinnerPartyMergeData partyData)
	{
		// Idempotent: the id is added to unlockItemGroupID's companion set unlockItemSets only
		// once, and only if it has an item config.
		if (GBuildingItemConfig.getG(id) == null)
		{
			hme.warnLog("合成庆功宴,解锁了一个城建皮肤失败,皮肤不存在", id);
			return;
		}
		if(!partyData.unlockItemSets.contains(id))
			partyData.unlockItemSets.add(id);
		Ctrl.log("合成庆功宴,解锁了一个城建皮肤",id);
	}

	public int getLayerReward(int funcId)
	{
		// Brackets are formed from consecutive reward entries in config order as the range
		// (previous key, key]. Example: entries (10, a) and (20, b) with level 15 give 15 > 10 and
		// 15 <= 20, so the result is b. A level of 0 or above the last key returns -1.
		GDinnerPartyMergeMainConfig mainConfig = GDinnerPartyMergeMainConfig.getG(funcId);
		int layer = hme.hrole.getHPartData().levelLevel;
		int lastLayer = 0;
		foreach (var data in mainConfig.reward)
		{
			if (layer > lastLayer && layer <= data.key)
				return data.value;
			lastLayer = data.key;
		}

		return -1;
	}
	
#region 棋子

	/// <summary>
	/// 合成棋子
	/// </summary>
	public void jewelMerge(int funcId, JewelMergeMergeData mergeMergeData)
	{
		// Replays a server-confirmed move. If both cells are operable and the pieces merge, the
		// source cell takes the new piece, the target cell empties, and tasks are checked. If the
		// pieces do not merge, the two cells swap, which also covers moving a piece into an empty
		// cell.
		DinnerPartyMergeData dinnerPartyMergeData = _d.dinnerPartyDOMap.get(funcId);
		if (dinnerPartyMergeData == null)
		{
			hme.warnLog("合成庆功宴 合成棋子，活动数据不存在", funcId);
			return;
		}

		int[][] saveCheckerBoard = dinnerPartyMergeData.checkerboard;
		IntIntData sourceXY = mergeMergeData.sourceXY;
		IntIntData targetXY = mergeMergeData.targetXY;
		
		if (!canOperating(dinnerPartyMergeData, sourceXY) || !canOperating(dinnerPartyMergeData, targetXY))
			return;

		if (mergeJewel(dinnerPartyMergeData, sourceXY, targetXY))
		{
			checkCheckerboard(funcId, true);
		}
        else
		{
			reversingOfPosition(saveCheckerBoard, sourceXY, targetXY);
		}

        HGameC.redPoint.refreshOne(101);
    }

	/// <summary>
	/// 自动合成棋子
	/// </summary>
	public void jewelAutoMerge(int funcId)
	{
		DinnerPartyMergeData dinnerPartyMergeData = _d.dinnerPartyDOMap.get(funcId);
		if (dinnerPartyMergeData == null)
		{
			hme.warnLog("合成庆功宴 自动合成棋子，活动数据不存在", funcId);
			return;
		}

		if (GDinnerPartyMergeMainConfig.getG(funcId) == null)
			return;

		bool needNextRound = true;
		while (needNextRound)
		{
			// Each round rescans the non-empty cells in row-major order and repeats until a round
			// merges nothing. Only that final round passes true, so task completion is attempted
			// once at the end, while every round still collects task pieces.
			SList<JewelMergeGridData> checkerboardGrid = checkerboardTransition(dinnerPartyMergeData.checkerboard, false);
			needNextRound = checkGrid(dinnerPartyMergeData, checkerboardGrid, 0, new IntList(), false);
			
			checkCheckerboard(funcId, !needNextRound);
		}
		
		HGameC.redPoint.refreshOne(101);
	}
	
	// 每轮一行行从上到下执行合并
	private bool checkGrid(DinnerPartyMergeData dinnerPartyMergeData, SList<JewelMergeGridData> jewelMergeGridData, int sourceIndex, IntList successIndexList, bool needNextRound)
	{
		// Recursive pass over the scan list. Each source pairs with the first later cell it can
		// merge with, and both indices are marked so an upgraded source is not reused. The last
		// index is never a source because no later cell exists. Example: with [A1, B1, A1], index
		// 0 merges with index 2, index 1 finds nothing, and the pass returns true.
		if (sourceIndex >= jewelMergeGridData.size() - 1)
			return needNextRound;
		
		JewelMergeGridData gridData = jewelMergeGridData.get(sourceIndex);
		if (successIndexList.contains(sourceIndex) || !canOperating(dinnerPartyMergeData, gridData.xy))
			return checkGrid(dinnerPartyMergeData, jewelMergeGridData, sourceIndex + 1, successIndexList, needNextRound);
		
		// 从下一个格子开始
		for (int nextIndex = sourceIndex + 1; nextIndex < jewelMergeGridData.size(); nextIndex++)
		{
			JewelMergeGridData nextGridData = jewelMergeGridData.get(nextIndex);
			if (mergeJewel(dinnerPartyMergeData, gridData.xy, nextGridData.xy))
			{
				successIndexList.add(sourceIndex);
				successIndexList.add(nextIndex);
				return checkGrid(dinnerPartyMergeData, jewelMergeGridData, sourceIndex + 1, successIndexList, true);
			}
		}
	
		return checkGrid(dinnerPartyMergeData, jewelMergeGridData, sourceIndex + 1, successIndexList, needNextRound);
	}

	private bool mergeJewel(DinnerPartyMergeData dinnerPartyMergeData, IntIntData sourceXY, IntIntData targetXY)
	{
		if (!canOperating(dinnerPartyMergeData, sourceXY) || !canOperating(dinnerPartyMergeData, targetXY))
		{
			return false;
		}

		// Coordinates use key as the row index and value as the column index. The source keeps the
		// upgraded piece and the target becomes 0.
		int[][] currCheckerBoard = dinnerPartyMergeData.checkerboard;
		int sx = sourceXY.key;
		int sy = sourceXY.value;
		int tx = targetXY.key;
		int ty = targetXY.value;
		int sourceId = currCheckerBoard[sx][sy];
		int targetId = currCheckerBoard[tx][ty];
		int newJewel = merge(sourceId, targetId);
		if (newJewel == 0)
			return false;

		currCheckerBoard[sx][sy] = newJewel;
		currCheckerBoard[tx][ty] = 0;
		Ctrl.localLog("棋子合成 合成棋子 合成新棋子[", newJewel, sx, sy, "]; 原棋子Id：", sourceId, "坐标 [", tx, ty, "]与[", sx, sy, "]");

		return true;
	}

	/// <summary>
	/// 交换位置
	/// </summary>
	/// <param name="checkerboard"></param>
	/// <param name="sourceXY"></param>
	/// <param name="targetXY"></param>
	private void reversingOfPosition(int[][] checkerboard, IntIntData sourceXY, IntIntData targetXY)
	{
		// Swaps the contents of the two cells, and either cell may be empty.
		int x1 = sourceXY.key;
		int y1 = sourceXY.value;
		int x2 = targetXY.key;
		int y2 = targetXY.value;

		int temp = checkerboard[x1][y1];
		checkerboard[x1][y1] = checkerboard[x2][y2];
		checkerboard[x2][y2] = temp;
	}

	private int merge(int jewel1, int jewel2)
	{
		GDinnerPartyMergeItemConfig GJewelConfig;
		// 0 means the pieces do not merge, and 0 is also the id of an empty cell.
		if ((GJewelConfig = canMerge(jewel1, jewel2)) == null)
			return 0;
		return GJewelConfig.itemId;
	}

	private GDinnerPartyMergeItemConfig canMerge(int item1, int item2)
	{
		// Both cells must hold configured pieces of the same type and level, and a config must
		// exist for the next level. Example: two type-2 level-3 pieces return the type-2 level-4
		// config, and merge uses its itemId. The top level of a type never merges.
		if(item1 == 0 && item2 == 0)
			return null;
		if(item1 == 0 || item2 == 0)
			return null;
		
		GDinnerPartyMergeItemConfig config1 = GDinnerPartyMergeItemConfig.getG(item1);
		GDinnerPartyMergeItemConfig config2 = GDinnerPartyMergeItemConfig.getG(item2);
		if (config1 == null || config2 == null)
			return null;
		if(config1.type != config2.type || config1.level != config2.level)
			return null;

		GDinnerPartyMergeItemConfig newJewelConfig = GDinnerPartyMergeItemConfig.getByTypeLevel(config2.type, config2.level + 1);
		if(newJewelConfig == null)
			return null;

		return newJewelConfig;
	}

  	#endregion
      
  	#region 转化棋子
	  
	/// <summary>
	/// 转化棋子
	/// </summary>
	public void conversionItem(int funcId, IntIntData targetXY)
	{
		// Clears the cell only if the piece has an item config, counting one unit toward the
		// conversion log. Cells covered by a web are left untouched. Nothing is sent to the server
		// here.
		DinnerPartyMergeData dinnerPartyMergeData = _d.dinnerPartyDOMap.get(funcId);
		int[][] checkerboard = dinnerPartyMergeData.checkerboard;
		int x = targetXY.key;
		int y = targetXY.value;
		if (!canOperating(dinnerPartyMergeData, targetXY))
			return;

		int itemId = checkerboard[x][y];
		if (conversionItem(funcId,itemId))
		{
            checkerboard[x][y] = 0;	 
		}
		
	}

    private bool conversionItem(int funcId, int itemId)
    {
        return conversionItem(funcId, itemId, 1);
    }

    /// <summary>
    /// Counts accumulate per item id until the next flush. Example: converting item 7 twice with
    /// num 1 and then with num 3 leaves 7 mapped to 5.
    /// </summary>
    private bool conversionItem(int funcId, int itemId, int num) 
    {
        if (GDinnerPartyMergeItemConfig.getG(itemId) == null) 
        {
            hme.warnLog("合成庆功宴 转化棋子，目标棋子配置为空，targetId:", itemId);
            return false;
        }

        if (_conversionLogCache == null) 
        {
            _conversionLogCache = new IntIntMap();
        }
      
        if (_conversionLogCache.contains(itemId))
        {
            _conversionLogCache.put(itemId, _conversionLogCache.get(itemId) + num);
        }
        else
        {
            _conversionLogCache.put(itemId, num);
        }

        return true;
    }

  	#endregion
      
  	#region 检查棋盘

  	/// <summary>
  	/// 检查棋盘
  	/// </summary>
  	/// <param name="isCompleteTask">是否做一些任务的检查（拿到一个道具判断任务时可以不判断）</param>
   private void checkCheckerboard(int funcId, bool isCompleteTask)
   {
	   // Does nothing without a current task config or once the current task is complete. For each
	   // unmet need of the current step, it removes the missing number of matching operable pieces
	   // from the board, taking one per rescan in row-major order, and adds each one to the step's
	   // counts.
	   DinnerPartyMergeData dinnerPartyMergeData = _d.dinnerPartyDOMap.get(funcId);
	   if (dinnerPartyMergeData == null)
	   {
		   hme.warnLog("合成庆功宴 检查棋盘，活动数据不存在", funcId);
		   return;
	   }
	   
	   int taskId = dinnerPartyMergeData.currTaskId;
	   GDinnerPartyMergeTaskConfig taskConfig = GDinnerPartyMergeTaskConfig.getG(taskId);
	   if (taskConfig == null)
	   {
		   return;
	   }
	   
	   if (dinnerPartyMergeData.completeSets.contains(taskId))
	   {
		   return;
	   }

	   var mainConfig = GDinnerPartyMergeMainConfig.getG(funcId);
	   int[][] checkerboard = dinnerPartyMergeData.checkerboard;
	   IntIntMap currTaskNeedMap = dinnerPartyMergeData.currTaskNeedMap;
	   int taskIndex = dinnerPartyMergeData.currTaskIndex;
	   foreach (var need in taskConfig.taskNeed[taskIndex])
	   {
		   int needItemId = need.key;
		   int needNum = need.value;
		   int haveNum = currTaskNeedMap.get(need.key);
		   if (haveNum < needNum)
		   {
			   // Example: need item 40 ×3 with 1 collected gives 2 iterations. If only one
			   // operable 40 is on the board, the second iteration finds none and the count ends
			   // at 2.
			   int num = needNum - haveNum;
			   for (int i = 0; i < num; i++)
			   {
				   var grids = checkerboardTransition(checkerboard, false);
				   foreach (var grid in grids)
				   {
					   if (!canOperating(dinnerPartyMergeData, grid.xy))
						   continue;
					   if(grid.jewelId != needItemId)
						   continue;

						var xy = grid.xy;
						int x = xy.key;
						int y = xy.value;
						checkerboard[x][y] = 0;
						currTaskNeedMap.addValue(needItemId, 1);
						Ctrl.localLog("合成庆功宴 收集一个任务道具，itemId：", grid.jewelId, "; 棋盘坐标：[", x, y, "]");
						
						SList<IntIntData> allSpiderWebs = dinnerPartyMergeData.spiderWebXY;
						// With no webs left the scan stops right after collecting, which has the
						// same effect as the break at the end. Each iteration collects at most one
						// piece.
						if (allSpiderWebs.size() <= 0)
							break;
						// Each collected piece may clear up to clearSpiderWebNum queued webs,
						// popped from the front of _spiderWebToClear. A queued coordinate that
						// matches no web is still consumed.
						for (int clear = 0; clear < mainConfig.clearSpiderWebNum; clear++)
						{
							if (_spiderWebToClear == null)
								break;
							if (_spiderWebToClear.Count < 1)
								break;
							var clearSpiderWeb = _spiderWebToClear.shift();
							for (int index = 0; index < allSpiderWebs.Count; index++)
							{
								var spider = allSpiderWebs[index];
								if (spider.key == clearSpiderWeb.key && spider.value == clearSpiderWeb.value)
								{
									allSpiderWebs.remove(index);
									break;
								}
							}
						}

						break;
					}
			   }
		   }
	   }
	   
	   //清除无用的掉落道具
	   clearNeedlessItem(funcId);
	   
	   // Completion is attempted only when requested and after collection and conversion have run.
	   // refreshTaskIDs advances the task only if this finished its last step.
	   if (isCompleteTask && completeBuildTask(funcId))
	   {
		   refreshTaskIDs(funcId);
	   }
   }

   /// <summary>
   /// 清除无用的掉落道具,判断是否需要处理该道具来决定是否清除道具
   /// </summary>
   private void clearNeedlessItem(int funcId)
   {
	   // Keeps only the pieces whose type some remaining need shares. Operable board pieces of any
	   // other type are converted, which clears them and counts them. Bag items of other types are
	   // counted with their full bag quantity, and the bag itself is not changed here.
	   IntSet needTypes = getNeedType(funcId);

	   DinnerPartyMergeData dinnerPartyMergeData = _d.dinnerPartyDOMap.get(funcId);
	   if (dinnerPartyMergeData == null)
		   return;

	   var checkerboard = dinnerPartyMergeData.checkerboard;
	   var checkerboardGrid = checkerboardTransition(checkerboard, false);
	   foreach (var grid in checkerboardGrid)
	   {
		   int type = GDinnerPartyMergeItemConfig.getG(grid.jewelId).type;
		   if (!needTypes.contains(type))
		   {
			   conversionItem(funcId,grid.xy);
		   }
	   }

	   var allItemId = getAllItem(true);
	   foreach (var itemId in allItemId)
	   {
		   if (needTypes.contains(GDinnerPartyMergeItemConfig.getG(itemId).type))
			   continue;
		   int num = hme.hbag.getItemNum(itemId);
		   conversionItem(funcId, itemId, num);
	   }

	   // LogConversionJewel defers again internally, so the flush runs two deferrals after this
	   // call and picks up any conversions counted in between.
	   TimeDriver.instance.callLater(() => { LogConversionJewel(); });
   }
   
      /// <summary>
      /// 获取需要处理的棋子类型
      /// </summary>
      private IntSet getNeedType(int funcId)
      {
	      // Needed ids become needed types, so a piece survives clearNeedlessItem whenever any
	      // needed item shares its type, at any level.
	      IntSet needType = new IntSet();
	      var needJewelIds = getNeedItemId(funcId);
	      needJewelIds.forEach(jewelId =>
	      {
		      needType.add(GDinnerPartyMergeItemConfig.getG(jewelId).type);
	      });
	      
	      return needType;
      }

      /// <summary>
      /// 获取当前任务目标及之后任务目标的道具ID
      /// </summary>
      public IntList getNeedItemId(int funcId)
      {
	      // Collects the unmet needs of the current step, every need of the task's later steps,
	      // and every need of each following consecutive task id until an id has no config.
	      // Duplicates are kept. The result is empty when there is no data or no current task
	      // config.
	      IntList itemList = new IntList();

	      var data = _d.dinnerPartyDOMap.get(funcId);
	      if (data == null)
		      return itemList;
	      
	      int taskId = data.currTaskId;
	      int taskIndex = data.currTaskIndex;
	      IntIntMap currTaskNeedMap = data.currTaskNeedMap;
	     
	      GDinnerPartyMergeTaskConfig taskConfig = GDinnerPartyMergeTaskConfig.getG(taskId);
	      if (taskConfig == null)
		      return itemList;
	      
	      foreach (var key in taskConfig.taskNeed[taskIndex])
	      {
		      if(currTaskNeedMap.get(key.key) < key.value)
			      itemList.add(key.key);
	      }

	      if (taskIndex < taskConfig.taskNeed.Length - 1)
	      {
		      for (int index = taskIndex + 1; index < taskConfig.taskNeed.Length; index++)
		      {
			      foreach (var key in taskConfig.taskNeed[index])
			      {
				      itemList.add(key.key);
			      }
		      }
	      }
	      
	      int nextTaskId = taskId + 1;
	      while ((taskConfig = GDinnerPartyMergeTaskConfig.getG(nextTaskId)) != null)
	      {
		      foreach (var task in taskConfig.taskNeed)
		      {
			      foreach (var item in task)
			      {
				      itemList.add(item.key);
			      }
		      }

		      nextTaskId++;
	      }
	      
	      return itemList;
      }

      /// <summary>
      /// 棋盘上是否是可操作状态
      /// </summary>
      private bool canOperating(DinnerPartyMergeData dinnerPartyMergeData, IntIntData grid)
      {
	      // Rejects a row past the row count and a column past the first row's length, then
	      // rejects any cell covered by a web. An empty web list makes every in-range cell
	      // operable.
	      var checkerboard = dinnerPartyMergeData.checkerboard;
	      int x = grid.key;
	      int y = grid.value;

	      if (x >= checkerboard.Length || y >= checkerboard[0].Length)
	      {
		      hme.warnLog("合成庆功宴 坐标数据不合法，grid：[", x, y, "]");
		      return false;
	      }

	      SList<IntIntData> allSpiderWebs = dinnerPartyMergeData.spiderWebXY;
	      if (allSpiderWebs.isEmpty())
		      return true;

	      foreach (IntIntData web in allSpiderWebs)
	      {
		      if (grid.key == web.key && grid.value == web.value)
			      return false;
	      }

	      return true;
      }

      private IntSet getAllSackId()
      {
	      // Returns the set of sack item ids the bag holds at least one of.
	      IntSet allJewelSackIdSet = new IntSet();
	      GDinnerPartyMergeSackConfig.getGDic().forEachValue((sackConfig) =>
	      {
		      if (hme.hbag.getItemNum(sackConfig.itemId) > 0)
			      allJewelSackIdSet.add(sackConfig.itemId);
	      });
	      
	      return allJewelSackIdSet;
      }

      /// <summary>
      /// 获取所有棋子种类
      /// </summary>
      /// <returns></returns>
      private IntList getAllItem(bool idMerger)
      {
	      // With idMerger set, each held piece id appears once. Otherwise it appears once per
	      // unit, so holding 3 of item 5 gives [5, 5, 5].
	      IntList result = new IntList();

	      GDinnerPartyMergeItemConfig.getGDic().forEachValue((jewelConfig) =>
	      {
		      int num;
		      if ((num = hme.hbag.getItemNum(jewelConfig.itemId)) > 0)
		      {
			      if (idMerger)
			      {
				      result.add(jewelConfig.itemId);
			      }
			      else
			      {
				      for (int i = 0; i < num; i++)
				      {
					      result.add(jewelConfig.itemId);
				      }
			      }
		      }
	      });

	      return result;
      }

      private IntIntData newIntIntData(int x, int y)
      {
	      return new IntIntData()
	      {
		      key = x,
		      value = y
	      };
      }
      
      /// <summary>
      /// Flattens the board row by row, with key as row and value as column, skipping empty cells
      /// unless needNullGrid is set. This order decides which matching piece is collected first and
      /// which empty cells fill first.
      /// </summary>
      private SList<JewelMergeGridData> checkerboardTransition(int[][] checkerboard, bool needNullGrid)
      {
	      SList<JewelMergeGridData> allGrids = new SList<JewelMergeGridData>();
	      for (int x = 0; x < checkerboard.Length; x++)
	      {
		      for (int y = 0; y < checkerboard[x].Length; y++)
		      {
			      int jewelId = checkerboard[x][y];
			      if (!needNullGrid && jewelId == 0)
				      continue;

			      JewelMergeGridData gridData = new JewelMergeGridData();
			      gridData.jewelId = jewelId;
			      gridData.xy = newIntIntData(x, y);
			      allGrids.add(gridData);
		      }
	      }

	      return allGrids;
      }

      /// <summary>
      /// 是否所有任务都已经完成了
      /// </summary>
      public bool allComplete(int functionId)
      {
	      // True once refreshTaskIDs has moved currTaskId onto an id with no task config. False
	      // when the function has no data.
	      var data = _d.dinnerPartyDOMap.get(functionId);
	      if (data == null)
		      return false;
	      return GDinnerPartyMergeTaskConfig.getG(data.currTaskId) == null;
      }

      public bool GetScoreReward(int funcId, int rewardIndex)
      {
	      return gainReward(funcId, rewardIndex);
      }
	#endregion

      #region gm

      /// <summary>
      /// 完成所有任务
      /// </summary>
      public void completeTaskByGm()
      {
	      // For every function, fills the current step's counts to their targets, attempts
	      // completion and refreshes task ids. At most one step per function advances per call.
	      // The task config and index are captured before completion so the UI receives the step
	      // that was just finished.
	      _d.dinnerPartyDOMap.forEach((funcId, data) =>
	      {
		      int taskId = data.currTaskId;
		      int taskIndex = data.currTaskIndex;
		      this.hme.debugLog("合成庆功宴 GM指令完成当前任务", taskId, taskIndex);

		      GDinnerPartyMergeTaskConfig taskConfig = GDinnerPartyMergeTaskConfig.getG(taskId);
		      // Returning here skips only this function, and the loop continues with the next one.
		      if (taskConfig == null)
			      return;
		      
		      foreach (var key in taskConfig.taskNeed[taskIndex])
		      {
			      data.currTaskNeedMap.put(key.key, key.value);
		      }

		      var currTaskConfig = GDinnerPartyMergeTaskConfig.getG(data.currTaskId);
		      int currTaskIndex = data.currTaskIndex;
		      bool canCompleteTask = completeBuildTask(funcId);
		      refreshTaskIDs(funcId);

		      if (canCompleteTask && HGameUI.dinnerPartyMerge.isShow)
		      {
			      HGameUI.dinnerPartyMerge.OnCompleteTask(currTaskConfig, currTaskIndex, null);
		      }
		      
	      });
      }
      
      public void CompleteTaskGm(int funcId, int taskId)
      {
	      // Repeats one step at a time until currTaskId passes taskId, no config exists, or a step
	      // fails to complete. Example: with taskId 3 and task 3 having two steps, task 3's second
	      // step completes, refreshTaskIDs moves to task 4, and the next pass stops.
	      DinnerPartyMergeData data = _d.dinnerPartyDOMap.get(funcId);
	      bool canCompleteTask;
	      do
	      {
		      canCompleteTask = false;
		      if (data == null)
		      {
			      this.hme.debugLog("合成庆功宴 GM指令完成任务失败，功能id不存在", funcId);
			      return;
		      }

		      if (data.currTaskId > taskId)
			      return;
		      
		      GDinnerPartyMergeTaskConfig taskConfig = GDinnerPartyMergeTaskConfig.getG(data.currTaskId);
		      if (taskConfig == null)
			      return;
		      
		      foreach (var key in taskConfig.taskNeed[data.currTaskIndex])
		      {
			      data.currTaskNeedMap.put(key.key, key.value);
		      }

		      if (completeBuildTask(funcId))
		      {
			      refreshTaskIDs(funcId);
			      canCompleteTask = true;
			      if (HGameUI.dinnerPartyMerge.isShow)
			      {
				      HGameUI.dinnerPartyMerge.OnCompleteTask(GDinnerPartyMergeTaskConfig.getG(data.currTaskId), data.currTaskIndex, null);
			      }
		      }
	      } while (canCompleteTask);
      }

      #endregion
      
      
      #region 处理服务器通知消息

      /// <summary>
      /// 合金抓取成功
      /// </summary>
      public void OnTakeOutJewel(int funcId, SList<IntIntData> takeOutJewelPosList, IntList takeOutJewelIdList)
		{
			//通知外层做点效果
			HGameUI.dinnerPartyMerge.OnTakeOutJewel(takeOutJewelPosList, takeOutJewelIdList);

			// The position and id lists are parallel, so entry i places id i at position i,
			// overwriting what was there. The UI is notified before the local board changes.
			var data = getData(funcId);
			for (int i = 0; i < takeOutJewelPosList.Count; i++)
			{
				var xy = takeOutJewelPosList[i];
				int itemId = takeOutJewelIdList[i];
				data.checkerboard[xy.key][xy.value] = itemId;
			}
			
			checkCheckerboard(funcId, true);
			
			HGameC.redPoint.refreshOne(101);
		}
		
		/// <summary>
		/// 开箱子
		/// </summary>
		public bool OpenSack(int funcId)
		{
			//检查在线
			if (!hme.hsystem.checkOnline(true))
			{
				return false;
			}
			
			//检查箱子数量
			if (!hasJewelSack())
				return false;
			
			// The sack count is recorded before the request is sent. The false argument suppresses
			// the error prompt, as in AutoMerge.
			OpenSackNum = getJewelSackNum();
			
			hme.send(DinnerPartyMergeOpenSackRequest.create(funcId), false);

			return true;
		}

		private bool hasJewelSack()
		{
			// True when any visible bag item has a sack config and a positive count.
			foreach (ItemData itemData in hme.hbag.getContainer().getShowList())
			{
				if (GDinnerPartyMergeSackConfig.getG(itemData.id) != null && itemData.num > 0)
				{
					return true;
				}
			}

			return false;
		}

		public int getJewelSackNum()
		{
			// Sums the counts of every visible bag item that has a sack config.
			int num = 0;
			foreach (ItemData itemData in hme.hbag.getContainer().getShowList())
			{
				if (GDinnerPartyMergeSackConfig.getG(itemData.id) != null)
				{
					num += itemData.num;
				}
			}
			
			return num;
		}

		/// <summary>
		/// 获取背包里的棋子
		/// </summary>
		public IntList getAllJewelId(bool idMerger)
		{
			// Same rule as getAllItem: one entry per held id, or one per unit when idMerger is
			// false.
			IntList result = new IntList();

			GDinnerPartyMergeItemConfig.getGDic().forEachValue((jewelConfig) =>
			{
				int num;
				if ((num = hme.hbag.getItemNum(jewelConfig.itemId)) > 0)
				{
					if (idMerger)
					{
						result.add(jewelConfig.itemId);
					}
					else
					{
						for (int i = 0; i < num; i++)
						{
							result.add(jewelConfig.itemId);
						}
					}
				}
			});

			return result;
		}
		
		/// <summary>
		/// 自动合成棋子
		/// </summary>
		public bool AutoMerge(int funcId)
		{
			if (!hme.hsystem.checkOnline(true))
			{
				return false;
			}
			
			GDinnerPartyMergeMainConfig mainConfig = GDinnerPartyMergeMainConfig.getG(funcId);
			if (mainConfig == null)
				return false;
			
			// The cost's key is the currency id and its value the amount. Affordability is checked
			// only when both are positive.
			DIntData autoMergeCost = mainConfig.autoMergeCost;
			if (autoMergeCost != null && autoMergeCost.key > 0 && autoMergeCost.value > 0 && !hme.hrole.hasCurrency(autoMergeCost.key, autoMergeCost.value))
			{
				return false;
			}
			
			// 防止合成错误武断回退
			_allJewelCache = this.getAllJewelId(false);
			
			hme.send(DinnerPartyMergeAutoMargeRequest.create(funcId), false); //不出错误提示

			return true;
		}

		/// <summary>
		/// 合成棋子
		/// </summary>
		public bool JewelMerge(int funcId, IntIntData sourceXY, IntIntData targetXY)
		{
			if (!hme.hsystem.checkOnline(true))
			{
				return false;
			}
			
			// A move from a cell onto itself is rejected before any other check.
			if(sourceXY.key == targetXY.key && sourceXY.value == targetXY.value)
				return false;
			
			JewelMergeMergeData data = new JewelMergeMergeData()
			{
				sourceXY = sourceXY,
				targetXY = targetXY,
			};
			DinnerPartyMergeData partyData = getData(funcId);
			if (partyData == null)
				return false;
			
			if (!canOperating(partyData, sourceXY) || !canOperating(partyData, targetXY))
			{
				Ctrl.warnLog("宝石合成 合成宝石，指定格子无法操作，source：[", sourceXY.key, sourceXY.value, "]; target：[", targetXY.key, targetXY.value, "]");
				return false;
			}
			
			// 防止合成错误武断回退
			_allJewelCache = this.getAllJewelId(false);
			
			hme.send(DinnerPartyMergeMargeRequest.create(funcId, data), false);

			return true;
		}

		/// <summary>
		/// 是否还有没有用于合成的棋子
		/// </summary>
		public bool hasBagJewel()
		{
			// True as soon as any configured piece has a positive count in the bag.
			return GDinnerPartyMergeItemConfig.getGDic().Any(jewelConfig => hme.hbag.getItemNum(jewelConfig.itemId) > 0);
		}

		public bool isCheckerboardFull(int funcId)
		{
			int[][] checkerboard = getData(funcId).checkerboard;
			for (int x = 0; x < checkerboard.Length; x++)
			{
				for (int y = 0; y < checkerboard[x].Length; y++)
				{
					// Any cell holding a value of 0 or less counts as empty, so the board is not
					// full.
					if(checkerboard[x][y] <= 0)
						return false;
				}
			}

			return true;
		}
		
		/// <summary>
		/// 拿出棋子
		/// </summary>
		public bool TakeOutJewel(int funcId)
		{
			if (!hme.hsystem.checkOnline(true))
			{
				return false;
			}
			
			if (!hasBagJewel())
				return false;

			if (isCheckerboardFull(funcId))
				return false;

			_allJewelCache = this.getAllJewelId(false);

			hme.send(DinnerPartyMergeTakeOutJewelRequest.create(funcId), false);

			return true;
		}

		/// <summary>
		/// 合成结果
		/// </summary>
		public void OnJewelMerge(int funcId, bool success, JewelMergeMergeData mergeMergeData)
		{
			// 通知外层播放动画
			HGameUI.dinnerPartyMerge.OnMerge(success, mergeMergeData);
			
			// The move is replayed whether or not success is set. jewelMerge falls back to
			// swapping the cells when the pieces do not merge.
			jewelMerge(funcId, mergeMergeData);

			HGameC.redPoint.refreshOne(101);
		}

		/// <summary>
		/// 一键合成成功
		/// </summary>
		public void OnAutoMerge(int funcId, int[][] checkerboard)
		{
			// The server's board goes only to the UI. The local board reaches the same state by
			// replaying auto-merge on the local data.
			HGameUI.dinnerPartyMerge.OnRefreshCheckerboard(checkerboard);
			jewelAutoMerge(funcId);
		}

		public void OnOpenSack(int funcId, IntList obtainJewelList, int obtainCurrencyNum, IntList conversionJewelList)
		{
			//通知外层开箱子
			HGameUI.dinnerPartyMerge.OnOpenSack(obtainJewelList, obtainCurrencyNum, conversionJewelList);
			
			//填充棋子
			if (!obtainJewelList.isEmpty())
			{
				// 其他设备有开箱子会直接刷新棋盘信息
				int[][] checkerboard = getData(funcId).checkerboard;
				// Obtained ids fill empty cells in row-major order. Example: with 2 empty cells
				// and 3 ids, the first two ids are placed and the third is not.
				int getChessSum = obtainJewelList.size();
				var grids = checkerboardTransition(checkerboard, true);
				int index = 0;
				bool canCheckerboard = false;
				foreach (JewelMergeGridData data in grids)
				{
					if (data.jewelId == 0 && index < getChessSum)
					{
						var xy = data.xy;
						checkerboard[xy.key][xy.value] = obtainJewelList.get(index++);
						canCheckerboard = true;
					}
				}

				if (canCheckerboard)
				{
					checkCheckerboard(funcId, true);
				}
			}
			
			HGameC.redPoint.refreshOne(101);
		}

		#region 安装擦脏东西
		
		/// <summary>
		/// The web coordinates go to the display list and the clear queue. The webs themselves are
		/// removed only when checkCheckerboard collects task pieces.
		/// </summary>
		public void OnInstall(int funcId, int ornamentIndex, IntIntData jewelXY, SList<IntIntData> clearSpiderWebXY)
		{
			//判断并在需要的时候生成一个
			if (SpiderWebToShow == null)
			{
				SpiderWebToShow = new SList<IntIntData>();
			}

			if (_spiderWebToClear == null)
			{
				_spiderWebToClear = new SList<IntIntData>();
			}
			
			SpiderWebToShow.addAll(clearSpiderWebXY);
			_spiderWebToClear.addAll(clearSpiderWebXY);
			
			checkCheckerboard(funcId, true);
		}

		#endregion
		
		#region 转化棋子

		/// <summary>
		/// 转化棋子
		/// </summary>
		public void DinnerPartyMergeConversion(int funcId, IntIntData targetXY)
		{
			// Only the local operability check happens here. The conversion itself is applied in
			// OnDinnerPartyMergeConversion when the server answers.
			DinnerPartyMergeData data = _d.dinnerPartyDOMap.get(funcId);
			if (!canOperating(data, targetXY))
				return ;

			this.hme.send(DinnerPartyMergeConversionRequest.create(funcId, targetXY), false);
		}

		public void OnDinnerPartyMergeConversion(int funcId, IntIntData targetXY)
		{
			HGameUI.dinnerPartyMerge.OnDinnerPartyMergeConversion(targetXY);

            // Clears the converted cell and counts it before tasks are rechecked, so the freed
            // cell is already empty during the check.
            conversionItem(funcId, targetXY);

			checkCheckerboard(funcId,true);
			
			HGameC.redPoint.refreshOne(101);

            TimeDriver.instance.callLater(() => { LogConversionJewel(); });
        }
		
		#endregion

      #region 红点
      public bool HasRedPoint(int funcId)
      {
	      // Checks in order: the player can join the function's activity, any sack is held, any
	      // bag piece is held, and any two operable cells hold the same piece id (whether a next
	      // level exists is not checked). Any exception gives false.
	      try
	      {
		      if (!this.hme.hactivity.checkCanJoinActivityForG(
			          GActivityConfig.getIDByFunctionID(funcId) 
		          ))
			      return false;

		      if (hasJewelSack())
			      return true;

		      if (this.hasBagJewel())
			      return true;

		      DinnerPartyMergeData dinnerPartyMergeData = getData(funcId);
		      if (dinnerPartyMergeData == null)
			      return false;

		      SList<JewelMergeGridData> checkerboard = checkerboardTransition(dinnerPartyMergeData.checkerboard, false);
		      for (int gridIndex = 0; gridIndex < checkerboard.Count; gridIndex++)
		      {
			      JewelMergeGridData gridData = checkerboard[gridIndex];
			      if (canOperating(dinnerPartyMergeData, gridData.xy))
			      {
				      for (int otherIndex = gridIndex + 1; otherIndex < checkerboard.Count; otherIndex++)
				      {
					      JewelMergeGridData otherGridData = checkerboard[otherIndex];
					      if (canOperating(dinnerPartyMergeData, otherGridData.xy) && gridData.jewelId == otherGridData.jewelId)
					      {
						      return true;
					      }
				      }
			      }
		      }
	      }
	      catch (Exception e)
	      {
		      return false;
	      }
	      
	      return false;
      }
      #endregion
      
      private void LogConversionJewel()
      {
	      // Deferred. Each positive item id is sent as one event whose value is "id:count", so
	      // item 7 with 5 gives "7:5". The cache is then cleared.
	      TimeDriver.instance.callLater(() =>
	      {
		      if (_conversionLogCache == null || _conversionLogCache.isEmpty()) return;

		      int[] keys = _conversionLogCache.getKeys();
		      foreach (int itemId in keys)
		      {
			      if (itemId > 0)
			      {
				      int num = _conversionLogCache.get(itemId);
				      EventTracker.Instance().Add("gem_return", string.Format("{0}:{1}", itemId, num))
					      .LogEvent("dinnermerge_getreturn");
			      }
		      }

		      _conversionLogCache.clear();
	      });
      }

      public void DinnerPartyMergeCheckCheckerboard(int functionId)
      {
	      // Only asks the server to check the board. The local board does not change here.
	      hme.send(DinnerPartyMergeCheckCheckerboardRequest.create(functionId), false);
      }

      #endregion
}
