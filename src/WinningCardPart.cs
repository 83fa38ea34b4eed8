/*
 * Tracks win streak card slots per function id. Opening a matching activity creates or resets the
 * slot's progress and buff, and closing it removes the slot. Each level result advances or resets
 * every slot whose activity the player can join. Queries read progress and buff from the same
 * funcMap, and each change refreshes the streak_slot_num tracked property.
 */
using GamePlus.utils;
using ShineEngine;
using GGame;
using TriPeaks;
using Board;
using Better.Linq;
using BoardStar;
using TripeaksStar;

public class WinningCardPart : PlayerBasePart
{
	/** 角色自身 */
	public HPlayer hme;
	
	private WinningCardPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d = (WinningCardPartData)data;
	}
	
	/**获取数据*/
	public WinningCardPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new WinningCardPartData();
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
	
	public override void onActivityOpen(int id, bool atTime)
	{
		base.onActivityOpen(id, atTime);
		var functionId = GActivityConfig.getG(id).functionID;
		var config = GWinningCardMainConfig.getG(functionId);
		// Activities whose function has no winning card config are ignored.
		if (config == null)
		{
			return;
		}
		openFunc(functionId);
	}
	
	public override void onActivityClose(int id, bool atTime)
	{
		base.onActivityClose(id, atTime);
		var functionId = GActivityConfig.getG(id).functionID;
		if (_d.funcMap.contains(functionId))
		{
			_d.funcMap.remove(functionId);
			HGameC.playerUtil.ThinkDataUpdateProperty("streak_slot_num");
		}
	}
	
	public override void afterReadDataSecond()
	{
		base.afterReadDataSecond();
		HGameC.playerUtil.ThinkDataUpdateProperty("streak_slot_num");
	}

	private void openFunc(int funcId)
	{
		WinningCardData data;
		// An existing slot is reused but reset, so reopening starts from zero progress with no
		// buff.
		if ((data = _d.funcMap.get(funcId)) == null)
		{
			data = new WinningCardData();
			data.initDefault();
			_d.funcMap.put(funcId, data);
		}

		data.hasBuff = false;
		data.progress = 0;
		hme.debugLog("连胜卡槽功能开启", funcId);
		
		HGameC.playerUtil.ThinkDataUpdateProperty("streak_slot_num");
	}

	public void onLevelResult(bool pass)
	{
		var dic = GWinningCardMainConfig.getGDic();
		// Every configured function is visited; the overload skips those without slot data or with
		// an activity the player can't join.
		dic.forEach((funcId, config)=>
		{
			this.onLevelResult(funcId, config, pass);
		});
	}

	private void onLevelResult(int funcId, GWinningCardMainConfig config, bool pass)
	{
		WinningCardData data;
		if ((data = _d.funcMap.get(funcId)) == null)
		{
			return;
		}

		var activityId = GActivityConfig.getIDByFunctionID(funcId);
		if (!this.hme.hactivity.checkCanJoinActivityForG(activityId))
		{
			return;
		}

		// needValue passes earn the buff, and a failure resets only once the buff is held. With
		// needValue 3: pass, pass gives 2; a fail keeps 2; a pass gives 3 and the buff; a fail
		// then drops to 0 without the buff.
		if (pass)
		{
			// Progress keeps rising past needValue on further passes.
			data.progress ++;
			if (data.progress >= config.needValue)
			{
				data.hasBuff = true;
			}
		}
		else
		{
			if (data.hasBuff)
			{
				data.progress = 0;
				data.hasBuff = false;
			}
		}

		HGameC.playerUtil.ThinkDataUpdateProperty("streak_slot_num");
		hme.debugLog("连胜卡槽关卡结算，功能Id：", funcId, "是否成功：", pass, "；当前进度：", data.progress , ";是否获得buff", data.hasBuff);
	}
	
	public int GetWinningNum(int functionId)
	{
		// Unlike GetHasBuff, this returns progress without checking that the activity can be
		// joined.
		var data = _d.funcMap.get(functionId);
		if(data == null)
		{
			return 0;
		}

		return data.progress;
	}

	public bool GetHasBuff(int functionId)
	{
		var data = _d.funcMap.get(functionId);
		if(data == null)
		{
			return false;
		}
		
		var activityId = GActivityConfig.getIDByFunctionID(functionId);
		if (!this.hme.hactivity.checkCanJoinActivityForG(activityId))
		{
			return false;
		}
		
		return data.hasBuff;
	}

	/// <summary>
	/// True if any configured slot for this item id, with a joinable activity, currently holds the
	/// buff.
	/// </summary>
	public bool HasBuffByItemId(int itemId)
	{
		// 找到符合事件类型的所有卡槽
		var dic = GWinningCardMainConfig.getGDic();
		var items = dic.getValues();
		
		for (int i = 0; i < items.Length; i++)
		{
			if (items[i] == null)
			{
				continue;
			}
			
			if (items[i].itemId != itemId)
			{
				continue;
			}

			var activityId = GActivityConfig.getIDByFunctionID(items[i].funcId);
			if (!this.hme.hactivity.checkCanJoinActivityForG(activityId))
			{
				continue;
			}
			
			var data = _d.funcMap.get(items[i].funcId);
			if (data != null && data.hasBuff)
			{
				return true;
			}
		}
		
		return false;
	}

	public int GetStreakSlotNum()
	{
		// Reads function 970 only; -1 means no data or an activity that can't be joined, whereas
		// GetWinningNum returns 0 for missing data.
		var data = _d.funcMap.get(970);
		if (data == null)
		{
			return -1;
		}
		
		var activityId = GActivityConfig.getIDByFunctionID(970);
		if (!this.hme.hactivity.checkCanJoinActivityForG(activityId))
		{
			return -1;
		}

		return data.progress;
	}
	
	public bool HasStreakSlotBuff()
	{
		return GetHasBuff(970);
	}
}
