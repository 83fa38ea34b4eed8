/*
 * Manages the player's system-level state for the game: it caches the typed player and part data,
 * reacts to lifecycle callbacks (read data, login, daily rollover), and keeps several features
 * running from two timers. The per-second onSecond tick tries to spawn color eggs and detects day
 * boundaries to update login streaks. A 500 ms interval (onTick500) drives automatic building
 * tasks while a GM command is active. Key/value saves are written locally first and then queued as
 * offline work for the server, and per-day counters feed login, return-reward and analytics
 * queries. GM command strings go in through setCurCMD and are parsed by checkCMD.
 */
using System;
using Spine.Unity;
using UnityEngine.SceneManagement;
using Facebook.MiniJSON;
using ShineEngine;
using System.Collections.Generic;
using Tripeaks.Framework.Utility;

/// <summary>
/// setMe and setData must run before anything else, because both cast their argument and cache it
/// in hme and _d; a player that is not an HPlayer, or data that is not HSystemPartData, throws on
/// the cast.
/// </summary>
public class HSystemPart:SystemPart
{
	/// <summary>
	/// Typed view of the part data, assigned in setData; nearly every method reads or writes
	/// through it.
	/// </summary>
	HSystemPartData _d;

	public HPlayer hme;

	int timer=0;

    /// <summary>
    /// Current GM command line, split on spaces, with the first token as the command name. Some
    /// cases reset it to "" so they stop acting; checkCMD and onTick500 both re-read it.
    /// </summary>
    string _curCMD;

    /// <summary>
    /// Set to true only by the "cancleLogValid" GM command; nothing here resets it.
    /// </summary>
    public bool cancleLogValid = false;

    /// <summary>
    /// Consumed once, on the first afterReadDataSecond call.
    /// </summary>
    public bool isFirstLogin = true;
    /// <summary>
    /// Gates color egg requests. It is restarted each time a request is sent, so checkAddColorEggs
    /// sends at most one request per window.
    /// </summary>
    private TimePassData _checkEggTimePassData = TimePassData.createForOver(5000);

    /// <summary>
    /// Scratch maps keyed by command name. Only the "ac" command uses them, to remember when it
    /// last ran.
    /// </summary>
    SMap<string, SMap<string, string>> _cmdArgs = new SMap<string, SMap<string, string>>();

    /// <summary>
    /// Handle returned by setInterval in construct and cleared in dispose; it is -1 until construct
    /// runs.
    /// </summary>
    int _delayIndex = -1;

    /// <summary>
    /// onTick500 fires every 500 ms, but this gate is restarted only when an automatic task step
    /// starts, so steps are spaced by its window and not by the interval.
    /// </summary>
    private TimePassData _onTick500TimePassData = TimePassData.createForOver(5000);

    /// <summary>
    /// Filled asynchronously by refreshInternetIP. Both fields stay empty until their loads
    /// succeed, and getRegion chooses its format by checking region.
    /// </summary>
    public string internetIP = "";
    public string region = "";

    /// <summary>
    /// Cached next daily boundary. -1 means it has not been sampled yet, so the first onSecond only
    /// records it.
    /// </summary>
    private long _nextDailyTime = -1L;

    /// <summary>
    /// Baseline for active-time accounting. beforeLogin sets it and UpdateActiveTime moves it
    /// forward, so each call adds only the time elapsed since the previous one.
    /// </summary>
    private long loginTime;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(HSystemPartData)data;
	}

	/// <summary>
	/// Resets the first-login record against the day boundary before dispatching Daily, so Daily
	/// listeners already see the new day. Today's daily time is added to the login record only
	/// while online.
	/// </summary>
	public override void onDaily()
	{
		base.onDaily();

		RefreshTodayFirstLoginTime(true);

		hme.dispatch(GameEventType.Daily);

		if(isOnline())
		{
			_d.loginRecordSet.add(DateControl.getTodayDailyTime());
        }

		GamePlus.Analysis.EventTracker.Instance().LogEventThinkData("first_login");
    }

    public override void construct()
    {
	    base.construct();

	    // The returned handle is kept so dispose can stop the interval.
	    _delayIndex = TimeDriver.instance.setInterval(onTick500, 500);
    }
    
    protected override void beforeMakeData()
    {
	    base.beforeMakeData();
    }

    public override void init()
    {
	    base.init();
    }

    public override void dispose()
    {
	    base.dispose();

	    TimeDriver.instance.clearInterval(_delayIndex);
    }

    /** 读完数据后 */
    public override void afterReadData()
    {
	    base.afterReadData();

	    hme.log(1,"本次服务器时间与客户端偏差",DateControl.getOffTime());
    }

    /** 读完数据后第二帧 */
    public override void afterReadDataSecond()
    {
	    base.afterReadDataSecond();
	    // Runs only on the first call. It compares the current time in seconds with the saved ad
	    // start time; for example, saved 1000 and now 1030 gives 30, which is logged as an ad
	    // crash if 30 ≤ adCrashCheckLoginTime.
	    if (isFirstLogin)
	    {
		    isFirstLogin = false;
		    var seconds = DateControl.getTimeSeconds();
		    var startTime = HGameC.playerSave.getStringLong("ad_start_time");
		    if (seconds - startTime <= GGlobal.adCrashCheckLoginTime)
		    {
			    GamePlus.Analysis.EventTracker.Instance().LogEvent("ad_crash_check_login");
		    }
	    }
	    // Called without isDaily, so the current time is compared with the stored first-login day.
	    RefreshTodayFirstLoginTime();
    }

    public override void onFunctionOpen(int id)
    {
	    base.onFunctionOpen(id);
    }

    public override void onFunctionClose(int id)
    {
	    base.onFunctionClose(id);
    }

    public override void beforeLogin()
    {
        base.beforeLogin();

        // Starting point for UpdateActiveTime.
        loginTime = DateControl.getTimeMillis();

        // The auth request is sent only when online and when an authorization code is present; the
        // identity token is sent alongside it.
        if(isOnline() && !StringUtils.isNullOrEmpty(GamePlus.manager.SdkMnager.AppleSup.authorizationCode))
        {
	        AppleAuthCodeRequest.create(GamePlus.manager.SdkMnager.AppleSup.authorizationCode, GamePlus.manager.SdkMnager.AppleSup.identityToken).send();
        }
    }    

	public HSystemPartData getHPartData()
	{
		return _d;
	}

	public override void onSecond(int delay)
	{
		base.onSecond(delay);

		// Called every second; its own gates decide whether a request goes out.
		checkAddColorEggs();

		// getNextDailyTime jumps forward once a day boundary passes. For example, with the cached
		// value at boundary B, it returns B+86400000 after midnight; the larger value triggers
		// checkLogin once and becomes the new cached value.
		long nDailyTime=DateControl.getNextDailyTime();

		if(_nextDailyTime <= 0)
		{
			_nextDailyTime=nDailyTime;
			return;
		}

		if(nDailyTime>_nextDailyTime)
		{
			_nextDailyTime=nDailyTime;
			checkLogin();
		}
	}

	protected override BaseData createPartData()
	{
		return new HSystemPartData();
	}
	
	protected override void doOffLineAlert()
	{
		HGameUI.error.show();
	}
	
	protected override void onlineChanged()
	{
		if(_isOnline)
		{
			GameC.ui.showNetDelay(false);
			HGameUI.error.hide();
		}
	}
	
	/// <summary>
	/// Every argument is optional and null ones are skipped. The order is remote config, single ad
	/// task, full ad task list, ad placement, whole config. A non-null allData replaces
	/// globalConfig last, after the earlier updates were applied to the previous object.
	/// </summary>
	public void refConfigData(GGlobalConfigData allData, RemoteConfigData configData, AdsConfigData adsConfigData, AdTaskData adTaskData, SList<AdTaskData> adTaskDOs)
	{
		if(configData!=null)
		{
			// Remove then put replaces the entry keyed by the config type.
			_d.globalConfig.configDOMap.remove(configData.type);
			_d.globalConfig.configDOMap.put(configData.type,configData);

			// The player utility cache is cleared before OnConfig is dispatched.
			HGameC.playerUtil.Clear();
            hme.dispatch(GameEventType.OnConfig, null);
		}

        if(adTaskData != null)
        {
	        OnAdTaskChange(adTaskData);
        }

        // Only lists with more than one entry are applied; lists with zero or one entry are
        // ignored here.
        if(adTaskDOs != null && adTaskDOs.length()>1)
        {
	        OnAdTasksChange(adTaskDOs);
        }

		if(adsConfigData!=null)
		{
            if (adsConfigData.adPlacementDOS != null)
            {
	            // Only the first placement of the incoming list is used. It replaces the first
	            // stored placement with the same id, or is appended if none matches, and the list
	            // is then re-sorted by id.
	            SList<AdPlacementData> sList = _d.globalConfig.adsConfigDO.adPlacementDOS;
	            AdPlacementData tmpData = adsConfigData.adPlacementDOS.get(0);
	            foreach (AdPlacementData placementDo in sList)
	            {
		            if (placementDo != null && placementDo.id == tmpData.id)
		            {
			            sList.removeObj(placementDo);
			            break;
		            }
	            }
	            sList.add(tmpData);
            }
            SortAdsData();
            UnityEngine.Debug.LogWarning("监听到远程配置的刷新");
        }

		if(allData!=null)
		{
			Ctrl.log("接收到中心服配置改变,重新加载所有配置,客户端需要重启");
			_d.globalConfig = allData;
			OnAllDataChange(allData);
		}
    }

    /// <summary>
    /// 增删改广告任务配置，attention：刷新后，具体功能模块的显示UI逻辑需要单独写
    /// </summary>
    private void OnAdTaskChange(AdTaskData adTaskData)
    {
        foreach (AdTaskData adTask in _d.globalConfig.adTaskDOS)
        {
            if (adTask != null && adTask.id == adTaskData.id)
            {
	            _d.globalConfig.adTaskDOS.removeObj(adTask);
	            break;
            }
        }

        _d.globalConfig.adTaskDOS.add(adTaskData);
        _d.globalConfig.adTaskDOS.sort(delegate (AdTaskData x, AdTaskData y) { return (int)(x.id - y.id); });

        HGameC.player.dispatch(GameEventType.OnAdTaskChange);
    }

    /// <summary>
    /// Replaces the whole task list with the given one, then sorts it by id and notifies listeners
    /// the same way as the single-task change.
    /// </summary>
    private void OnAdTasksChange(SList<AdTaskData> adTaskDOs)
    {
	    _d.globalConfig.adTaskDOS.clear();
	    _d.globalConfig.adTaskDOS.addAll(adTaskDOs);
	    _d.globalConfig.adTaskDOS.sort(delegate (AdTaskData x, AdTaskData y) { return (int)(x.id - y.id); });

	    HGameC.player.dispatch(GameEventType.OnAdTaskChange);
    }

    /// <summary>
    /// Looks up by position, not by id. Because the list is kept sorted by id, ids [1,3,7] give
    /// task 3 for index 1 and null for index 3.
    /// </summary>
    public AdTaskData GetAdTaskData(int adTaskId)
    {
	    AdTaskData tmpData = null;
	    var adTaskList = _d.globalConfig.adTaskDOS;
	    if(adTaskId< adTaskList.length())
	    {
		    tmpData = adTaskList.get(adTaskId);
	    }

	    return tmpData;
    }

    public void OnAllDataChange(GGlobalConfigData globalConfigData)
    {
    }

    /// <summary>
    /// Ascending by placement id; the comparer returns the id difference.
    /// </summary>
    private void SortAdsData()
    {
        _d.globalConfig.adsConfigDO.adPlacementDOS.sort(delegate (AdPlacementData x, AdPlacementData y) { return x.id - y.id; });
    }

    //保存数据
    public void saveKeepStringOffLine(string key,string value)
    {
	    if(value == null)
	    {
		    return;
	    }
        if (value.Equals(_d.keepSave.stringDic.get(key)))
        {
            return;
        }

        _d.keepSave.stringDic.put(key, value);

        SaveKeepStringCWData data = new SaveKeepStringCWData();
        data.key = key;
        data.value = value;

        GameC.offline.addOfflineWork(data);
    }

    /// <summary>
    /// Same flow as the string overload, but for long values stored in stringLongDic.
    /// </summary>
    public void saveKeepStringOffLine(string key, long value)
    {
	    if (value.Equals(_d.keepSave.stringLongDic.get(key)))
	    {
		    return;
	    }

	    _d.keepSave.stringLongDic.put(key, value);

	    SaveKeepStringLongCWData data = new SaveKeepStringLongCWData();
	    data.key = key;
	    data.value = value;

	    GameC.offline.addOfflineWork(data);
    }

    /// <summary>
    /// Same flow for int keys; an equal stored value returns early without queuing work.
    /// </summary>
    public void saveKeepIntOffLine(int key,int value)
    {
	    if(_d.keepSave.intDic.get(key) == value)
	    {
		    return;
	    }

	    _d.keepSave.intDic.put(key, value);

	    SaveKeepIntIntCWData data = new SaveKeepIntIntCWData();
	    data.key = key;
	    data.value = value;

	    GameC.offline.addOfflineWork(data);
    }

    /// <summary>
    /// Packs a function id and a type into one int key as funcID*1000+type, so (12, 3) becomes
    /// 12003. Types of 1000 or more collide with the next function id: (12, 1003) and (13, 3) both
    /// give 13003.
    /// </summary>
    public void setFuncSaveKeepIntInt(int funcID, int type, int value)
    {
	    saveKeepIntOffLine(funcID*1000+type, value);
    }

    public int getFuncSaveKeepIntInt(int funcID,int type=0)
    {
		// Reads through the same funcID*1000+type packing as the setter.
		return getKeepInt(funcID*1000+type);
    }

    /// <summary>
    /// Filters the caller's list in place, removing entries outside [startTime, endTime] of the
    /// local clock or with isValid 0. After each removal i is decremented so the element that
    /// shifted into slot i is still checked. The list is dispatched only if something remains.
    /// </summary>
    public void OnAnnounce(SList<AnnounceData> announceDatas)
    {
        if(announceDatas.size() > 0)
        {
	        long localTime = TimeUtil.GetLocalTsl();
            var announceList = announceDatas;
            for (int i = 0; i < announceList.length(); i++)
            {
                AnnounceData announceData = announceList[i];
                if (localTime < announceData.startTime || localTime > announceData.endTime || announceData.isValid == 0)
                {
	                announceList.remove(i);
                    i--;
                }
            }
	        if(announceList.length() > 0)
	        {
		        HGameC.player.dispatch(GameEventType.OnAnnounce, announceList);
	        }
        }
	}

    public int getGmType()
    {
        return _d.gmType;
    }

	/// <summary>
	/// Sends an egg request only when online, when the throttle window has passed, and when both
	/// the simultaneous cap (colorEggInitNum) and the daily cap (current eggs plus received today)
	/// leave room.
	/// </summary>
	private void checkAddColorEggs()
	{
		if(!checkOnline(false))
		{
			return;
		}

		if(!_checkEggTimePassData.isOver())
		{
			return;
		}
		
		// 已到最大数量
		if(_d.colorEggsDataList.length() >= GGlobal.colorEggInitNum)
		{
			return;
		}

		// 已到每日最大数量
		if(_d.colorEggsDataList.length() + _d.receiveColorEggs >= GGlobal.colorEggDailyMaxNum)
		{
			return;
		}

		long now = me.getTimeMillis();
		int ok = 0;
		// 补充初始
		while(_d.colorEggCDList.length() < GGlobal.colorEggInitNum)
		{
			_d.colorEggCDList.add(0);
		}

		// 检查cd
		for(int i = 0; i < _d.colorEggCDList.length(); i++)
		{
			if(_d.colorEggCDList.get(i)+GGlobal.colorEggResetCD*1000 < now)
			{
				ok++;
				if(ok > _d.colorEggsDataList.length())
				{
					break;
				}
			}
		}

		// 【最后才】准备向服务器请求
		if(ok > _d.colorEggsDataList.length() && _d.colorEggsDataList.length() + _d.receiveColorEggs < GGlobal.colorEggDailyMaxNum && _d.colorEggsDataList.length() < GGlobal.colorEggInitNum)
		{
			if(!hasOneEggData())
				return;

			me.send(CheckAddColorEggRequest.create());
			_checkEggTimePassData.reStart();
		}
	}

	/// <summary>
	/// True if any egg config has its unlock main task done, is not already among the current eggs,
	/// and lies inside its optional start/end time window. The return statements inside the lambda
	/// skip only the current config.
	/// </summary>
	private bool hasOneEggData()
	{
		SList<GColoredEggsConfig> reList = new SList<GColoredEggsConfig>();
		IntSet idSet= new IntSet();
		_d.colorEggsDataList.forEach((v)=>
		{
			idSet.add(v.id);
		});
		GColoredEggsConfig.getGDic().forEachValue((v)=>
		{
			if(hme.building.hasMainTask(v.unlockTaskID) && !idSet.contains(v.id))
			{
				if (!v.startTimeT.isEmpty() && v.startTimeT.getNextTime() > me.getTimeMillis())
				{
					return;
				}

				if (!v.endTimeT.isEmpty() && v.endTimeT.getNextTime() < me.getTimeMillis())
				{
					return;
				}
				reList.add(v);
			}
        });

		return reList.length() > 0;
    }

	/// <summary>
	/// Handles a spawned egg: stores it, logs it, and creates its scene object only while the
	/// building scene is active.
	/// </summary>
	public void onAddColorEgg(ColorEggsOneData oneData)
	{
		_d.colorEggsDataList.add(oneData);
		GamePlus.Analysis.EventTracker.Instance().Add("bonus_id", oneData.id).LogEvent("bonus_spawn");

		if(HGameC.scene.isSceneID(SceneType.Building))
		{
			Singleton<BuildEggsControl>.Instance.CreateEggs(oneData);
		}
	}

	/// <summary>
	/// Applies the claim locally first. Offline work and the reward event are queued only if an egg
	/// with that id existed.
	/// </summary>
	public void receiveColorEggOffline(int id)
	{
		if(receiveColorEgg(id))
		{
			ReceiveColorEggCWData data=new ReceiveColorEggCWData();
			data.id=id;
			GameC.offline.addOfflineWork(data);
			GColoredEggsConfig cfg = GColoredEggsConfig.getG(id);
			GamePlus.Analysis.EventTracker.Instance().Add("bonus_id", id).LogEvent("bonus_reward");
		}
	}

	/// <summary>
	/// Takes the first egg with the given id and grants its items. It then restarts the first
	/// cooled-down slot at now, so that slot begins a new cooldown, and counts the claim toward the
	/// daily cap. Returns false without side effects if no egg has that id.
	/// </summary>
	private bool receiveColorEgg(int id)
	{
		int reI = -1;

		for(int i = 0; i < _d.colorEggsDataList.length(); i++)
		{
			if(_d.colorEggsDataList.get(i).id == id)
			{
				reI = i;
				break;
			}
		}

		// 无此彩蛋
		if(reI == -1)
		{
			return false;
		}

		ColorEggsOneData oneData = _d.colorEggsDataList.remove(reI);
		// 发放道具
		me.bag.addItems(oneData.items, ItemNumAddType.EgggReward);

		long now = me.getTimeMillis();
		// 刷新最近的cd
		for(int i = 0; i < _d.colorEggCDList.length(); i++)
		{
			if(_d.colorEggCDList.get(i)+GGlobal.colorEggResetCD*1000 < now)
			{
				_d.colorEggCDList.set(i, now);
				break;
			}
		}

		// 累计领取
		_d.receiveColorEggs++;

		return true;
	}

	/// <summary>
	/// Resets the daily claim count and banks the active time accumulated so far.
	/// </summary>
	public void onZoneDaily()
	{
		// 清空领取次数
		_d.receiveColorEggs = 0;
		UpdateActiveTime();
	}

    /// <summary>
    /// Undoes side effects of the previous command before replacing it, then runs the new command
    /// once.
    /// </summary>
    public void setCurCMD(string cmdStr)
    {
	    clearLastCMD();
        _curCMD = cmdStr;
        checkCMD();
    }
    
    /// <summary>
    /// Only autoMainTask has persistent state to undo; it turns the global auto-task flag off.
    /// </summary>
    private void clearLastCMD()
    {
	    if (StringUtils.isNullOrEmpty(_curCMD))
		    return;
	    
	    string[] strs = StringUtils.split(_curCMD, ' ');
	    if (strs.Length == 0)
		    return;

	    if (strs[0] == "autoMainTask")
	    {
		    BaseSetting.useAutoMainTask = false;
	    }
    }

    /// <summary>
    /// Dispatches on the first token. With checkEnd true, aplmain and apldlc only test their stop
    /// conditions and return before turning autoplay on again. Any exception, such as a format
    /// error from Convert.ToInt32 or an index error, is caught and logged.
    /// </summary>
    public void checkCMD(bool checkEnd = false)
    {
        if (StringUtils.isNullOrEmpty(_curCMD))
            return;

        string[] strs = StringUtils.split(_curCMD, ' ');
        if (strs.Length == 0)
            return;

        string command = strs[0];

        try
        {
	        switch (command)
            {
	            // Needs two arguments, which are stored in PlayerPrefs.
	            case "sAttr":
	            {
		            if (strs.Length > 2)
		            {
			            UnityEngine.PlayerPrefs.SetString("gmAdSet", strs[1]);
			            UnityEngine.PlayerPrefs.SetString("gmAdCampaign", strs[2]);
			            Ctrl.log("sAttr gmAdSet:" + strs[1] + " gmAdCampaign:" + strs[2]);
		            }

		            break;
	            }
	            // Needs four integer arguments; the third is treated as a flag (>0 means true).
	            case "beatBoss":
	            {
		            if (strs.Length > 4)
		            {
			            var shopID = Convert.ToInt32(strs[1]);
			            var rewardID = Convert.ToInt32(strs[2]);
			            var isNew = Convert.ToInt32(strs[3]);
			            var hp = Convert.ToInt32(strs[4]);

			            hme.beatBoss.StartHit(null, shopID, rewardID, isNew > 0, hp ) ;
		            }

		            break;
	            }
	            case "openCancelAccount":
	            {
		            UnityEngine.PlayerPrefs.SetInt("openCancelAccount", 1);
		            break;
	            }
	            case "vibrate":
	            {
		            if (strs.Length > 4)
		            {
			            Ctrl.localLog("gm命令设置震动参数:vibrateType:"+strs[1]+",amplitude:"+strs[2]+",frequency:"+strs[3]+",duration:"+strs[4]);
			            GameC.playerSave.setString("vibrateType", strs[1]);
			            GameC.playerSave.setString("amplitude", strs[2]);
			            GameC.playerSave.setString("frequency", strs[3]);
			            GameC.playerSave.setString("duration", strs[4]);
		            }

		            break;
	            }
	            // Type defaults to 0 when missing. Type 0 needs two more integers.
	            case "dp":
	            { //dp A B C arr[1:操作类型:0-客户端完成任务，1-领取积分奖励，arr[2]:任务ID或者积分档次，arr[3]:任务索引或者奖品索引，arr[a]:参数([小骰子点数，小骰子是否翻倍])]
					int type = 0;
					if (strs.Length > 1)  {  type = Convert.ToInt32(strs[1]); }
					if (type == 0 && strs.Length > 3)
					{
						var index = Convert.ToInt32(strs[2]);
						var diceNumber = Convert.ToInt32(strs[3]);
						hme.dinnerParty.CompleteTaskGm(index, diceNumber);
					}

					if (type == 1 && strs.Length > 2)
					{
						var index = Convert.ToInt32(strs[2]);
						var rewardIndex = Convert.ToInt32(strs[3]);
						hme.dinnerParty.GetScoreReward(index, rewardIndex, null);
					}
		            break;
	            }
	            // Repeats a winning level result count times.
	            case "lsw":
	            {
		            if (strs.Length > 1)
		            {
			            var count = Convert.ToInt32(strs[1]);
			            for (int i = 0; i < count; i++)
			            {
				            hme.lastWin.levelResult(true);
			            }
		            }

		            break;
	            }
	            // The first argument picks a sub-action: 0 unlock block, 1 unlock area, 2 buy
	            // item, 3 buy skin, 4 buy every decorate item up to its buy limit, 5 place an item
	            // at two coordinates, 6 remove an item from an area.
	            case "deco":
	            {
		            int type = 0;
		            if (strs.Length > 1)  {  type = Convert.ToInt32(strs[1]); }
		            
		            if (type == 0 && strs.Length > 2)
		            {
			            var blockId = Convert.ToInt32(strs[2]);
			            hme.decorate.unlockBlock(blockId);
		            }
			            
		            
		            if (type == 1 && strs.Length > 2)
		            {
			            var areaId = Convert.ToInt32(strs[2]);
			            hme.decorate.UnlockArea(areaId);
		            }
		            
		            if (type == 2 && strs.Length > 3)
		            {
			            var decoItemID = Convert.ToInt32(strs[2]);
			            var decoItemIndex = Convert.ToInt32(strs[3]);
			            hme.decorate.BuyItem(decoItemID, decoItemIndex);
		            }
		            
		            if (type == 3 && strs.Length > 3)
		            {
			            var decoItemID = Convert.ToInt32(strs[2]);
			            var skinID = Convert.ToInt32(strs[3]);
			            hme.decorate.BuySkinItem(decoItemID, skinID);
		            }
			            
		            if (type == 4)
		            {
			            foreach (var oneData in GDecorateItemConfig.getGDic())
			            {
				            hme.decorate.BuyItem(oneData.id, oneData.buyLimit);
			            }
		            }
			            
		            if (type == 5 && strs.Length > 6)
		            {
			            var areaId = Convert.ToInt32(strs[2]);
			            var decoItemID = Convert.ToInt32(strs[3]);
			            var itemId = Convert.ToInt32(strs[4]);
			            var pos1 = Convert.ToInt32(strs[5]);
			            var pos2 = Convert.ToInt32(strs[6]);
			            DecorateItemPosData data = new DecorateItemPosData { itemId = itemId, pos = new int[2] };
			            data.pos[0] = pos1;
			            data.pos[1] = pos2;
			            hme.decorate.Decorate(areaId, decoItemID, data);
		            }
			            
		            if (type == 6 && strs.Length > 3)
		            {
			            var areaId = Convert.ToInt32(strs[2]);
			            var itemId = Convert.ToInt32(strs[3]);
			            IntList posData = new IntList();
			            posData.add(itemId);
			            hme.decorate.UnDecorate(areaId, posData);
		            }

		            break;
	            }
	            // Autoplays main levels until the normal level exceeds param2. For example,
	            // "aplmain 1 50" at level 51 turns autoplay off, marks the user EXILE_ONLY_USER
	            // and clears the command; below that it turns autoplay on at a 500 interval. A
	            // start value above the target clears the command immediately.
	            case "aplmain":
	            {
		            int param1 = -1;
		            int param2 = -1;
		            if (strs.Length > 1) { param1 = Convert.ToInt32(strs[1]); }
		            if (strs.Length > 2) { param2 = Convert.ToInt32(strs[2]); }
		            if (param2 != -1 && param1 > param2)
		            {
			            _curCMD = "";
			            return;
		            }
		            if (param2 != -1 && hme.hrole.getNormalLeveLevel() > param2)
		            {
			            BaseSetting.useAutoPlayMainLevel = false;
			            _curCMD = "";
			            hme.hsystem.refreshGMType(TestDataCenter.GM_TYPE.EXILE_ONLY_USER);
			            BaseSetting.useAutoPlayMainLevelInterval = 1000;
			            return;
		            }
		            if (checkEnd)
		            {
			            return;
		            }
		            BaseSetting.useAutoPlayMainLevel = true;
		            hme.hsystem.refreshGMType(TestDataCenter.GM_TYPE.IS_GM_USER);
		            BaseSetting.useAutoPlayMainLevelInterval = 500;
		            if (HGameC.scene.isSceneID(ViewNameIds.MainLevel_ID))
		            {
			            HGameUI.gameOuter.OnPlayClickToOut();
		            }

		            break;
	            }
	            // Argument md defaults to 1. openlvl must lie in [startLv, finishLv) and toLv in
	            // (startLv, finishLv], with openlvl ≤ toLv; for startLv 10 and finishLv 20,
	            // "apldlc 1 10 20" passes while "apldlc 1 20" fails. Autoplay stops once the DLC
	            // level id reaches toLv.
	            case "apldlc":
	            {
		            int md = 1;
		            int openlvl = -1;
		            int toLv = -1;
		            if (strs.Length > 1) { md = Convert.ToInt32(strs[1]); }
		            if (strs.Length > 2) { openlvl = Convert.ToInt32(strs[2]); }
		            if (strs.Length > 3) { toLv = Convert.ToInt32(strs[3]); }

		            var dlcBuildingConfigDO = GDlcBuildingConfig.getG(md);
		            if (dlcBuildingConfigDO == null)
		            {
			            _curCMD = "";
			            return;
		            }
					
		            if (openlvl != -1)
		            {
			            if (openlvl < dlcBuildingConfigDO.startLv || openlvl >= dlcBuildingConfigDO.finishLv)
			            {
				            _curCMD = "";
				            return;
			            }
		            }

		            if (toLv != -1)
		            {
			            if (openlvl > toLv)
			            {
				            _curCMD = "";
				            return;
			            }

			            if (toLv <= dlcBuildingConfigDO.startLv || toLv > dlcBuildingConfigDO.finishLv)
			            {
				            _curCMD = "";
				            return;
			            }
		            }

		            if (toLv != -1 &&
		                hme.dlc.getDlcData(md).lvId >= toLv)
		            {
			            BaseSetting.useAutoPlayMainLevel = false;
			            _curCMD = "";
			            hme.hsystem.refreshGMType(TestDataCenter.GM_TYPE.EXILE_ONLY_USER);
			            BaseSetting.useAutoPlayMainLevelInterval = 1000;
			            return;
		            }
		            
		            if(checkEnd)
		            {
			            return;
		            }

		            BaseSetting.useAutoPlayMainLevel = true;
		            hme.hsystem.refreshGMType(TestDataCenter.GM_TYPE.IS_GM_USER);
		            BaseSetting.useAutoPlayMainLevelInterval = 500;
		            if (HGameC.scene.isSceneID(ViewNameIds.MainLevel_ID) && Singleton<DlcControl>.Instance.isInDlc)
		            {
			            HGameUI.gameOuter.OnPlayClickToOut();
		            }

		            break;
	            }
	            // The argument is a percentage clamped to 10..1000, giving a time scale of
	            // 0.1..10. The default 200 gives 2.0, and "timeScale 5" becomes 10, which gives
	            // 0.1. The command is cleared so checkEnd re-checks do not apply it again.
	            case "timeScale":
	            {
		            int scaleValue = 200; //[1, 10]
		            if (strs.Length > 1)
		            {
			            scaleValue = Convert.ToInt32(strs[1]);
		            }
		            if (scaleValue < 10)
		            {
			            scaleValue = 10;
		            }
		            if (scaleValue > 1000)
		            {
			            scaleValue = 1000;
		            }
		            UnityEngine.Time.timeScale = scaleValue / 100f;
		            _curCMD = "";
		            break;
	            }
	            // Any second token hides the outer UI by setting a CanvasGroup alpha to 0.
	            // Prosperity is raised to the highest configured id. The command stays in _curCMD
	            // so onTick500 keeps driving tasks.
	            case "autoMainTask":
	            {
		            BaseSetting.useAutoMainTask = true;
		            if (strs.Length > 1)
		            {
			            var canvasGrp = HGameUI.gameOuter.gameObject.GetComponent<UnityEngine.CanvasGroup>();
			            if (canvasGrp == null)
			            {
				            canvasGrp = HGameUI.gameOuter.gameObject.AddComponent<UnityEngine.CanvasGroup>();
			            }
			            canvasGrp.alpha = 0;
		            }
		            
		            GProsperityConfig.getGDic(HGameC.player.hrole.getNewAbnTestType()).forEachValue((v) =>
		            {
			            if (hme.building.getHPartData().curProsperityLv < v.id)
			            {
				            hme.building.getHPartData().curProsperityLv = v.id;
			            }
		            });

		            break;
	            }
	            case "cccc":
	            {
		            HGameC.checkConfig.check(strs);
		            break;
	            }
	            // An argument of "1" keeps the default (device uuid or "visitor"); other values
	            // override it. The reset flag is saved before the platform is stored.
	            case "recoverVisitorUser":
	            case "rvtu":
	            {
		            MainC.save.setBool(TriPeaks.Global.ConstData.USER_UID_RESET, true);
		            string uuid = GamePlus.utils.DeviceUtils.GetUuid();
		            string pt = "visitor";
		            if (strs.Length > 1 && !strs[1].Equals("1"))
		            {
			            uuid = strs[1];
		            }

		            if (strs.Length > 2 && !strs[2].Equals("1"))
		            {
			            pt = strs[2];
		            }
		            
		            HGameC.loginController.saveLocalPlatform(uuid, pt, true);
		            break;
	            }
	            case "rci":
	            {
		            Tripeaks.Utils.StoreUtil.ClearLocalChargeInfo();
		            break;
	            }
	            case "cancleLogValid":
	            {
		            cancleLogValid = true;
		            break;
	            }
	            // Requires exactly ten tokens. It logs the milliseconds since the previous "ac"
	            // run, at error level above 500, then records now and forwards the whole command
	            // line to the server.
	            case "ac": //android test sdk c#端数据采集测试用
	            {
		            if (strs.Length != 10)
			            break;
		            
		            if (!_cmdArgs.contains(command))
		            {
			            _cmdArgs.put(command, new SMap<string, string>());
		            }

		            var cArgs = _cmdArgs.get(command);
		            string timeKey = "timeKey";
		            long now = me.getTimeMillis();
		            if (cArgs.contains(timeKey))
		            {
			            var pre = Convert.ToInt64(cArgs.get(timeKey));
			            var dif = now - pre;
			            if (dif > 500)
			            {
				            Ctrl.errorLog("执行时间差", dif, "ms");
			            }
			            else
			            {
				            Ctrl.log("执行时间差", dif, "ms");
			            }
		            }
		            
		            cArgs.put(timeKey, now.ToString());
		            ClientGMRequest.create(_curCMD).send();
		            break;
	            }

	            // Passes tokens 1 and 2 as integers to the merge task GM helper.
	            case "cdpmct"://DinnerPartyMerge
	            {
		            hme.dinnerPartyMerge.CompleteTaskGm(Convert.ToInt32(strs[1]), Convert.ToInt32(strs[2]));
		            break;
	            }
	            case "threeClear":  // threeClear 1
	            {
		            HGameUI.threeClearMain.show(Convert.ToInt32(strs[1]));
		            break;
	            }
            }
        }
        catch (Exception e)
        {
	        Ctrl.errorLog(e.Message,e.StackTrace);
        }
    }

    /** 0.5秒一次心跳 */
    private void onTick500(int delay)
    {
	    if (!_onTick500TimePassData.isOver())
	    {
		    return;
	    }
	    
	    if (StringUtils.isNullOrEmpty(_curCMD))
		    return;

	    string[] strs = StringUtils.split(_curCMD, ' ');
	    if (strs.Length == 0)
		    return;

	    string command = strs[0];

	    try
	    {
		    if (command == "autoMainTask" && !Singleton<BuildingTaskActionController>.Instance.isInTask)
		    {
			    if (HGameUI.awesomeItem.isShow)
			    {
				    return;
			    }

			    if (HGameUI.novice.isShow)
			    {
				    return;
			    }

			    if (HGameUI.buySkin.isShow)
			    {
				    return;
			    }

			    _onTick500TimePassData.reStart();
			    
			    var curTasks = hotfix.BuildingTaskUtil.CurBuildingTasks;
			    if (curTasks.Count > 0)
			    {
				    var task = curTasks[0];
				    // The accepted-task map gives which owner step of the task is current; the
				    // same index selects the building, NPC, dialog and action.
				    int index = hme.building.getHPartData().acceptTasks.get(task.id);
				    if (task.owners[index].key == 1)
				    {
					    var buildingEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(task.buildingID2s[index], task.owners[index].value);
					    if(buildingEntity == null)
					    {
						    return;
					    }
					    Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(buildingEntity.Anchor.transform.position);
				    }
				    else if(task.owners[index].key == 2)
				    {
					    CharaterEntity npcEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(task.owners[index].value);
					    if(npcEntity == null)
					    {
						    return;
					    }
					    
					    // The camera target is shifted right by a fixed offset and pulled back
					    // along forward by a vertical distance divided by the tangent of a fixed
					    // angle.
					    var detraY = UnityEngine.Mathf.Abs(npcEntity.transform.position.y - 43.3f + BuildNewConst.BuildTaskRoleUpOffsetY);
					    var moveTarget = npcEntity.transform.position + UnityEngine.Vector3.right * BuildNewConst.BuildTaskRoleUpOffsetX - detraY / UnityEngine.Mathf.Tan(0.5235988f) * UnityEngine.Vector3.forward ;
					    
					    Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(moveTarget);
				    }
				    
				    // Runs 1500 ms after the camera move is issued and reads the task index again
				    // at that time. Setting isInTask here blocks onTick500 until the controller
				    // clears it.
				    TimeDriver.instance.setTimeOut(() =>
				    {
					    HGameUI.sceneTips.StartTask();
					    //启动剧情
					    int taskIndex = hme.building.getHPartData().acceptTasks.get(task.id);
					    if (taskIndex < task.joinNpcIds.Length)
					    {
						    var npcArray = task.joinNpcIds[taskIndex];
						    Singleton<CharaterControlProxy>.Instance.StartDialog(npcArray);
					    }
					    
					    //关闭主界面的UI
					    Tripeaks.Utils.WinManager.Instance.CloseAll();
				    
					    //强制关闭镜头移动
					    Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
					    
					    Singleton<BuildingTaskActionController>.Instance.isInTask = true;
					    
					    //执行建筑主线任务
					    if (taskIndex < task.taskActionId.Length)
					    {
						    Singleton<BuildingTaskActionController>.Instance.Excute(task.taskActionId[taskIndex], (id)=>
						    {
							    hotfix.BuildingTaskUtil.ToExecuteTask(task, taskIndex, false);
						    }, false);
					    }
					    else
					    {
						    hotfix.BuildingTaskUtil.ToExecuteTask(task, taskIndex, false);
					    }
				    }, 1500);
			    }
		    }
	    }
	    catch (Exception)
	    {
	    }
    }

    /// <summary>
    /// Does nothing unless the global flag is on. Two chained loads run: the first returns the
    /// public address as text, and the second fetches JSON for that address and copies its "addr"
    /// field into region. Any failure is swallowed and leaves the earlier values.
    /// </summary>
    public void refreshInternetIP()
    {
	    if (!GGlobal.needLoginRefreshInternetIP)
	    {
		    return;
	    }
	    try
	    {
		    var loader = new ShineLoader();
		    loader.setCompleteCall(() =>
		    {
			    try
			    {
				    internetIP = loader.getText();
				    ShineLoader addressLoader = new ShineLoader();
				    addressLoader.setCompleteCall(()=>
				    {
					    try
					    {
						    var dict = (Dictionary<string, object>) Json.Deserialize(addressLoader.getText());
						    if (dict != null && dict.ContainsKey("addr"))
						    {
							    region = (string) dict["addr"];
						    }
					    }
					    catch (Exception)
					    {
					    }
				    });
				    addressLoader.loadFromNet("http://whois.pconline.com.cn/ipJson.jsp?ip="+internetIP+"&json=true");
			    }
			    catch (Exception)
			    {
			    }
		    });
		    loader.loadFromNet("http://icanhazip.com");
	    }
	    catch (Exception)
	    {
	    }
    }

    //生命周期延续版本开始
    public void RefreshTodayFirstLoginTime(bool isDaily = false)
    {
	    long now = DateControl.getTimeMillis();
	    if (isDaily)
	    {
		    now = this.getPartData().nextDailyTime - 86400000L;
	    }
	    
	    long fromRecord = HGameC.playerSave.getStringLong(TriPeaks.Global.ConstData.TODAY_FIRST_LOGIN);
	    if (fromRecord < 0)
	    {
		    HGameC.playerSave.setStringLong(TriPeaks.Global.ConstData.TODAY_FIRST_LOGIN, now);
		    return;
	    }
	    
	    if (!TimeUtils.isSameDay(fromRecord, now))
	    {
		    fromRecord = now;
		    HGameC.playerSave.setStringLong(TriPeaks.Global.ConstData.TODAY_FIRST_LOGIN, now);
		    hme.dispatch(GameEventType.OnTodayFirstLoginTimeReset);
		    HGameC.cardRestore.ClearDailyTriggerTimeLimit();
		    Singleton<Klondike.KlondikeRestoreControl>.Instance.ClearDailyTriggerTimeLimit();
	    }
    }
    //生命周期延续版本结束
    
    public string getRegion()
    {
	    if (region != "")
	    {
		    return internetIP + "," + region;
	    }
	    return System.Globalization.RegionInfo.CurrentRegion.ToString();
    }

    /// <summary>
    /// Two lines, app version then resource version, shown in red for non-release builds when
    /// haveColor is true.
    /// </summary>
    public string getVersionStr(bool haveColor = true)
    {
	    var resVersion = ResourceInfoControl.getVersion();
	    var appVersion = ResourceInfoControl.getPackVersionData();
	    string version = "";

	    version = "App v" + appVersion.version;
	    version += "\n Res v" + resVersion.version;
	    if (!appVersion.isRelease & haveColor)
	    {
		    version = StringUtils.getColorStr(version, "#ff0000");
	    }
	    return  version;
    }

#region 大R测试用数据统计
	/// <summary>
	/// Counts recorded daily login times between 1 and nearestDays days before now; today (distance
	/// 0) is not counted. For example, records 0, 2 and 5 days ago with nearestDays 3 give 1.
	/// </summary>
	public int getNearestLoginTimes(int nearestDays)
	{
		int loginTimes = 0;
        long now = me.getTimeMillis();

		_d.loginRecordSet.forEachS(v =>
		{
			int days = TimeUtils.getDisBetweenDay(v, now);
			if (days <= nearestDays && days>0)
			{
				loginTimes++;
			}
		});
		
        return loginTimes;
    }

	public bool hasReturnReward()
    {
	    return _d.returnReward.hasReturnReward;
    }

	/// <summary>
	/// Starts the welcome-back gift at most once: it exits if the gift has started, a reward is
	/// pending, or no reward id is set. The trigger is either delayTime seconds after returnTime
	/// or, when there is no delay, enough wins since returnTime. Setting giftStartTime blocks later
	/// calls.
	/// </summary>
	public void levelResult()
	{
		var curData = _d.returnReward;
		if (curData.giftStartTime != -1)
		{
			return;
		}

		if (curData.hasReturnReward)
		{
			return;
		}

		if (curData.returnRewardID <= 0)
		{
			return;
		}
		
		GWelcomeBackConfig cfg = GWelcomeBackConfig.getG(curData.returnRewardID);
		long now = DateControl.getTimeMillis();
		
		if (cfg.delayTime > 0)
		{
			if (curData.returnTime + cfg.delayTime * 1000 <= now)
			{
				curData.giftStartTime = now;
				if (hme.operationsActivity1.CheckWelcomeBackGiftPackOpen())
				{
					HGameC.playerUtil.OpenWelcomeBackGiftPackUI();
				}
			}
		}
		else if (cfg.levelLevelTimes > 0)
		{
			// Wins of both record types since returnTime are added together before comparing with
			// the configured count.
			int time = getRecentRecordDataIntValue(RecentRecord.TYPE.LEVEL_VEST_WIN, curData.returnTime); //目前有些免输不加入该表，所以最好加上下一项
			time += getRecentRecordDataIntValue(RecentRecord.TYPE.LEVEL_WIN, curData.returnTime);
			if (time >= cfg.levelLevelTimes)
			{
				curData.giftStartTime = now;
				if (hme.operationsActivity1.CheckWelcomeBackGiftPackOpen())
				{
					HGameC.playerUtil.OpenWelcomeBackGiftPackUI();
				}
			}
		}
	}

	/// <summary>
	/// Only clears the pending flag; it grants no items here.
	/// </summary>
	public void GetReturnReward() //点击领取奖励按钮
	{
		var curData = _d.returnReward;
		curData.hasReturnReward = false;
	}

	/// <summary>
	/// Adds value to today's float total for the type, starting from value when the type has no
	/// entry yet.
	/// </summary>
	public void recordIntFloat(int type, float value)
	{
		RecentRecordData recentRecordData = getRecentRecordData();
        if (recentRecordData.typeFloatMap.contains(type))
        {
	        value += recentRecordData.typeFloatMap.get(type);
        }
        recentRecordData.typeFloatMap.put(type, value);
	}

	/// <summary>
	/// Adds value to today's int total for the type.
	/// </summary>
	public void recordIntInt(int type, int value)
    {
	    RecentRecordData recentRecordData = getRecentRecordData();
	    recentRecordData.typeIntMap.put(type, value + recentRecordData.typeIntMap.get(type));
	}
	
	/// <summary>
	/// Sums the type across day buckets 0..nearestDays days old, today included. The float version
	/// below uses daysDiff &gt; 0, so it leaves today out.
	/// </summary>
	public int getRecentRecordDataIntValue(int type, int nearestDays)
	{
		int value = 0;
		long today = DateControl.getTodayDailyTime();
		_d.recentRecordMap.forEach((k, v) =>
		{
			int daysDiff = TimeUtils.getDisBetweenDay(k, today);
			if (daysDiff <= nearestDays && daysDiff >= 0)
			{
				value += v.typeIntMap.get(type);
			}
		});
		return value;
    }

	public float getRecentRecordDataFloatValue(int type, int nearestDays)
	{
		float value = 0;
		long today = DateControl.getTodayDailyTime();
		_d.recentRecordMap.forEach((k, v) =>
		{
			int daysDiff = TimeUtils.getDisBetweenDay(k, today);
			if (daysDiff <= nearestDays && daysDiff > 0)
			{
				value += v.typeFloatMap.get(type);
			}
		});
		return value;
	}

	/// <summary>
	/// Converts a timestamp into a day count. A returnTime three days ago gives nearestDays 3,
	/// covering buckets from that day up to today.
	/// </summary>
	public int getRecentRecordDataIntValue(int type, long tarTime)
	{
		return getRecentRecordDataIntValue(type, TimeUtils.getDisBetweenDay(tarTime, DateControl.getTimeMillis()));
	}

	public float getRecentRecordDataFloatValue(int type, long tarTime)
	{
		return getRecentRecordDataFloatValue(type, TimeUtils.getDisBetweenDay(tarTime, DateControl.getTimeMillis()));
	}

	/// <summary>
	/// Buckets are keyed by today's daily time and created on first use with initDefault, so
	/// callers always receive a bucket.
	/// </summary>
	private RecentRecordData getRecentRecordData()
	{
		long today = DateControl.getTodayDailyTime();
        if (!_d.recentRecordMap.contains(today))
        {
	        RecentRecordData curData = new RecentRecordData();
	        curData.initDefault();
	        _d.recentRecordMap.put(today, curData);
        }
        return _d.recentRecordMap.get(today);
    }
#endregion

	/// <summary>
	/// Persists the GM type to PlayerPrefs and refreshes the analytics test property after the base
	/// update.
	/// </summary>
	public override void refreshGMType(int type)
	{
		base.refreshGMType(type);
		UnityEngine.PlayerPrefs.SetInt("gmType", type);
		HGameC.playerUtil.ThinkDataUpdateProperty("is_test");
	}

	/// <summary>
	/// Runs on each detected day rollover and returns early if the last logout was on the same day.
	/// The streak grows only when the previous streak day was exactly one day ago; for example, a
	/// gap of 2 days resets it to 1. totalLogin rises on every counted day.
	/// </summary>
	private void checkLogin()
    {
        if (TimeUtils.isSameDay(_d.logoutDate, me.getTimeMillis()))
        {
            return;
        }

        _d.totalLogin++;

        if (TimeUtils.getDisBetweenDay(_d.lastContinueLoginDate, me.getTimeMillis()) == 1)
        {
            _d.nowContinueLoginTimes++;
        }
        else
        {
            _d.nowContinueLoginTimes = 1;
        }

        _d.lastContinueLoginDate = me.getTimeMillis();

        HGameC.playerUtil.ThinkDataUpdateProperty("continue_days");
        HGameC.playerUtil.ThinkDataUpdateProperty("register_days");
        HGameC.playerUtil.ThinkDataUpdateProperty("active_days");
    }
	
	/// <summary>
	/// Adds the time since the last baseline to both active-time totals, then moves the baseline to
	/// now. For example, logging in at 1000 and calling at 61000 adds 60000 ms, and a second call
	/// at 62000 adds only 1000.
	/// </summary>
	public void UpdateActiveTime()
	{
		var now = DateControl.getTimeMillis();
		var add = now - loginTime;
		_d.activeTime += add;
		_d.accActiveTime += add;
		loginTime = now;

		if (GGlobal.thinkDataHistoryEvent)
		{
			GamePlus.manager.SdkMnager.thinkData.UserSet("history_online_time", (object) HGameC.playerUtil.GetHistoryOnlineTime());
		}
	}
}
