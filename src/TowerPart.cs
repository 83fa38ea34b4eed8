/*
 * Tracks a player's progress through a tower activity: the current checkpoint index in the group's
 * configured level list, the claimed reward indexes, the remaining tickets and the time the
 * tickets ran out. initTowerActivity resets this state. enterLevel only admits the level at the
 * current index, and onLevelFinish either advances the index or spends a ticket before passing the
 * result through refreshTowerTicketAndIndex, which dispatches event 448. getTicket refills tickets
 * once the cooldown has passed. A pending end-dialog flag is set on the last reward or when
 * activity 11 closes, and checkActivityEndDialog consumes it.
 */
using ShineEngine;
using PeltaLor.Analysis;
using PeltaLor.MGAdsPlugin;
using Tripeaks.Utils;


public class TowerPart:PlayerBasePart
{
	public HPlayer hme;
	private TowerPartData _d;

    /// <summary>
    /// Cleared by checkActivityEndDialog, so the end dialog runs once each time the flag is set.
    /// </summary>
    private bool _needShowEndDialog;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(TowerPartData)data;
	}

	public TowerPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new TowerPartData();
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
		switch(id)
		{
		}
	}
	
	public override void onFunctionClose(int id)
	{
		switch(id)
		{
		}
	}

    public void initTowerActivity(int ticket, int groupID)
    {
        _d.towerDO.curIndex = 0;
        _d.towerDO.hasRewardIndexs.clear();
        _d.towerDO.spendUpTime = me.getTimeMillis();
        _d.towerDO.ticket = ticket;
        _d.towerDO.curGroup = groupID;
        me.dispatch(448, false);
    } 

    public void replyReceiveRewardTower(int index)
    {
        hme.hsystem.saveKeepIntOffLine(11001, 0);
        _d.towerDO.curIndex++;
        _d.towerDO.hasRewardIndexs.add(index);
        // Example: with 5 configured levels, claiming index 4 (the last) flags the end dialog.
        if (index == GActivityTowerConfig.getG(_d.towerDO.curGroup).levelId.Length - 1)
        {
            _needShowEndDialog = true;
        }
        me.dispatch(448, false);
    } 

    public void refreshTowerTicketAndIndex(int ticket, int curIndex, long spendUpTime)
    {
        // Coins are shown only when the ticket count grows, such as from 0 to 3 after a refill; a
        // decrement passes false.
        bool showCoin = _d.towerDO.ticket < ticket;
        _d.towerDO.ticket = ticket;
        _d.towerDO.curIndex = curIndex;
        _d.towerDO.spendUpTime = spendUpTime;
        me.dispatch(448, showCoin);
    }
    
    public override void onActivityClose(int id, bool atTime)
    {
        base.onActivityClose(id, atTime);
        if (id != 11) return;
        _needShowEndDialog = true;
    }

    public void checkActivityEndDialog()
    {
        if (!_needShowEndDialog) return;
        _needShowEndDialog = false;
        var config = GActivityConfig.getG(11);
        if (config.endActionID > 0)
        {
            WinManager.Instance.CloseAll();
            // The end action runs in the callback, after the sub map has been left.
            SubMapControl.Instance.ChangeOutSubMap(flag =>
            {
                BuildingTaskActionController.Instance.Excute(config.endActionID, null, true, false);
            });
        }
    }

    public bool enterLevel(int level)
	{
        // Only map levels whose useType is 2 count as tower levels; any other level is refused.
        if (GMapLevelConfig.getG(hme.hrole.getNewAbnTestType(), level).useType != 2) return false;
		var ActivityTowerConfig = GActivityTowerConfig.getG(_d.towerDO.curGroup);
		if (ActivityTowerConfig == null)
		{
			return false;
		}
		if (_d.towerDO.curIndex >= ActivityTowerConfig.levelId.Length)
		{
			return false;
		}
		// Only the level at the current index may be entered, so a tower level that comes earlier
		// or later is refused.
		if (ActivityTowerConfig.levelId[_d.towerDO.curIndex].key != level)
		{
			return false;
		}
		// getTicket may refill the tickets before this check is made.
		if (getTicket() <= 0)
		{
			return false;
		}
		return true;
	}
	public void onLevelFinish(int level, bool pass)
	{
        var ActivityTowerConfig = GActivityTowerConfig.getG(_d.towerDO.curGroup);
        if (ActivityTowerConfig == null)
        {
            return;
        }
        if (_d.towerDO.curIndex >= ActivityTowerConfig.levelId.Length)
        {
            return;
        }
        var checkPointData = ActivityTowerConfig.levelId[_d.towerDO.curIndex];
        // Only checkpoints with value 0 advance when a level is finished; other checkpoints are
        // skipped here.
        if (checkPointData.value != 0)
        {
            return;
        }
        if (checkPointData.key != level)
        {
            return;
        }
        if (pass)
        {
            hme.hsystem.saveKeepIntOffLine(11001, 0);
            _d.towerDO.curIndex++;

            ((EventLog)EventTracker.Instance()).Add("tower_index", _d.towerDO.curIndex.ToString()).
                Add("activity_config_id", 0).
                Add("activity_scope", "2").
                LogEvent("tower_reach_max");
        }
        else
        {
            // Spending the last ticket records the time and resets progress, which starts the
            // cooldown that getTicket checks.
            _d.towerDO.ticket--;
            if (_d.towerDO.ticket == 0)
            {
                _d.towerDO.spendUpTime = me.getTimeMillis();
                _d.towerDO.curIndex = 0;
            }
        }
        refreshTowerTicketAndIndex(_d.towerDO.ticket, _d.towerDO.curIndex, _d.towerDO.spendUpTime);
    }
    public int getTicket()
    {
        // A refill needs zero tickets, a recorded spend time, and an elapsed time greater than
        // activityTowerCoolingTime multiplied by TimeUtils.hourTime. The refill also resets the
        // index and clears the spend time.
        if (_d.towerDO.spendUpTime != 0 && _d.towerDO.ticket == 0 && me.getTimeMillis() - _d.towerDO.spendUpTime > GGlobal.activityTowerCoolingTime * TimeUtils.hourTime)
        {
            _d.towerDO.ticket = GGlobal.activityTowerTickets;
            _d.towerDO.spendUpTime = 0;
            _d.towerDO.curIndex = 0;
        }
        return _d.towerDO.ticket;
    }

	
	/// <summary>
	/// key counts the checkpoints with value 0; value counts the checkpoints with value 1 at or
	/// before curIndex. Example: values 0,1,0,1 with curIndex 2 give key 2 and value 1, because
	/// index 3 lies past curIndex.
	/// </summary>
	public DIntData getConfigRealLen()
	{
		DIntData re = new DIntData();
		re.key = 0;
		re.value = 0;
		var config = GActivityTowerConfig.getG(hme.tower.getHPartData().towerDO.curGroup);
		int curIndex = hme.tower.getHPartData().towerDO.curIndex;
		for (int i = 0; i < config.levelId.Length; i++)
		{
			var data = config.levelId[i];
			if (i <= curIndex && data.value==1)
			{
				re.value++;
			}
			if (data.value==0)
			{
				re.key++;
			}
		}
		return re;
	}
}
