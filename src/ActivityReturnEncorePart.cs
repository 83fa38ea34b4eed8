/*
 * Keeps "return encore" entries in returnEncoreDOMap, keyed by function id and holding an activity
 * id and end time. OnActivityReturnEncore stores a server-granted entry, opens the presale event
 * for activities whose function is 529, and queues a camera move and then the presale UI. onSecond
 * and onActivityClose remove expired entries. CheckReturnEncore shows the return UI when activity
 * 440 is joinable and no entry exists, listing the presale configs that qualify.
 */
using ShineEngine;
using UnityEngine;

public class ActivityReturnEncorePart : PlayerBasePart
{
	public HPlayer hme;
	private ActivityReturnEncorePartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		this.hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		this._d = (ActivityReturnEncorePartData)data;
	}

	public ActivityReturnEncorePartData getHPartData()
	{
		return this._d;
	}

	protected override BaseData createPartData()
	{
		return new ActivityReturnEncorePartData();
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
	/// Entries are kept while their activity is still joinable. Once it is not joinable and the end
	/// time has been reached, the entry is removed, and for function-529 activities the presale
	/// event is also closed.
	/// </summary>
	public override void onSecond(int delay)
	{
		base.onSecond(delay);
		long currentTimeMillis = this.me.getTimeMillis();
		this._d.returnEncoreDOMap.forEachS(delegate(int functionId, ActivityReturnEncoreData data)
		{
			int activityId = data.activityId;
			if (this.hme.hactivity.checkCanJoinActivityForG(activityId, false))
			{
				return;
			}
			long endTime = data.endTime;
			if (currentTimeMillis >= endTime)
			{
				if (GActivityConfig.getG(activityId).functionID == 529)
				{
					this.hme.buildItemPreSale.closeEventFunction(functionId);
				}
				this._d.returnEncoreDOMap.remove(functionId);	
			}
		});
	}

	/// <summary>
	/// Only entries of the closed activity are removed, and only when endTime is strictly earlier
	/// than now; an entry ending exactly now is left for onSecond.
	/// </summary>
	public override void onActivityClose(int id, bool atTime)
	{
		base.onActivityClose(id, atTime);
		long currentTimeMillis = this.me.getTimeMillis();
		this._d.returnEncoreDOMap.forEachS(delegate(int functionId, ActivityReturnEncoreData data)
		{
			if (data.activityId != id)
			{
				return;
			}
			if (data.endTime < currentTimeMillis)
			{
				this._d.returnEncoreDOMap.remove(functionId);
			}
		});
	}

	/// <summary>
	/// Only sends the request; the entry is stored when OnActivityReturnEncore runs.
	/// </summary>
	public void ActivityReturnEncore(int activityID, int functionID)
	{
		ReceiveActivityReturnEncoreRequest.create(activityID, functionID).send();
	}

	public void OnActivityReturnEncore(int activityID, int functionID, long endTime)
	{
		ActivityReturnEncoreData activityReturnEncoreData = new ActivityReturnEncoreData();
		activityReturnEncoreData.activityId = activityID;
		activityReturnEncoreData.endTime = endTime;
		this._d.returnEncoreDOMap.put(functionID, activityReturnEncoreData);
		if (GActivityConfig.getG(activityID).functionID == 529)
		{
			this.hme.buildItemPreSale.openEventFunction(functionID);
		}
		this.hme.dispatch(588, null);
		// isMoving starts true and becomes false only in the CameraMoveToRoom callback; the
		// conditions passed with both switch actions read it.
		bool isMoving = true;
		HGameC.player.hscene.addSwitchAction(delegate
		{
			this.hme.buildItemPreSale.CameraMoveToRoom(functionID, delegate
			{
				isMoving = false;
				this.hme.hscene.addSwitchAction(delegate
				{
					HGameUI.buildItemPreSale.Open2(false, new object[]
					{
						functionID
					});
				}, () => !HGameUI.buildItemPreSale.isShow, () => !isMoving, false);
			});
		}, () => !isMoving, false);
	}

	public void CheckReturnEncore()
	{
		if (!this.hme.hactivity.checkCanJoinActivityForG(440, false))
		{
			return;
		}
		if (this._d.returnEncoreDOMap.Count > 0)
		{
			return;
		}
		SList<int> returnFactoryItemDatas = this.GetBuildPreSaleReturnEncore();
		if (returnFactoryItemDatas != null && returnFactoryItemDatas.Count > 0)
		{
			// The UI condition requires more than 1000 ms since this timestamp.
			long timeStep = this.me.getTimeMillis();
			this.hme.hscene.addSwitchAction(delegate
			{
				HGameUI.activityReturnFactory.Open2(false, new object[]
				{
					440,
					returnFactoryItemDatas
				});
			}, () => !HGameUI.activityReturnFactory.isShow, () => timeStep != -1L && this.me.getTimeMillis() - timeStep > 1000L, false);
		}
	}

	/// <summary>
	/// Takes the presale configs that have a return encore config, no current entry, an unlocked
	/// state and no running event. For each, it inspects the items of the last score reward. The
	/// config id is added once, as soon as an item's first use action is 125 or 127 and the player
	/// lacks the building item named in that action's second value.
	/// </summary>
	private SList<int> GetBuildPreSaleReturnEncore()
	{
		SList<int> ids = new SList<int>();
		GActivityBuildingItemPreSaleConfig.getGDic().forEach(delegate(int k, GActivityBuildingItemPreSaleConfig preSaleConfig)
		{
			if (GActivityReturnEncoreConfig.getG(k) != null && !this._d.returnEncoreDOMap.contains(k) && this.CheckPreSaleUnlock(preSaleConfig) && !this.CheckPreSaleRunning(k))
			{
				RewardConfig rewardConfig = RewardConfig.get(preSaleConfig.scoreReward[preSaleConfig.scoreReward.Length - 1].value);
				for (int j = 0; j < rewardConfig.items.Length; j++)
				{
					GItemConfig itemConfig = GItemConfig.getG(rewardConfig.items[j].key);
					if (itemConfig.useActions != null && itemConfig.useActions.Length != 0)
					{
						int actionId = itemConfig.useActions[0][0];
						if (actionId == 125 || actionId == 127)
						{
							int actionValue = itemConfig.useActions[0][1];
							if (!this.hme.building.hasBuildItem(actionValue))
							{
								if (ids.contains(preSaleConfig.id))
								{
									break;
								}
								ids.add(preSaleConfig.id);
								// Returning ends the delegate for this config only; forEach moves
								// on to the next one.
								return;
							}
						}
					}
				}
			}
		});
		return ids;
	}

	/// <summary>
	/// Requires the return-encore flag, a function recorded in openedSet whose event can unlock,
	/// and an unlocked room for the skin's building.
	/// </summary>
	private bool CheckPreSaleUnlock(GActivityBuildingItemPreSaleConfig preSaleConfig)
	{
		if (!preSaleConfig.isReturnEncore)
		{
			return false;
		}
		if (!this.checkCanReturn(preSaleConfig.id))
		{
			return false;
		}
		GBuildingGroupSkinConfig buildingGroupSkinConfig = GBuildingGroupSkinConfig.getG(preSaleConfig.buildingGroupSkinId);
		return Singleton<BuildNewControl>.Instance.IsRoomUnLockAlready(buildingGroupSkinConfig.buildingID);
	}

	private bool checkCanReturn(int functionID)
	{
		if (!this._d.openedSet.contains(functionID))
		{
			return false;
		}
		if (!this.hme.funEventGroup.checkEventCanUnlock(functionID))
		{
			return false;
		}
		return true;
	}

	private bool CheckPreSaleRunning(int functionId)
	{
		bool result = false;
		// Function 454 is treated as running when activity 60 is joinable; every other function
		// asks the event group.
		if (functionId == 454)
		{
			result = this.hme.hactivity.checkCanJoinActivityForG(60, false);
		}
		else
		{
			result = this.hme.funEventGroup.isEventOpen(functionId, -1, true);
		}
		return result;
	}

	public long GetEndTime(int functionId)
	{
		if (this._d.returnEncoreDOMap.contains(functionId))
		{
			return this._d.returnEncoreDOMap.get(functionId).endTime;
		}
		return 0L;
	}

	public bool CheckContains(int functionId)
	{
		return this._d.returnEncoreDOMap.contains(functionId);
	}

	/// <summary>
	/// A function with no entry has an end time of 0 and so is never open.
	/// </summary>
	public bool CheckOpen(int functionId)
	{
		return this.GetEndTime(functionId) > this.hme.getTimeMillis();
	}

	public void openEventFunction(int functionID)
	{
		// Functions recorded here are the only ones checkCanReturn accepts.
		this._d.openedSet.add(functionID);
	}
}
