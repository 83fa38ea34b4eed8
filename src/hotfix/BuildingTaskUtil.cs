/*
 * Supports the local player's city-building tasks. The methods read the accepted-task and
 * completed-task maps in the player's building data. From those maps they build task bubble lists
 * and decide whether the task panel can open. When no task is ready, they pick a still-locked item
 * from completed tasks and open a purchase panel for it. GetTaskPopData also rebuilds the shared
 * static _tmpBuildTask list as a side effect, and CurBuildingTasks returns that list. DLC play
 * goes through separate branches that read the current DLC's data instead of the main building
 * data.
 */
using System.Collections.Generic;
using ShineEngine;
using TriPeaks.UI;
using UnityEngine;
using DlcBuildingPartData = DlcItemData;

namespace hotfix
{
	public static class BuildingTaskUtil
	{
		/// <summary>
		/// Candidate item gathered by the random-view methods: the completed task that lists it,
		/// its room ID, its slot ID from unlockItemGroupID, and the item config ID.
		/// </summary>
		struct BuildItem
		{
			public int taskId;
			public int buildId;//房间ID
			public int itemId;//坑位ID
			public int buildIndex;//物件ID
		}
		
		/// <summary>
		/// Rebuilt by every GetTaskPopData call, in the same reverse key order as the bubble list.
		/// Each call assigns a new list, so a list already returned by CurBuildingTasks is not
		/// changed by later calls.
		/// </summary>
		private static List<GBuildingTaskConfig> _tmpBuildTask;

		/// <summary>
		/// Current player, read from HGameC.player on every access rather than cached.
		/// </summary>
		static HPlayer hme
		{
			get { return HGameC.player; }
		}

		public static List<GBuildingTaskConfig> CurBuildingTasks
		{
			get
			{
				// The list handed back is the one GetTaskPopData builds as a side effect, and its
				// bubble list is discarded. If GetTaskPopData stops on a bad owner index, this
				// list holds only the tasks read up to and including that one.
				_tmpBuildTask = new List<GBuildingTaskConfig>();
				GetTaskPopData();
				return _tmpBuildTask;
			}
		}


		/// <summary>
		/// Runs step taskIndex of a building task. The step counts as an unlock when it names an
		/// item group (a value above 0) or its building ID is the -2 marker. An unlock step checks
		/// that the room/slot pair exists, then opens the skin purchase panel, after the scene
		/// entity's clear animation when there is one. Any other step completes the task at once
		/// through the building part.
		/// </summary>
		public static void ToExecuteTask(GBuildingTaskConfig config, int taskIndex, bool needWaitUi = true)
		{
			if (needWaitUi)
			{
				HGameUI.gameOuter.WaitUIAppear(4000);
			}

			HGameUI.gameOuter.ShowSnow(false);

			// -1 means the step has no item group. It also stays -1 when the array is too short
			// for the index, e.g. taskIndex 2 with a two-element array.
			int unlockItemGroupID = -1;
			if (taskIndex < config.unlockItemGroupID.Length)
			{
				unlockItemGroupID = config.unlockItemGroupID[taskIndex];
			}

			if (unlockItemGroupID > 0 || (config.buildingID2s.Length > taskIndex && config.buildingID2s[taskIndex] == -2))//直接打开商店
			{
				//如果任务是直接解锁物品的，部分者任务完成时解锁物品，但皮肤大都需要解锁，这个是混合体
				PlayerUtil.skinSource = 2;
				int buildingID = config.buildingID2s[taskIndex];

				// For a room/slot pair with no group config, the error is logged and the task is
				// completed anyway with -1. The step therefore moves on instead of opening an
				// empty panel.
				if (GBuildingItemGroupConfig.getG(buildingID, unlockItemGroupID) == null)
				{
					Debug.LogError("城建任务:" + config.id + "不存在物件，房间ID:" + buildingID + "  坑位:" + unlockItemGroupID);
					hme.building.executeCompleteBuildTask(config.id, -1, true); //这个不报错 
					return;
				}

			

				// When a matching scene entity exists, the panel opens from its clear animation's
				// callback. Otherwise the panel opens straight away with the same task, room and
				// slot arguments.
				BuildItemEntity build = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(buildingID, unlockItemGroupID);
				if (build != null)
				{
					build.PlayClearAnim(()=> {
						HGameUI.buySkin.Open(false,config.id, buildingID, unlockItemGroupID);
					});
				}
				else
				{
					HGameUI.buySkin.Open(false, config.id, buildingID, unlockItemGroupID);
				}
			}
			else
			{
				// Only a task with exactly one star cost records its ID under TASK_FINISHED in
				// player save before it completes.
				if (config.costStar.Length == 1)
				{
					HGameC.playerSave.setString(TriPeaks.Global.ConstData.TASK_FINISHED, config.id.ToString());
				}
				
				hme.building.executeCompleteBuildTask(config.id, -1, true);    //这个不报错 
			}
		}


		/// <summary>
		/// Refreshes task bubbles and the hero task state for the main building. It returns without
		/// doing anything in personal adventure, a visited community room, either dinner party
		/// build room, an LteFb scene or while leaving one, the decorate preview scene, an
		/// adventure, or the new town. In DLC it hands off to DlcControl. Otherwise each bubble key
		/// triggers its handler, and an empty list ends the hero task. The daily challenge
		/// component is added on every path that gets past the early returns.
		/// </summary>
		public static void OnRefreshBuildingTask()
		{
			//在个人大冒险、社刷的社区内不处理
			if (Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
			{
				return;
			}
			if (Singleton<CommunityControl>.Instance.IsInVisitRoom)
			{
				return;
			}
			
			if (Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild)
			{
				return;
			}

			if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
			{
				return;
			}

			if (Singleton<LteFbControl>.Instance.IsInLteFb || Singleton<LteFbControl>.Instance.IsQuitting) {
				return;
			}
			
			if (Singleton<DecorateControl>.Instance.IsInPreviewScene)
			{
				return;
			}

			if (Singleton<AdventureControl>.Instance.IsInAdventure)
			{
				return;
			}
			
			if (Singleton<NewTownControl>.Instance.IsInNewTown)
			{
				return;
			}

			if (Singleton<DlcControl>.Instance.isInDlc)
			{
				Singleton<DlcControl>.Instance.DlcTaskRefresh();
			}
			else
			{
			
			// A null list means an owner index was out of range. In that case neither the bubble
			// handlers nor EndTask run, but AddDailyChallengeComponent still does.
			List<DIntData> list = GetTaskPopData(); //所有的任务气泡
			if (list != null)
			foreach (DIntData pair in list)
			{
				// Key 1 shows the item bubble and key 2 runs the hero task check; other keys are
				// ignored. Several tasks with the same key call the same handler once per task.
				switch (pair.key)
				{
					case 1:
						Singleton<BuildNewControl>.Instance.TaskPopItemShow();
						break;

					case 2:
						Singleton<CharaterControl>.Instance.TaskHeroJudge();
						break;
				}
			}

				if (list != null && list.Count == 0) {
					Singleton<CharaterControl>.Instance.EndTask();
				}
			
			}
			Singleton<CharaterControl>.Instance.AddDailyChallengeComponent();
		}

		/// <summary>
		/// Walks the accepted-task map from the last key to the first. For each task it picks
		/// owners[val], where val is the task's stored value in the map; e.g. a value of 1 with
		/// owners {a, b} yields b. As soon as a value is not below owners.Length it logs the task
		/// ID and returns null. Bubbles collected so far are dropped, while _tmpBuildTask keeps the
		/// configs added up to that point.
		/// </summary>
		public static List<DIntData> GetTaskPopData()
		{
			List<DIntData> popList = new List<DIntData>();
			_tmpBuildTask = new List<GBuildingTaskConfig>();

			BuildingPartData data = hme.building.getHPartData();
			int[] keys = data.acceptTasks.getKeys();
			// Keys equal to the map's free value mark unused entries and are skipped below.
			int emptyKey = data.acceptTasks.getFreeValue();
			GBuildingTaskConfig config;
			int val;
			for (int i = keys.Length - 1; i >= 0; --i)
			{
				int key = keys[i];
				if (key != emptyKey)
				{
					config = GBuildingTaskConfig.getG(key);
					val = data.acceptTasks.get(config.id); //城建任务值

					_tmpBuildTask.Add(config);

					if (val >= config.owners.Length)
					{
						Debug.LogError("对应的owner字段，填写错误，任务id ：" + config.id);
						return null;
					}

					popList.Add(config.owners[val]); //气泡通知
				}
			}

			return popList;
		}


		/// <summary>
		/// True as soon as one accepted task has unLockProsperity at or below the main building's
		/// current prosperity level. False when none qualify, including when no tasks are accepted.
		/// In DLC it scans the current DLC's accepted tasks, but still compares against the main
		/// building's prosperity level. Outside DLC it also applies the sub-map rule.
		/// </summary>
		public static bool BIsCanShowTaskView()
		{
            //dlc中
			if (Singleton<DlcControl>.Instance.isInDlc)
			{
				IntIntMap acceptTask = hme.dlc.getHPartData().dlcs.get(Singleton<DlcControl>.Instance.currentDlcBuildConfig.id).acceptTasks;
				int[] keys = acceptTask.getKeys();
				int emptyKey = acceptTask.getFreeValue();
				GBuildingDlcTaskConfig config;
				for (int i = keys.Length - 1; i >= 0; --i)
				{
					int key = keys[i];
					if (key != emptyKey)
					{
						config = GBuildingDlcTaskConfig.getG(key);
						//日程不足就不弹，当前卡在那
						if (config.unLockProsperity <= hme.building.getHPartData().curProsperityLv)
						{
							return true;
						}
					}
				}
			}
			else
			{
				BuildingPartData data = hme.building.getHPartData();
				int[] keys = data.acceptTasks.getKeys();
				int emptyKey = data.acceptTasks.getFreeValue();
				GBuildingTaskConfig config;
				for (int i = keys.Length - 1; i >= 0; --i)
				{
					int key = keys[i];
					if (key != emptyKey)
					{
						config = GBuildingTaskConfig.getG(key);
						//判断SubMap的逻辑
						if (config.subMapId <= 0 || (Singleton<SubMapControl>.Instance.IsInSubMap && Singleton<SubMapControl>.Instance.MainConfig.id == config.subMapId))
						{
							// Together with the check above, a task passes only where it belongs.
							// A task with subMapId above 0 passes only inside that sub-map, and a
							// task with subMapId 0 or below passes only outside every sub-map.
							// E.g. subMapId 3 passes inside sub-map 3, while subMapId 0 inside
							// sub-map 3 fails here.
							if (config.subMapId > 0 || !Singleton<SubMapControl>.Instance.IsInSubMap)
							{
									if (config.unLockProsperity <= hme.building.getHPartData().curProsperityLv)
									{
										return true;
									}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Opens the task panel when BIsCanShowTaskView finds a ready task. Otherwise it gathers
		/// every item not yet unlocked from the item groups of all completed tasks, split into
		/// video items and skinType 0 items; anything matching neither is dropped. The first video
		/// item wins, else the first skinType 0 item, and a purchase panel opens for it. If no
		/// items are found, nothing opens.
		/// </summary>
		public static void ShowRandomTaskView()
		{
			//有任务就弹任务
			if (BIsCanShowTaskView())
			{
                HGameUI.functionGroupTaskInMap.Open(false);

            }else{

			List<BuildItem> lteItem = new List<BuildItem>();
			List<BuildItem> videoItem = new List<BuildItem>();
			//dlc中
			if (Singleton<DlcControl>.Instance.isInDlc)
			{
				DlcBuildingPartData dlcData = hme.dlc.getDlcData(Singleton<DlcControl>.Instance.currentDlcId);
				int[] keys = dlcData.completeSets.getKeys();
				for (int i = 0; i < keys.Length; i++)
				{
					// Only positive keys are treated as completed task IDs.
					if (keys[i] > 0)
					{
						GBuildingDlcTaskConfig config = GBuildingDlcTaskConfig.getG(keys[i]);
						for (int l = 0; l < config.unlockItemGroupID.Length; l++)
						{
							// Each unlockItemGroupID entry pairs with the buildingID2s entry at
							// the same index. The relation ID is mapped to the main group ID
							// before the group config is read.
							int index = GBuildingItemGroupConfig.getMainIDByRelationID(config.buildingID2s[l], config.unlockItemGroupID[l]);
							GBuildingItemGroupConfig itemGroupConfig = GBuildingItemGroupConfig.getG(config.buildingID2s[l], index);
							for (int k = 0; k < itemGroupConfig.buildingItemIDs.Length; k++)
							{
								GBuildingItemConfig buildItem = GBuildingItemConfig.getG(itemGroupConfig.buildingItemIDs[k]);
								if (!dlcData.unlockItemSets.contains(buildItem.id))
								{
									BuildItem item = default(BuildItem);
									item.taskId = keys[i];
									item.buildId = config.buildingID2s[l];
									item.itemId = config.unlockItemGroupID[l];
									if (hme.building.isVideo(buildItem)) //金币商品
									{
										videoItem.Add(item);
									}
									else if (buildItem.skinType == 0) //钻石商品
									{
										lteItem.Add(item);
									}
								}
							}
						}
					}
				}

				if (videoItem.Count > 0 || lteItem.Count > 0)
				{
					// In DLC the panel opens with task ID -1 and only the room and slot of the
					// chosen item.
					var buildItem = videoItem.Count > 0 ? videoItem[0] : lteItem[0];
					HGameUI.dlcBuySkin.Open(false, -1, buildItem.buildId, buildItem.itemId);
				}
			}
            else
			{
			BuildingPartData data = hme.building.getHPartData();
			int[] keys = data.completeSets.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				if (keys[i] > 0)
				{
					GBuildingTaskConfig config = GBuildingTaskConfig.getG(keys[i]);
					//判断SubMap的逻辑
					if (config.subMapId <= 0 || (Singleton<SubMapControl>.Instance.IsInSubMap && Singleton<SubMapControl>.Instance.MainConfig.id == config.subMapId))
					{
						if (config.subMapId > 0 || !Singleton<SubMapControl>.Instance.IsInSubMap)
						{
							for (int l = 0; l < config.unlockItemGroupID.Length; l++)
							{
								int index = GBuildingItemGroupConfig.getMainIDByRelationID(config.buildingID2s[l], config.unlockItemGroupID[l]);
								GBuildingItemGroupConfig itemGroupConfig = GBuildingItemGroupConfig.getG(config.buildingID2s[l], index);
								for (int k = 0; k < itemGroupConfig.buildingItemIDs.Length; k++)
								{
									GBuildingItemConfig buildItem = GBuildingItemConfig.getG(itemGroupConfig.buildingItemIDs[k]);
									if (!data.unlockItemSets.contains(buildItem.id))
									{
										BuildItem item = default(BuildItem);
										item.taskId = keys[i];
										item.buildId = config.buildingID2s[l];
										item.itemId = config.unlockItemGroupID[l];
										item.buildIndex = itemGroupConfig.buildingItemIDs[k];
										if (hme.building.isVideo(buildItem)) //金币商品
										{
											videoItem.Add(item);
										}
										else if (buildItem.skinType == 0) //钻石商品
										{
											lteItem.Add(item);
										}
									}
								}
							}
						}
					}
				}
			}
			
			if (videoItem.Count > 0 || lteItem.Count > 0)
			{
				var buildItem = videoItem.Count > 0 ? videoItem[0] : lteItem[0];
				// Outside DLC the panel opens only when a scene entity for the room/slot exists.
				// Room and slot then come from that entity's item config, plus the chosen item ID.
				BuildItemEntity e = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(buildItem.buildId, buildItem.itemId);
				if (e != null)
				{
					HGameUI.buySkin.Open(false, -1, e.buildingItemConfig.roomId, e.buildingItemConfig.itemIndex, buildItem.buildIndex);
				}
			}
			}
			}
		}


		/// <summary>
		/// Works like ShowRandomTaskView, but picks the first locked video or skinType 0 item whose
		/// prosperity is above 0, and returns as soon as one is found. If nothing qualifies outside
		/// DLC while the player is in a sub-map, it leaves the sub-map and runs itself again. On
		/// that second run the sub-map filter admits main-map tasks.
		/// </summary>
		public static void ShowRandomProsperityView()
		{
			//有任务就弹任务
			if (BIsCanShowTaskView())
			{
				HGameUI.functionGroupTaskInMap.Open(false);
				return;
			}
			

			//dlc中
			if (Singleton<DlcControl>.Instance.isInDlc)
			{
				DlcBuildingPartData dlcData = hme.dlc.getDlcData(Singleton<DlcControl>.Instance.currentDlcId);
				int[] keys = dlcData.completeSets.getKeys();
				for (int i = 0; i < keys.Length; i++)
				{
					if (keys[i] > 0)
					{
						GBuildingDlcTaskConfig config = GBuildingDlcTaskConfig.getG(keys[i]);
						for (int l = 0; l < config.unlockItemGroupID.Length; l++)
						{
							int index = GBuildingItemGroupConfig.getMainIDByRelationID(config.buildingID2s[l], config.unlockItemGroupID[l]);
							GBuildingItemGroupConfig itemGroupConfig = GBuildingItemGroupConfig.getG(config.buildingID2s[l], index);
							for (int k = 0; k < itemGroupConfig.buildingItemIDs.Length; k++)
							{
								GBuildingItemConfig buildItem = GBuildingItemConfig.getG(itemGroupConfig.buildingItemIDs[k]);
								if (!dlcData.unlockItemSets.contains(buildItem.id))
								{
									BuildItem item;
									item.taskId = keys[i];
									item.buildId = config.buildingID2s[l];
									item.itemId = config.unlockItemGroupID[l];
									item.buildIndex = itemGroupConfig.buildingItemIDs[k];
									//日程值为0的物件是不需要解锁也不需要加日程值的，来自城建任务的ITEM
									if (hme.building.isVideo(buildItem) || buildItem.skinType == 0)
									{
										if (buildItem.prosperity > 0)
										{
											HGameUI.dlcBuySkin.Open(false,-1, item.buildId, item.itemId, item.buildIndex);
											return;
										}
									}
								}
							}
						}
					}
				}
			}
			else
			{
			BuildingPartData data = hme.building.getHPartData();
			int[] keys = data.completeSets.getKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				if (keys[i] > 0)
				{
					GBuildingTaskConfig config = GBuildingTaskConfig.getG(keys[i]);
					//判断SubMap的逻辑
					if (config.subMapId <= 0 || (Singleton<SubMapControl>.Instance.IsInSubMap && Singleton<SubMapControl>.Instance.MainConfig.id == config.subMapId))
					{
						if (config.subMapId > 0 || !Singleton<SubMapControl>.Instance.IsInSubMap)
						{
							for (int l = 0; l < config.unlockItemGroupID.Length; l++)
							{
								int index = GBuildingItemGroupConfig.getMainIDByRelationID(config.buildingID2s[l], config.unlockItemGroupID[l]);
								GBuildingItemGroupConfig itemGroupConfig = GBuildingItemGroupConfig.getG(config.buildingID2s[l], index);
								for (int k = 0; k < itemGroupConfig.buildingItemIDs.Length; k++)
								{
									GBuildingItemConfig buildItem = GBuildingItemConfig.getG(itemGroupConfig.buildingItemIDs[k]);
									if (!data.unlockItemSets.contains(buildItem.id))
									{
										BuildItem item;
										item.taskId = keys[i];
										item.buildId = config.buildingID2s[l];
										item.itemId = config.unlockItemGroupID[l];
										item.buildIndex = itemGroupConfig.buildingItemIDs[k];
										//日程值为0的物件是不需要解锁也不需要加日程值的，来自城建任务的ITEM
										if (hme.building.isVideo(buildItem) || buildItem.skinType == 0)
										{
											if (buildItem.prosperity > 0)
											{
												BuildItemEntity e = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(item.buildId, item.itemId);
												if (e != null) //dlc没有处理创建BuildItemEntity这块，在外景会导致出错
												{
													HGameUI.buySkin.Open(false, -1, e.buildingItemConfig.roomId, e.buildingItemConfig.itemIndex, item.buildIndex);
												}
												// Returns even when no entity was found, so the
												// first qualifying item ends the search whether or
												// not a panel opened.
												return;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			
			// Reached only when no qualifying item was found among completed tasks for the current
			// map.
			if (Singleton<SubMapControl>.Instance.IsInSubMap)
			{
				Singleton<SubMapControl>.Instance.ChangeOutSubMap(flag =>
				{
					if (flag)
					{
						// The retry runs only when the callback passes true; a false flag ends the
						// flow with nothing opened.
						ShowRandomProsperityView();
					}
				});
			}
			}
			
		}
	}
}
