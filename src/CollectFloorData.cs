/*
 * Holds one floor's building suit state. The build id and suit index select a
 * GBuildingItemSuitIncomeConfig, and from it the items still locked for this suit and for the next
 * suit are listed. SetBuildItem removes a placed item from whichever list holds it and asks
 * BuildingItemSuitIncomePart to refresh this floor. IsCanReward allows a payout once the current
 * list is empty and the cooldown since receiveTime has passed. GetShowFloor offers the next suit
 * after a receipt.
 */
using UnityEngine;

public class CollectFloorData
{
	public int floor;
	public int index;
	public int buildID;
	public long receiveTime;
	public GBuildingItemSuitIncomeConfig incomeConfig;
	public ShineEngine.SList<int> unlockItem;

    public int maxFloor;
	private ShineEngine.SList<int> nextUnLockItem;
	public static CollectFloorData CreateEmptyFloor()
	{
		return new CollectFloorData(-1, -1, 0, -1, 3);
	}

	public void SetFloor(int floor)
	{
		this.floor = floor;
	}
	public CollectFloorData(int floor, int buildId, int index, long receiveTime,int maxFloor)
	{
		SetFloorData(floor, buildId, index, receiveTime);
		this.maxFloor = maxFloor;
	}

	public void SetFloorData(int floor, int buildId, int index, long receiveTime)
	{
		// receiveTime is always updated; the config and lock lists reload only when the floor,
		// index or build id changes.
		this.receiveTime = receiveTime;
		if (this.floor != floor || this.index != index || buildID != buildId)
		{
			this.floor = floor;
			this.index = index;
			this.buildID = buildId;
			incomeConfig = GBuildingItemSuitIncomeConfig.getG(buildID, index);
			if (incomeConfig == null)
			{
				// With no config, both lock lists keep what they held before.
				return;
			}
			unlockItem = BuildingItemSuitIncomePart.GetLockBuild(incomeConfig.buildingItems);
			GBuildingItemSuitIncomeConfig g = GBuildingItemSuitIncomeConfig.getG(buildID, index + 1);
			// When the next suit has no config, nextUnLockItem keeps its earlier value.
			if (g != null)
			{
				nextUnLockItem = BuildingItemSuitIncomePart.GetLockBuild(g.buildingItems);
			}
		}
	}

	public void SetFloorData(int buildId, int index, long receiveTime)
	{
		SetFloorData(floor, buildId, index, receiveTime);
	}
	public void SetFloorData(int index, long receiveTime)
	{
		SetFloorData(buildID, index, receiveTime);
	}
	public bool IsCanReward()
	{
		if (unlockItem.Count != 0)
		{
			return false;
		}
		// A receiveTime of -1 skips the cooldown.
		if (receiveTime == -1)
		{
			return true;
		}
		// cd is scaled by 1000 to compare with millisecond time: receiveTime 5000 with cd 10
		// becomes claimable at 15000.
		return (receiveTime + incomeConfig.cd * 1000 - ShineEngine.DateControl.getTimeMillis() <= 0);
	}
	private bool isFloorUnLock;
	public bool IsFloorUnLock
    {
		get
        {
			return isFloorUnLock;
        }
        set
        {
			isFloorUnLock = value;
        }
    }
	public void SetBuildItem(int buildItemId)
	{
		if (this.unlockItem.contains(buildItemId))
		{
			this.unlockItem.removeObj(buildItemId);
			if (unlockItem.Count == 0)
			{
				GamePlus.Analysis.EventTracker.Instance().Add("BuildingId",this.buildID).Add("suit_id",this.index).LogEvent("reach_building_suit");
			}
			BuildingItemSuitIncomePart.RefreshCurrentFloorData(this);
		}
		else
		{
			if (this.nextUnLockItem != null && this.nextUnLockItem.contains(buildItemId))
			{
				nextUnLockItem.removeObj(buildItemId);
				BuildingItemSuitIncomePart.RefreshCurrentFloorData(this);
			}
		}
	}

	public bool IsUnLock()
	{
		return this.unlockItem.Count == 0;
	}

	public CollectFloorData GetShowFloor()
	{
		// After a receipt on a positive floor with index below maxFloor, a new record for index +
		// 1 with receiveTime -1 is shown instead of this one.
		if (receiveTime > 0 && floor > 0 && index < maxFloor)
		{
			return new CollectFloorData(floor, buildID, index + 1, -1,maxFloor);
		}
		else
		{
			return this;
		}

	}
}
