/*
 * Tracks a timed level-passing activity through the part data's round index, pass count and the
 * ids of rewards already received. Passed levels are counted only while activity 25 is joinable
 * and a round is set. Reward claims are checked locally before a request is sent, and the server's
 * replies reset the round or add to the received ids.
 */
using ShineEngine;

/// <summary>
/// 限时 几小时挑战30关
/// </summary>
public class ActivityLimitTimePassLevelPart : PlayerBasePart
{
	public HPlayer hme;
	private ActivityLimitTimePassLevelPartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		this.hme = (HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		this._d = (ActivityLimitTimePassLevelPartData)data;
	}

	public ActivityLimitTimePassLevelPartData getHPartData()
	{
		return this._d;
	}

	protected override BaseData createPartData()
	{
		return new ActivityLimitTimePassLevelPartData();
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

	// 关卡升级
	public void levelLevelUp()
	{
		if (!this.hme.hactivity.checkCanJoinActivity(25, false))
		{
			return;
		}
		// An index of 0 means no round has been started by onInitActivityLimitTimePassLevel, so
		// passes are not counted.
		if (this._d.index == 0)
		{
			return;
		}
		this._d.passNum++;
	}

	// 领取奖励
	public void receiveReward(int id)
	{
		if (!this.hme.hsystem.checkOnline(false))
		{
			return;
		}
		if (!this.canReceiveReward(id))
		{
			return;
		}
		if (GActivityLimitTimePassLevelConfig.getG(this._d.index, id) == null)
		{
			return;
		}
		// The request carries no id; the checks above only decide whether to send it.
		this.me.send(ReceiveActivityLimitTimePassLevelRequest.create());//Send reward request
	}

	/// <summary>
	/// For example, passNum 10 against a needLevel of 12 returns false.
	/// </summary>
	private bool canReceiveReward(int id)
	{
		if (this._d.receiveIDs.contains(id))
		{
			return false;
		}
		GActivityLimitTimePassLevelConfig config = GActivityLimitTimePassLevelConfig.getG(this._d.index, id);
		if (config == null)
		{
			return false;
		}
		if (this._d.passNum < config.needLevel)
		{
			return false;
		}
		return true;
	}

	//初始化
	public void onInitActivityLimitTimePassLevel(int index)
	{
		this._d.index = index;
		this._d.passNum = 0;
		this._d.receiveIDs.clear();
	}

	//更新已领取的ID列表
	public void onRefreshActivityLimitTimePassLevel(IntList idList)
	{
		// Adds to the existing ids; only onInitActivityLimitTimePassLevel clears them.
		this._d.receiveIDs.addAll(idList);
	}
}
