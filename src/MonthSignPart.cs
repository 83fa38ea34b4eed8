/*
 * Client-side monthly sign-in state. Server callbacks reset the month, record signed days and
 * claimed cumulative boxes in the part data, and dispatch events. onDaily clears the today flag
 * and refreshes the red point and ad layer. The reward config is chosen by ad layer type and
 * player level, and sign results are logged to analytics.
 */
using ShineEngine;

/// <summary>
/// 角色每月签到功能部件
/// </summary>
public class MonthSignPart:PlayerBasePart
{
	/** 角色自己(只读) */
	public HPlayer hme;
	private MonthSignPartData _d;

	/// 抽到的道具数据
	public SList<ItemData> RandomReward;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(MonthSignPartData)data;
	}

	public MonthSignPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new MonthSignPartData();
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

	public override void onDaily()
	{
		base.onDaily();
		_d.today = false;
		GameC.redPoint.refreshOne(RedPointType.MonthSign);
		hme.advertise.updateAdLayerType(AdvertiseSource.MonthSign);
	}

	/// <summary>
	/// Clears all sign and box records and the non-VIP list for the new month. rewardStartIndex
	/// offsets each day's index into the config's rewardIDs.
	/// </summary>
	public void onResetMonthSign(int yearMonth, int rewardStartIndex)
	{
		_d.today = false;
		_d.newsignDaySet.clear();
		_d.newcumulativeIDSet.clear();
		_d.yearMonth = yearMonth;
		_d.todayNotVipSignList.clear();
		_d.rewardStartIndex = rewardStartIndex;
	}

	public void onReMonthSignReceiveBox(int index)
	{
		_d.newcumulativeIDSet.add(index);
		hme.dispatch(MonthSignEventType.ReceiveBoxSuc,null);
		GamePlus.Analysis.EventTracker.Instance()
			.Add("stage_id",index)
			.LogEvent("receive_monthSign_stageReward");
	}

	/// <summary>
	/// The month (yearMonth % 100; for example, 305 gives 5) appears only in the error log, since
	/// the config depends only on ad type and level. Returns null on failure, so callers must check
	/// the result.
	/// </summary>
	public GMonthSignConfig getGmonthSignConfig()
	{
		int type = hme.advertise.getAdLayerType(AdvertiseSource.MonthSign);
		int month = _d.yearMonth % 100;
		GMonthSignConfig config = GMonthSignConfig.getMonthConfig(type, hme.hrole.getHPartData().levelLevel);
		if(config == null)
		{
			me.errorLog("签到时,获取GmonthSignConfig失败",type,month,hme.hrole.getHPartData().levelLevel);
		}
		return config;
	}

	public void OnSignSuc(int day1, SList<ItemData> itemDataList)
	{
		hme.monthSign.RandomReward = itemDataList.clone();

		MonthSignPartData monthSign = hme.monthSign.getHPartData();
		string RandomRewardIds = "";
		string RewardIdsTodayEveryDay = "";
		// Slot rewardStartIndex + day1 - 1 landing on 6 modulo 7 is the random-reward day; for
		// example, start 0 and day 7 gives 6. On that day the items are logged as id:num pairs,
		// and on other days the fixed rewardIDs entry for the slot is logged.
		if((monthSign.rewardStartIndex + day1 - 1) % 7 == 6)
		{
			foreach(ItemData v in itemDataList)
			{
				RandomRewardIds += string.Format("{0}:{1};", v.id, v.num);
			}
		}
		else
		{
			GMonthSignConfig mscfg = hme.monthSign.getGmonthSignConfig();
			if(mscfg != null)
			{
				RewardIdsTodayEveryDay = string.Format("{0}", mscfg.rewardIDs[monthSign.rewardStartIndex + day1 - 1]);
			}
		}

		GamePlus.Analysis.EventTracker.Instance()
			.Add("day", day1)
			.Add("random_id", RandomRewardIds)
			.Add("reward_id", RewardIdsTodayEveryDay)
			.LogEvent("receive_monthSign_reward");

		_d.today = true;
		_d.newsignDaySet.add(day1);

		hme.dispatch(MonthSignEventType.SignSuc, day1);
		GameC.redPoint.refreshOne(RedPointType.MonthSign);
	}

	/// <summary>
	/// For example, year 3, month 5, day 7 and base1 10000 give 30000 + 500 + 7 = 30507. Integer
	/// division truncates month * base1 / 100 whenever that product is not a multiple of 100.
	/// </summary>
	public int getDateKey(int year,int month,int day,int base1)
	{
		return (year * base1) + (month * base1 / 100) + day;
	}
}
