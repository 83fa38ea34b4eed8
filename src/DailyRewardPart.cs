/*
 * Keeps the state of a daily reward track that is offered for rewardIDList.length() days counted
 * from the account's create date. initDailyReward installs the server's list and clears claimed
 * items, and refreshDailyRewardItem records one claim. At each daily reset onZoneDaily reopens
 * claiming while both the day count and the number of claims stay below the list length. The two
 * check methods answer the UI from the same rules.
 */
using ShineEngine;

/// <summary>
/// 每日奖励模块
/// </summary>
public class DailyRewardPart:PlayerBasePart
{
	/** 角色类 */
	public HPlayer gme; private DailyRewardPartData _d;

	public HPlayer hme;
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(DailyRewardPartData)data;
	}

	/** 获取数据类 */
	public DailyRewardPartData getGPartData()
	{
		return _d;
	}

	public override void construct()
	{

	}

	protected override void beforeMakeData()
	{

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

	public override void onFunctionOpen(int id)
	{

	}

	public override void onFunctionClose(int id)
	{

	}

	public void onZoneDaily()
	{
		bool tempBool=_d.itemList.length() < _d.rewardIDList.length();
		int tempInt=TimeUtils.getDisBetweenDay(me.system.getPartData().createDate.getTimeMillis(), me.getTimeMillis());
		
		// Example: with 7 reward ids, 2 items claimed and the account 3 days old, both conditions
		// hold and isReward is cleared; from day 7 on it stays set.
		if(tempBool && tempInt < _d.rewardIDList.length())
		{
			_d.isReward=false;
		}
	}
	
	/** 刷新每日奖励物品 */
	public void refreshDailyRewardItem(DailyRewardItemData rewardItemData)
	{
		// Marks today as claimed and counts the sign-in before raising the update event.
		++_d.nowLastSignTimes;
		_d.isReward=true;
		
		_d.itemList.add(rewardItemData);
		
		me.dispatch(GameEvent.DailyRewardItemUpdate);
	}
	
	/** 初始化每日奖励 */
	public void initDailyReward(SList<DailyRewardRewardIDData> rewardIDList,int dailyRewardID)
	{
		_d.rewardIDList=rewardIDList;
		_d.dailyRewardID=dailyRewardID;
		// A freshly installed list starts unclaimed and with no items.
		_d.isReward=false;
		_d.itemList.clear();
		
		me.dispatch(GameEvent.DailyReward);
	}
	
	public DailyRewardPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new DailyRewardPartData();
	}

	/// 是否可领取
	public bool checkCanReward()
	{
		// Claimable only when today is not yet claimed, the account is still inside the track's
		// day range and not every reward has been collected.
		int tempInt=TimeUtils.getDisBetweenDay(me.system.getPartData().createDate.getTimeMillis(), me.getTimeMillis());
		return !_d.isReward && tempInt < _d.rewardIDList.length() && _d.itemList.length() < _d.rewardIDList.length();
	}
	
	/// 是否展示
	public bool checkCanBeSeen()
	{
		int tempInt=TimeUtils.getDisBetweenDay(me.system.getPartData().createDate.getTimeMillis(), me.getTimeMillis());
		// Visibility depends only on the day range, so the track stays shown after every reward is
		// claimed until the days run out.
		return  tempInt < _d.rewardIDList.length();
	}
}
