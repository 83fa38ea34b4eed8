/*
 * Client-side player part that keeps the drifting bottle data and applies server-driven updates to
 * it. setMe and setData store typed references to the player and the data, and every later method
 * reads them. Each add, delete or refresh method writes one field or map entry of the shared data.
 * Most of them then dispatch a matching event so views can update. Bottles are kept in one map
 * keyed by instance ID.
 */
using ShineEngine;

public class DriftingBottlePart:PlayerBasePart
{
	public HPlayer hme;
	private DriftingBottlePartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(DriftingBottlePartData)data;
	}

	/** 获取数据 */
	public DriftingBottlePartData getHPartData()
	{
		return _d;
	}

	/** 创建partData */
	protected override BaseData createPartData()
	{
		return new DriftingBottlePartData();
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
		// Opening the function only switches on the drifting bottle red-point flag. The bottle
		// data is not touched.
		HGameC.redPoint.SetDriftBottle(true);
	}

	public override void onFunctionClose(int id)
	{
	}

	public void AddOneBottle(DriftingBottleBottleData bottle)
	{
		if (bottle == null)
		{
			return;
		}
		// The bottle's config is looked up by its config id. Bottles whose config type is 1 or 5
		// are dropped and never stored locally.
		GDriftingBottleConfig gBottle=GDriftingBottleConfig.getG(bottle.id);
		if (gBottle.bottleType == 1 || gBottle.bottleType == 5)
		{
			return;
		}
		// The map is keyed by instanceID, so a bottle with a repeated instance ID replaces the
		// earlier entry.
		_d.bottlesMap.put(bottle.instanceID, bottle);
	}

	public void DeteOneBottle(long inst)
	{
		_d.bottlesMap.remove(inst);
		// The event is dispatched even when no bottle with that instance ID was stored.
		me.dispatch(GameEventType.DriftingBottle_DeletBottle, inst);
	}

	public void RefreshDriftingBottleSalvageTimes(int id)
	{
		_d.salvageBottleTimes = id;
		//可回收漂流瓶次数为0时，记录服务器时间
		if (id == 0)
		{
			_d.salvageBottleStartRecoverTime = hme.getTimeMillis();
		}
		me.dispatch(GameEventType.DriftingBottle_SalvageTimesChange, id);
	}

	public void RefreshDriftingBottleThrowTimes(int id)
	{
		_d.throwBottleTimes = id;
		me.dispatch(GameEventType.DriftingBottle_ThrowTimesChange, id);
	}

	public void RefreshDriftingBottleThrowTimesWithTime(int id, long starTime)
	{
		_d.throwBottleTimes = id;
		_d.throwBottleStartTime = starTime;
		me.dispatch(GameEventType.DriftingBottle_ThrowTimesChange, id);
	}

	public void RefreshDriftingBottleDailyThrowTimes(int id)
	{
		_d.dailyThrowBottleTimes = id;
		me.dispatch(GameEventType.DriftingBottle_ThrowTimesChange, id);
	}

	public void RefreshDriftingBottleSystemBattle(long ins, bool isal)
	{
		// Only system bottles carry the purchase flag. Any other bottle kind, or an unknown
		// instance, leaves the data unchanged and sends no event.
		DriftingBottleBottleData dbot=_d.bottlesMap.get(ins);
		if (dbot is DriftingBottleSystemBottleData)
		{
			(dbot as DriftingBottleSystemBottleData).alreadyBuy = isal;
			me.dispatch(GameEventType.DriftingBottle_BattleStateChang, ins);
		}
	}

	public void AddDriftingBottlePlayerBattleChat(long ins, DriftingBottlePlayerBottleMessageData data)
	{
		DriftingBottleBottleData dbot=_d.bottlesMap.get(ins);
		if (dbot != null)
			(dbot as DriftingBottlePlayerBottleData).messageList.add(data);
	}

	public void RefreshDriftingBottleDailyReplyBottleTimes(int count)
	{
		// Unlike the throw counters, this count changes without dispatching any event.
		_d.dailyReplyBottleTimes = count;
	}
}
