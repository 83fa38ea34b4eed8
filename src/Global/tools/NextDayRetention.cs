/*
 * Both counters only change while isFirstDay holds, which compares now with a first-use time
 * stored as text; after that day the saved counts stay as they are.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 次日留存统计: 只在第一次进关的那一天里, 累计开局次数与失败次数(存在PlayerPrefs里)
/// </summary>
public class NextDayRetention:Singleton<NextDayRetention>
{
	/// <summary>
	/// 第一次开局时间(毫秒)的存档键
	/// </summary>
	private const string FirstDayKey="NextDayRetention_firstTime";
	
	/// <summary>
	/// 首日开局次数的存档键
	/// </summary>
	private const string BeginTimesKey="NextDayRetention_beginTimes";
	
	/// <summary>
	/// 首日失败次数的存档键
	/// </summary>
	private const string FailTimesKey="NextDayRetention_failTimes";
	
	/// <summary>
	/// 开局一次
	/// </summary>
	public void GameBeginTimes()
	{
		if(isFirstDay())
		{
			addOne(BeginTimesKey);
		}
	}
	
	/// <summary>
	/// 一局结束(finish为false时记一次失败)
	/// </summary>
	public void FailTimes(bool finish)
	{
		// finish is tested first, so a finished game neither counts nor stamps the first day.
		if(!finish && isFirstDay())
		{
			addOne(FailTimesKey);
		}
	}
	
	/// <summary>
	/// 现在是否还在第一次开局的那一天(第一次调用时记下当天)
	/// </summary>
	private bool isFirstDay()
	{
		long now=DateControl.getTimeMillis();
		string first=PlayerPrefs.GetString(FirstDayKey,"");
		long firstTime;
		
		// A missing or unparsable stored time makes today the first day, so the first counting
		// call both stamps and counts.
		if(!long.TryParse(first,out firstTime))
		{
			PlayerPrefs.SetString(FirstDayKey,now.ToString());
			PlayerPrefs.Save();
			return true;
		}
		
		return TimeUtils.isSameDay(firstTime,now);
	}
	
	private void addOne(string key)
	{
		// Each increment is saved at once rather than waiting for a later save.
		PlayerPrefs.SetInt(key,PlayerPrefs.GetInt(key,0)+1);
		PlayerPrefs.Save();
	}
}
