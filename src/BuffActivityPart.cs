/*
 * Grants time-limited buffs from buff activities and answers queries about how long they last.
 * funcMap counts how many times each function has granted its buff. buffMap holds lists of granted
 * buffs keyed by buff type, each with start and end times in milliseconds. Opening an activity
 * resets its count and tries a grant, and level-ups retry grants for every function. Expired
 * entries are pruned before save data is made and before each grant pass, and GetDiscount turns
 * the active CoinRateDiscount buff into a price rate.
 */
using ShineEngine;

/// <summary>
/// buff活动
/// </summary>
public class BuffActivityPart:PlayerBasePart
{
	/// <summary>
	/// Typed view of the owning player, assigned in setMe.
	/// </summary>
	public HPlayer hme;
	
	private BuffActivityPartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(BuffActivityPartData)data;
	}

	public BuffActivityPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new BuffActivityPartData();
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

	/// <summary>
	/// Pruning here keeps expired buffs out of the data being made.
	/// </summary>
	protected override void beforeMakeData()
	{
		// 去除已过期的buff
		CheckBuffEnd();
	}

	public override void onFunctionOpen(int id)
	{

	}

	public override void onFunctionClose(int id)
	{

	}

	/// <summary>
	/// 获取buff剩余时间
	/// </summary>
	public long GetBuffLastTimeByFunctionId(int functionID)
	{
		// Goes from function id to main config, then item config, then the buff type's list. It
		// reads the list through hme.buffActivity, and the result is in milliseconds.
		long endTime = 0;
		var cfgMain = GBuffActivityMainConfig.getG(functionID);
		if(cfgMain != null)
		{
			var cfgItem = GBuffActivityItemConfig.getG(cfgMain.buffItemId);
			var list = hme.buffActivity.getHPartData().buffMap.get(cfgItem.type);
			if(list != null && list.Count > 0)
			{
				// The first entry still active is used, else the first entry. Without one, endTime
				// stays 0 and the result is negative.
				endTime = list[0].endTime;
				var nowTime = DateControl.getTimeMillis();
				for(int i = 0; i < list.Count; i++)
				{
					if(list[i].endTime > nowTime)
					{
						endTime = list[i].endTime;
						break;
					}
				}
			}
		}

		var now = DateControl.getTimeMillis();
		return endTime - now;
	}

	public long GetBuffLastTimeByType(int buffActionType)
	{
		// Returns the remaining milliseconds of the first active entry in list order, or 0 when
		// the type has no list or no active entry.
		var list=hme.buffActivity.getHPartData().buffMap.get(buffActionType);
		if(list != null)
		{
			var now = DateControl.getTimeMillis();
			for(int i = 0; i < list.Count; i++)
			{
				if(list[i].endTime > now)
				{
					return list[i].endTime - now;
				}
			}
		}

		return 0;
	}

	public override void onActivityOpen(int id,bool atTime)
	{
        // Maps the activity to its function id; functions without a buff main config are ignored.
        int funcId=GActivityConfig.getG(id).functionID;
		if(!GBuffActivityMainConfig.getGDic().contains(funcId))
		{
			return;
		}

		OnOpenFunc(funcId);
	}

	private void OnOpenFunc(int funcId)
	{
		BuffActivityData data = _d.funcMap.get(funcId);
		if(data == null)
		{
			data = new BuffActivityData();
			data.initDefault();
			_d.funcMap.put(funcId, data);
		}

		// Resetting the count lets a reopened activity grant again, up to canGetNum.
		data.gotNum = 0;
		CheckAddBuff();
	}

	//等级提升时
	public void LevelLevelUp()
	{
		CheckAddBuff();
	}

	private void CheckAddBuff()
	{
		// 先去除已过期的buff
		CheckBuffEnd();
		
		// Runs the overload for every function in funcMap, not only the one just opened.
		_d.funcMap.forEach(CheckAddBuff);
	}

	private void CheckAddBuff(int funcId,BuffActivityData data)
	{
		// Gates in order: the player can join the activity, has reached its openLevel, a main
		// config exists, and gotNum is below canGetNum. gotNum rises only when AddBuff actually
		// adds an entry.
		var activityId =GActivityConfig.getIDByFunctionID(funcId);
		if (!hme.hactivity.checkCanJoinActivity(activityId, false))
		{
			return;
		}

		var cfgActivity = GActivityConfig.getG(activityId);
		if(cfgActivity != null && hme.hrole.getHPartData().levelLevel < cfgActivity.openLevel)
		{
			return;
		}

		var cfgMain=GBuffActivityMainConfig.getG(funcId);
		if(cfgMain == null)
		{
			return;
		}

		// 已超???
		if(data.gotNum >= cfgMain.canGetNum)
		{
			return;
		}

		if(AddBuff(cfgMain.buffItemId))
		{
			data.gotNum++;
		}
	}

	private bool AddBuff(int buffId)
	{
		var cfgItem=GBuffActivityItemConfig.getG(buffId);
		if (cfgItem == null)
		{
			Ctrl.localLog("buff活动 获得一个不存在的buff！！！！！！！！",buffId);
			return false;
		}

		// An entry with the same id and type whose start is before now and whose end is after now
		// blocks a new grant. A new entry lasts timelimit seconds converted to milliseconds; e.g.
		// timelimit 3600 sets end to now plus 3,600,000.
		var now=me.getTimeMillis();
		var buffList = _d.buffMap.get(cfgItem.type);
		if(buffList != null)
		{
			// 先在列表里找，buff生效并且还未到时间
			foreach(var v in buffList)
			{
				if(v.buffId == cfgItem.id && v.buffType == cfgItem.type && v.startTime < now && v.endTime > now)
				{
					Ctrl.localLog("buff活动 获得一个已经存在的buff！！！！！！！！",buffId);
					return false;
				}
			}
		}

		BuffActivityItemData buffData=new BuffActivityItemData();
		buffData.initDefault();
		buffData.buffId=cfgItem.id;
		buffData.buffType=cfgItem.type;
		buffData.startTime=now;
		buffData.endTime=buffData.startTime + cfgItem.timelimit*1000L;

		// Creates the list the first time a buff type is granted.
		var newBuffList = _d.buffMap.computeIfAbsent(cfgItem.type, k => new SList<BuffActivityItemData>());
		newBuffList.add(buffData);
		Ctrl.localLog("buff活动 获得buff",buffId);
		return true;
	}

	private void CheckBuffEnd()
	{
		var tempMap = _d.buffMap;
		var now = me.getTimeMillis();
		tempMap.forEach((buffActionType, buffList) =>
		{
			// Iterates backwards so that removing an index does not skip the next entry. Entries
			// with an endTime of 0 or less are never pruned.
			for(var i = buffList.size() - 1; i >= 0; i--)
			{
				var buffData = buffList.get(i);
				if(buffData.endTime > 0 && buffData.endTime < now)
				{
					buffList.remove(i);
					Ctrl.localLog("buff活动 过期buff", buffData.buffId);
				}
			}
		});
	}

	/// <summary>
	/// 获取折扣，enterRatio 投入u币档位
	/// </summary>
	public float GetDiscount(int enterRatio)
	{
		// The default rate is 1.0. Each params row is a pair of investment tier and rate in
		// ten-thousandths; e.g. [2, 8000] with enterRatio 2 gives 0.8. The first matching row
		// wins, and no match keeps 1.0.
		var rate=1.0f;
		
		var buffActionItem=GetBuffActivityItemData(BuffAction.CoinRateDiscount);
		if (buffActionItem == null)
		{
			return rate;
		}
		
		var cfgItem = GBuffActivityItemConfig.getG(buffActionItem.buffId);
		if (cfgItem == null)
		{
			hme.warnLog("buff活动 有一个不存在的buff！！！！！！！！",buffActionItem.buffId);
			return rate;
		}

		foreach (var v in cfgItem.parms)
		{
			if (v.Length >= 2)
			{
				if (v[0] == enterRatio)
				{
					rate = v[1] / 10000f;
					break;
				}
			}
		}

		return rate;
	}
	
	/// <summary>
	/// 获取bufferItem
	/// </summary>
	public BuffActivityItemData GetBuffActivityItemData(int type)
	{
		// Scans from the newest entry at the end of the list backwards, returns the first one
		// ending after now, and removes expired entries it passes. An entry ending exactly now is
		// neither returned nor removed.
		var list = _d.buffMap.get(type);
		if (list != null)
		{
			for (var i = list.size() - 1; i >= 0; i--)
			{
				var data = list.get(i);
				if (data.endTime > me.getTimeMillis())
				{
					return data;
				}
				else if(data.endTime < me.getTimeMillis())
				{
					list.remove(i);
				}
			}
		}

		return null;
	}
}
