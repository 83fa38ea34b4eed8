/*
 * Keeps the player's bag in step with usage counters, analytics properties, red-point flags and
 * item-gain popups, and offers offline variants of use, remove and add. setMe and setData must run
 * first, because every handler reads hme or _d. construct subscribes three handlers: ItemChange
 * and CurrencyUpdate update red-point state, and AddItemNotice runs checkItemTool, then LogRward,
 * then doAddItemNotice. Gains whose way is ADDITEM_WAY_USE are buffered in useList and merged
 * behind a short timeout. onSecond clears the per-day counters when the daily reset time moves
 * forward. _operationsActivity1Id is set from outside and used once by the next gift-pack reward
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ShineEngine;
using src.hotfix.logUtils;
using TriPeaks.Global;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using PeltaLor.utils;
using PeltaLor.Analysis;
using UnityEngine;
using Shine;


/// <summary>
/// Extends SingleBagPart: most members are overrides or hooks of the base bag flow; the offline
/// helpers change the local bag and queue matching offline works on GameC.offline.
/// </summary>
public class HBagPart:SingleBagPart
{
	/// <summary>
	/// The HBagPartData cast made in setData; holds the lifetime and per-day use and removal
	/// counters, plus exchange counts per exchange id.
	/// </summary>
	private HBagPartData _d;
	
	/// <summary>
	/// The same object as the base player, typed as HPlayer in setMe so feature modules such as
	/// hbag, hrole and gridTask can be reached.
	/// </summary>
	public HPlayer hme;
	
	public SList<ItemData> RewardItemList;
	
	/// <summary>
	/// Buffers items gained with way ADDITEM_WAY_USE until the delayed notice in onAddItemNotice
	/// fires and merges them by id.
	/// </summary>
	private SList<ItemData> useList=new SList<ItemData>();
	
	//延迟道具信息
	private int _useTimeIndex=-1;
	
	/// <summary>
	/// -1 until the first onSecond tick stores the next daily reset time; later ticks compare
	/// against it to detect a day change.
	/// </summary>
	private long _nextDailyTime=-1L;

	/// <summary>
	/// The cast throws if the player is not an HPlayer, so this part only works on HPlayer
	/// instances.
	/// </summary>
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	/// <summary>
	/// The data comes from createPartData below, which builds an HBagPartData, so this cast matches
	/// that factory.
	/// </summary>
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(HBagPartData)data;
	}
	
	/// <summary>
	/// Each handler casts its payload: ItemChange carries an int item id, CurrencyUpdate an int
	/// currency type, and AddItemNotice an SMap with "list" and "way" keys.
	/// </summary>
	public override void construct()
	{
		base.construct();
		
		me.addListener(GameEvent.ItemChange, onItemRefresh);
		me.addListener(GameEvent.AddItemNotice, onAddItemNotice);
		me.addListener(GameEvent.CurrencyUpdate,onRefreshCurreny);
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
	}
	
	public override void afterReadData()
	{
		base.afterReadData();
	}
	
	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);
	}

	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}
	
	/// <summary>
	/// Polls the next daily reset time every tick. The first tick only seeds _nextDailyTime, and
	/// later ticks reset the daily counters when the value has moved forward.
	/// </summary>
	public override void onSecond(int delay)
	{
		long nextDailyTime=DateControl.getNextDailyTime();
		
		// With no stored value yet, nothing is reset, so a day change before the first tick is not
		// counted as a rollover here.
		if(_nextDailyTime<=0)
		{
			_nextDailyTime=nextDailyTime;
			return;
		}
		
		// 判断隔天
		if(nextDailyTime>_nextDailyTime)
		{
			_nextDailyTime = nextDailyTime;
			
			DailyRefresh();
		}
	}

	/// <summary>
	/// Empties the per-day use and removal counters, then asks playerUtil to refresh each "today"
	/// analytics property for the permanent and limited variants of the seven tool categories.
	/// </summary>
	private void DailyRefresh()
	{
		_d.todayToolUseTimesMap.clear();
		_d.todayItemRemoveTimesMap.clear();
		// The maps are already cleared before this try, so an exception while refreshing analytics
		// is only logged and does not undo the reset.
		try
		{
			HGameC.playerUtil.ThinkDataUpdateProperty("today_red_black_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_blackhole_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_slot_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_add_five_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_wild_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_undo_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_ticket_use");
			
			HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_red_black_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_blackhole_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_slot_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_add_five_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_wild_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_undo_use");
			HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_ticket_use");
		}
		catch (Exception e)
		{
			Ctrl.errorLog("数数道具打点错误", e);
		}
	}
	
    /// <summary>
    /// Does not call the base method; it only re-dispatches the result on GGameC.player as an
    /// object array of id, num and result for listeners of FuncUsePropResult.
    /// </summary>
    public override void useItemResult(int id,int num,bool result)
    {
        GGameC.player.dispatch(GameEvent.FuncUsePropResult,new object[]{id,num,result});
    }

    /// <summary>
    /// After the base use, num is added to both the lifetime and today counters for this id, and
    /// the quest system gets a UsePropCount event with id and num.
    /// </summary>
    protected override void onItemUse(int id, int num, ItemData itemData, UseItemArgData arg)
    {
	    base.onItemUse(id, num, itemData, arg);
	    
	    _d.toolUseTimesMap.addValue(id,num);
	    _d.todayToolUseTimesMap.addValue(id,num);
	    
	    //记录货币任务使用次数
	    me.quest.taskEvent(TaskConditionType.UsePropCount,new int[]{id,num});
    }
    
    /// <summary>
    /// Server-driven uses update the same two counters as onItemUse, but no UsePropCount quest
    /// event is sent from here.
    /// </summary>
    public override void toUseItemFromServer(int id, int num, int way)
    {
	    base.toUseItemFromServer(id, num, way);
	    
	    _d.toolUseTimesMap.addValue(id,num);
	    _d.todayToolUseTimesMap.addValue(id,num);
    }

    /// <summary>
    /// Runs on ItemChange with an item id. Items with no functionId use the bag state flag and the
    /// BACK red point; others use the token state flag and the SHOP red point.
    /// </summary>
    protected virtual void onItemRefresh(object obj)
    {
        int itemId = (int)obj; 
        GItemConfig itemConfig = GItemConfig.getG(itemId);
        string statue =  itemConfig.functionId.Length==0?ConstData.BAG_ITEM_STATE:ConstData.BAG_TOKEN_STATE;
        int redPointId = itemConfig.functionId.Length==0?RedPointConfig.BACK:RedPointConfig.SHOP;
        // Items whose first use action is ADD_PROGRESS are left out of red-point and timestamp
        // tracking entirely.
        if(itemConfig.useActions.Length > 0 && itemConfig.useActions[0].Length > 0 && itemConfig.useActions[0][0] == ClientActionType.ADD_PROGRESS)
        {
	        return;
        }
        // A positive count stores the local add time under a per-item key; a count of zero removes
        // that key and refreshes the red point.
        long itemNum = this.getItemNum(itemId);
        if(itemNum>0)
        {
            MainC.save.setString(ConstData.ITEM_ADD_TIME + itemId.ToString(), TimeUtil.GetLocalTss());
            // The flag only goes from false to true here, so once set it stays set until something
            // else clears it.
            if(!HGameC.playerSave.getBool(statue))
            {
                int intItemNum;
                // TryParse leaves intItemNum at 0 when the saved count is missing or not a number.
                // Example: saved "3" and itemNum 5 gives 5 > 3, so the flag is set and the red
                // point refreshed.
                Int32.TryParse(HGameC.playerSave.getString(ConstData.BAG_ITEM_COUNT+itemId.ToString()), out intItemNum);
                //道具数量增加开启红点
                if(itemNum>intItemNum)
                {
                    HGameC.playerSave.setBool(statue,true);
                    GameC.redPoint.refreshOne(redPointId); 
                    
                }
            }
        }else
        {
            MainC.save.removeString(ConstData.ITEM_ADD_TIME+itemId.ToString());
            GameC.redPoint.refreshOne(redPointId);
        }
    }
    
    /// <summary>
    /// Same red-point logic as onItemRefresh, but for currencies: it looks up the item bound to the
    /// currency type and always uses the token flag and the SHOP red point.
    /// </summary>
    protected virtual void onRefreshCurreny(object args)
    {
        int currencyType=(int)args;
        GItemConfig itemConfig=GItemConfig.getG(CurrencyConfig.get(currencyType).bindItemID);
        //未绑定道具
        if(itemConfig.functionId.Length==0)
        {
            // A bound item with no functionId is skipped, so only currencies tied to a function
            // item affect the red point.
            return;
        }
        int itemId=itemConfig.id;
        // The role's currency amount is cast to int before it is compared with the saved count
        // string.
        int itemNum=(int)hme.hrole.getCurrency(currencyType);
        
        if(itemNum>0)
        {
            MainC.save.setString(ConstData.ITEM_ADD_TIME + itemId.ToString(), TimeUtil.GetLocalTss());
            if(!HGameC.playerSave.getBool(ConstData.BAG_TOKEN_STATE))
            {
                int intItemNum;
                Int32.TryParse(HGameC.playerSave.getString(ConstData.BAG_ITEM_COUNT+itemId.ToString()), out intItemNum);
                //道具数量增加开启红点
                if(itemNum>intItemNum)
                {
                    HGameC.playerSave.setBool(ConstData.BAG_TOKEN_STATE,true);
                    GameC.redPoint.refreshOne(RedPointConfig.SHOP);
                }
            }
        }
        else
        {
            MainC.save.removeString(ConstData.ITEM_ADD_TIME + itemId.ToString());
            GameC.redPoint.refreshOne(RedPointConfig.SHOP);
        }
    }
    
    /// <summary>
    /// Applies side effects to feature modules for each gained item whose first use action has a
    /// matching type. Action arity is checked before indexing, and the amount is action[2] times
    /// the item count.
    /// </summary>
    void checkItemTool(SList<ItemData> list)
    {
	    for(int i=0;i<list.length();i++)
	    {
		    ItemData itemData=list.get(i);
		    GItemConfig config=GItemConfig.getG(itemData.id);
		    if(config.useActions != null && config.useActions.Length > 0 && config.useActions[0].Length > 0)
		    {
			    int[] singleAction = config.useActions[0];
			    int ctype = singleAction[0];
			    if (ctype == ClientActionType.UNLOCK_GRID_SCORE)
			    {
				    if (singleAction.Length == 3)
				    {
					    int gridID = singleAction[1];
					    // Example: action {UNLOCK_GRID_SCORE, StarBattle, 50} with num 3 adds 150
					    // to that board's totalScore.
					    int addValue = (int)(singleAction[2] * itemData.num);
					    // Only the StarBattle board is handled, and only when the rank data
					    // already has an entry for it; other grid ids are ignored.
					    if (gridID == TriPeaks.Global.ConstData.BoardId.StarBattle)
					    {
						    IntObjectMap<WinningStreakRankData> data = hme.winningStreakRank.getHPartData().funcDataMap;
						    if (data.contains(gridID))
						    {
							    var rankConfig = data.get(gridID);
							    // The score before the addition is kept so LogScorePhaseFinish
							    // receives both the old and the new totals.
							    var curScore = rankConfig.totalScore;
							    rankConfig.totalScore += addValue;
							    hme.winningStreakRank.LogScorePhaseFinish(gridID,curScore,rankConfig.totalScore);
							    me.dispatch(GameEvent.RefreshWinningStreakRound);
						    }
					    }
				    }
			    }
			    else if(ctype == ClientActionType.DECORATE_TOKEN)
			    {
				    if(singleAction.Length == 2)
				    {
					    // For decorate tokens action[1] is passed as the target and the item count
					    // unchanged, with no multiplier.
					    hme.decorate.addItem(singleAction[1],itemData.num);
				    }
			    }
			    else if(ctype == ClientActionType.ANNIVERSARY_TASK_ITEM)
			    {
				    if(singleAction.Length == 3)
				    {
					    var taskId=singleAction[1];
					    int addValue = (int)(singleAction[2] * itemData.num);
					    hme.anniversary.addScore(taskId, addValue);
				    }
			    }
			    else if(ctype == ClientActionType.BOARD_GAME_ADD_CARD_NUM)
			    {
				    if(singleAction.Length == 3)
				    {
					    var boardId=singleAction[1];
					    int addValue = (int)(singleAction[2] * itemData.num);
					    hme.boardGame.addHandCard( boardId, addValue);
				    }
			    }
			    else if (ctype == ClientActionType.ADD_DOUBLE_CREDIT) //消耗16K双倍币道具
			    {
				    if(singleAction.Length == 3)
				    {
					    // For double-credit items only the config id is logged; the action's
					    // values are not read.
					    hme.treasureHunt2.Log_doublecredit_get(config.id);
				    }
			    }
			    else if(ctype==ClientActionType.ADD_GRID_TASK_SCORE)
			    {
				    if(singleAction.Length==3)
				    {
					    var boardId=singleAction[1];
					    int addValue=(int)(singleAction[2]*itemData.num);
					    // Same scaling as the other three-value actions: action[2] times the item
					    // count, added to the grid task score of board action[1].
					    hme.gridTask.addScore(boardId,addValue);
				    }
			    }
		    }
	    }
    }
    
    /// <summary>
    /// Handles AddItemNotice. checkItemTool runs before LogRward, so feature-side effects apply
    /// even when the popup is suppressed; LogRward returning true ends handling.
    /// </summary>
    private void onAddItemNotice(object obj)
    {
	    SMap<string, object> smap = (SMap<string, object>) obj;
	    SList<ItemData> list = (SList<ItemData>) smap.get("list");
	    //没有道具数据，数据异常
	    if(list  == null)
	    {
		    // A payload without a "list" entry produces no side effects, no logging and no popup.
		    return;
	    }
	       
	    int way=(int)smap.get("way");
	    
	    //背包增加道具检测工具触发
	    checkItemTool(list);
	    
	    if(LogRward(way, list))
	    {
		    return;
	    }
	    
	    // Use gains are debounced: each notice restarts a 10-unit timeout, so notices [A×1] then
	    // [A×2, B×1] arriving within the window produce one popup with A×3 and B×1.
	    if(way == ConstData.ADDITEM_WAY_USE)
	    {
		    useList.addAll(list);
		    // Cancelling the pending timeout keeps at most one callback scheduled; -1 marks that
		    // none is pending.
		    if(_useTimeIndex != -1) {
			    TimeDriver.instance.clearTimeOut(_useTimeIndex);
			    _useTimeIndex = -1;
		    }
		    _useTimeIndex = TimeDriver.instance.setTimeOut(()=>{
			    // Sums counts per item id across the buffer, then rebuilds the buffer with one
			    // newly created ItemData per id before passing it to doAddItemNotice.
			    IntIntMap map = new IntIntMap();
			    foreach (var item in  useList)
			    {
				    if (map.contains(item.id))
				    {
					    map[item.id] = map[item.id] + item.num;
				    }
				    else
				    {
					    map.put(item.id, item.num);
				    }
			    }
			    useList.clear();
			    foreach (var e in map.entrySet())
			    {
				    useList.add(hme.hbag.createItem(e.key, e.value));
			    }
			    doAddItemNotice(useList, way);
			    // The buffer is emptied after the notice so the next batch starts from nothing.
			    useList.clear();
		    }, 10);
	    }else
	    {
		    // Any other way empties the buffer, so a timeout still pending then merges an empty
		    // list.
		    this.useList.clear();
		    doAddItemNotice(list, way);
	    }

    }
    
    /// <summary>
    /// Routes a gain to its destination by way, checked in order. Feature modules take the list and
    /// return, many ways show nothing, and the rest fall through to the generic popup at the end.
    /// </summary>
    private void doAddItemNotice(SList<ItemData> list, int way)
    {
	    // Reward-source gains go to the box collection module instead of a popup.
	    if (way == (int)AddItemSource.REWARD)
	    {
		    hme.boxCollect.OnOpenBox(list);
		    return;
	    }
	    if (way == ConstData.ADDITEM_WAY_BURN_CHALLENGE)
	    {
		    return;
	    }
	    if (way == ConstData.ADDITEM_WAY_BURN_CHALLENGE_CARD)
	    {
		    return;
	    }
	    
	    if (way == ConstData.ADDITEM_WAY_GRID_TASK)
	    {
		    // Stored as a clone, so later changes to list, such as clearing useList, do not reach
		    // the grid task module.
		    hme.gridTask.receiveGridScoreReward = list.clone();
		    return;
	    }
	    
	    if (way == ConstData.ADDITEM_WAY_BP || way == ConstData.ADDITEM_WAY_BPPRO)
	    {
		    //战令奖励解锁
		    hme.battlePassPro.CacheBattlePassProReward(list.clone());
		    return;
	    }
	    
	    if (way == ConstData.ADDITEM_WAY_PATH_GRID_TASK)
	    {
		    hme.forestAdventure.receiveGridScoreReward = list.clone();
		    return;
	    }
	    
	    ///////////////////////////////////////////////////////////////////////////////////////////表现
	    //dump抽卡  系统优化调整  
	    if (way == ConstData.ADDITEM_WAY_DUMPLING)
	    {
		    // Dumpling gains use the simple awesome-item window instead of the generic popup.
		    HGameUI.awesomeItemSimple.Open(true,list.clone());
		    return;
	    }
	    
	    //hacker黑客           系统优化调整 不弹窗
	    if(way==ConstData.ADDITEM_WAY_HACKER)
	    {
		    return;
	    }
	    
	    //开蛋游戏
	    if (way == ConstData.ADDITEM_WAY_SMASH_EGG)
	    {
		    return;
	    }
	    
	    //猜颜色游戏  没有弹窗
	    if (way == ConstData.ADDITEM_WAY_GUESS_COLOR)
	    {
		    // Guess-color and dots-and-boxes gains are only logged for analytics; no window opens.
		    PeltaLorLog.Instance.LogReward(list, "guessColor_reward");
		    return;
	    }
	    
	    //连点游戏  没有弹窗
	    if (way == ConstData.ADDITEM_WAY_DOTS_AND_BOX)
	    {
		    PeltaLorLog.Instance.LogReward(list, "dotsBoxes_reward");
		    return;
	    }

	    //抢沙发游戏
	    if (way == ConstData.ADDITEM_WAY_GRAB_SEAT_GAME)
	    {
		    return;
	    }
	    
	    //财富老虎机
	    if (way == ConstData.ADDITEM_WAY_TIGGER_SLOT)
	    {
		    return;
	    }
	    
	    //财富末日
	    if(way == ConstData.ADDITEM_WAY_MONOPOLY)
	    {
		    return;
	    }
	    //背包满，领取成就的弹窗
	    if(way==ConstData.ADD_ITEM_WAY_GET_ACHIEVEMENT_FULL)
	    {
		    return;
	    }
	    //KONa宠物游戏
	    if(way==ConstData.ADDITEM_WAY_KONA_EAT_EGG_COLLECT)
	    {
		    return;
	    }
	    //2048免费游戏合并
	    if(way==ConstData.ADDITEM_WAY_2048_FREE_MERGE)
	    {
		    return;
	    }
	    //求生纸牌
	    if (way == ConstData.ADDITEM_WAY_SOLITIARE)
	    {
		    return;
	    }
	    //海战宠物1个1个领取的
	    if (way == ConstData.ADDITEM_WAY_NAVY_BATTLE_PET)
	    {
		    return;
	    }
	    //kona有新宠登录且在首页，播动画
	    if (way == ConstData.ADDITEM_WAY_KONA_NEW_CHARACTER)
	    {
		    return;
	    }
	    //月签
	    if (way == ConstData.ADD_ITEM_WAY_MONTH_SIGN)
	    {
		    return;
	    }
	    //dice游戏预热新加的方法
	    if (way == ConstData.ADDITEM_WAY_DICE_WARM_UP_MERGE)
	    {
		    return;
	    }
	    if (way == 261)
	    {
		    return;
	    }
	    
	    // This single-item check comes after the silent ways above but before those below, so for
	    // ADD_ITEM_WAY_ONE_PICK, crystal and the later silent ways a lone item found in
	    // GGameItemSortConfig still opens purchaseSuccess.
	    if(list.Count  == 1)
	    {
		    if(GGameItemSortConfig.isContainItemId(list[0].id))
		    {
			    // The third argument is true only when the gain came from the offline free box.
			    HGameUI.purchaseSuccess.show(list.clone(), true, way == ConstData.ADDITEM_WAY_OFFLINE_FREE_BOX);
			    // When purchaseSuccess hides, the coin fly effect plays only if the in-game view
			    // is showing.
			    HGameUI.purchaseSuccess.setHideOverCall(() =>
			    {
				    if(HGameUI.gameInner.isShow)
				    {
					    HGameUI.gameInner.AddDynamicGold();
				    }
			    });
			    return;
		    }
	    }
	    
	    if (way == ConstData.ADD_ITEM_WAY_ONE_PICK)
	    {
		    return;
	    }
	    
	    if(way==ConstData.ADD_ITEM_WAY_CRYSTAl)
	    {
		    return;
	    }

	    //3D预热游戏
	    if(way == ConstData.ADD_ITEM_WAY_WHEEL_FORTUNE3D_MISSON)
	    {
		    return;
	    }
	    // 超大富翁掷骰子游戏
	    if (way == ConstData.ADD_ITEM_WAY_MONOPOLY_ROLL_GAME)
	    {
		    return;
	    }
	    // 股票游戏
	    if (way == ConstData.ADD_ITEM_WAY_BROKER_GAME)
	    {
		    return;
	    }
	    
	    //spring面包师游戏射箭宝箱的奖励
	    if(way==ConstData.ADD_ITEM_WAY_SPRING_BAKER_SHOOT_BOX)
	    {
		    return;
	    }
	    
	    //亿万富翁游戏
	    if (way == ConstData.ADD_ITEM_WAY_BILLIONAIRE)
	    {
		    return;
	    }
	    
	    //刮刮卡游戏
	    if(way == ConstData.ADD_ITEM_WAY_SCRATCH_TICKET)
	    {
		    return;
	    }
		
	    //秋季VIP宠物礼包奖励
	    if(way == ConstData.ADD_ITEM_WAY_AUTUMN_PET_VIP_GAME)
	    {
		    return;
	    }

	    //增加道具  添加弹出动画
	    if (way == ConstData.ADD_ITEM_WAY_233)
	    {
		    return;
	    }
	    
	    //宾果游戏历届宾果大满贯
	    if (way == ConstData.ADDITEM_WAY_BINGO_REWARD_GIFT)
	    {
		    return;
	    }
	    
	    // Way 215 does not return: it logs pve_prop_reward when the submit-stage flag is not set,
	    // then continues through the checks below.
	    if (way == 215 && !hme.pveSubmitProp.ReceiveSubmitStageReward)
	    {
		    PeltaLorLog.Instance.LogReward(list, "pve_prop_reward");
	    }
	    
	    // Battle pass gains end here without a popup.
	    if (way == ConstData.ADDITEM_WAY_BATTLEPASS)
	    {
		    new SList<ItemData>().addArr(MergeSameItem(list.clone().ToList()).ToArray());
		    return;
	    }
	    if(way == ConstData.ADD_ITEM_WAY_LIMIT_TIME_PASS)
	    {
		    //限时通行证等级奖励
		    hme.dispatch(GameEvent.RECEIVE_BP_PRO_LEVELREWARD_SUCCESS,list.clone());
		    return;
	    }

	    if(way == ConstData.ADDITEM_WAY_RELEASE_CHRISTMAS_REWARD)
	    {
		    hme.dispatch(GameEvent.ReleaseChristmasCardSuccess, list.clone());
		    return;
	    }
	    if (way == ConstData.AddItemWayMedicineBall)
	    {
		    hme.dispatch(GameEvent.MedicineBallClaimResult, list.clone());
		    return;
	    }
	    if (way == ConstData.AddItemWayHearts)
	    {
		    hme.dispatch(GameEvent.RandomHeartClaimResult, list.clone());
		    return;
	    }
	    // Generic popup. The variant depends on the current window: gift pack group, shop with
	    // stacked windows, or anything else, including no window at all.
	    if (list.Count > 0)
	    {
		    var sList = list.clone();
		    if(WinManager.Instance.CurrentWin != null)
		    {
			    // Inside the gift pack group, the building preview is shown when the pending
			    // operations activity maps to a building-skin function type; otherwise awesomeItem
			    // opens with -1 as the last argument.
			    if (WinManager.Instance.CurrentWin.winId == HGameUI.giftPackGroup.id)
			    {
				    // 增加判断冬奥会里展示建筑样式的逻辑
				    if (IsShowAwesomeBuildingItemUI())
				    {
					    ShowAwesomeBuildingItemUI(_operationsActivity1Id, sList);
				    }
				    else
				    {
					    HGameUI.awesomeItem.show(sList, false, way, -1);
				    }

				    // The activity id is reset after one use, so it only affects the next
				    // gift-pack reward.
				    _operationsActivity1Id = 0;
			    }
			    else if(WinManager.Instance.CurrentWin.winId==HGameUI.shop.id&&WinManager.Instance.getStackWindCount()>0)
			    {
				    // In the shop with windows stacked above it, the popup is opened through Open
				    // with false as its first argument instead of show.
				    HGameUI.awesomeItem.Open(false,sList,false,way,-1);
			    }
			    else
			    {
				    HGameUI.awesomeItem.show(sList, false, way);
			    }
		    }
		    else
		    {
			    HGameUI.awesomeItem.show(sList, false, way);
		    }
		    // The hide callback is attached after the window is shown, for every variant above.
		    AwesomeItemHide(way,sList);
	    }
    }

	/// <summary>
	/// Registers the awesomeItem hide callback. It refreshes gold in the in-game and common-column
	/// views, tells enterLevel about a shop purchase when ClickRetry is set, and checks skins for
	/// month-sign gains.
	/// </summary>
	private void AwesomeItemHide(int way,SList<ItemData> listClone)
	{
		HGameUI.awesomeItem.setHideOverCall(() =>
		{
			// The in-game gold effect is skipped while the end-game view is showing.
			if(HGameUI.gameInner.isShow && !HGameUI.endGame.isShow)
			{
				HGameUI.gameInner.AddDynamicGold();
			}
			if (HGameUI.commonColumn.isShow)
			{
				HGameUI.commonColumn.AddDynamicGold();
			}
			if(hme.hrole.ClickRetry)
			{
				HGameUI.enterLevel.buyShopSuccess();
			}
			if(way==ConstData.ADDITEM_WAY_ADD_ITEM_MONTH_SIGN)
			{
				CheckSkinComplete(listClone);
			}
		});
	}

	/// <summary>
	/// Opens the skin function tab on the item-equip page when any gained item now meets a
	/// skin-fragment exchange cost; it returns after the first match, so the tab opens at most
	/// once.
	/// </summary>
	private void CheckSkinComplete(SList<ItemData> itemDatas)
	{
		for(int i=0;i<itemDatas.Count;i++)
		{
			if(hme.hbag.IsCanExchange(itemDatas[i].id))
			{
				HGameUI.functionGroup.Open(false, SkinConst.SKIN_FUNCTION_TAB, (int)SkinConst.SkinFunctionPage.itemEquip);
				return;
			}
		}
	}

	/// <summary>
	/// Logs analytics per way and tells onAddItemNotice whether the notice is fully handled (true,
	/// stop) or should still go to doAddItemNotice (false). Several ways log and fall through to
	/// later checks without returning.
	/// </summary>
	private bool LogRward(int way, SList<ItemData> list)
	{
		//道具升级
		if (way == ConstData.ADDITEM_WAY_ITEM_UPGRADE)
	    {
		    // Item upgrade gains are consumed here with no logging and no popup.
		    return true;
	    }
	    //背包满，领取成就的弹窗
		if(way == ConstData.ADD_ITEM_WAY_GET_ACHIEVEMENT_FULL)
		{
           // Achievement gains are logged and continue; doAddItemNotice later returns silently for
           // the same way.
           PeltaLorLog.Instance.LogReward(list, "achievment");
		}
		//最后赢取
		if(way == ConstData.ADDITEM_WAY_LAST_WIN)
		{
			PeltaLorLog.Instance.LogReward(list, "lastWin_reward");
		}
		
		//每日签到
		if(way == ConstData.ADD_ITEM_WAY_DAILY_SIGN)
		{
			PeltaLorLog.Instance.LogReward(list, "dailyReward");
		}	
		//Follow on TikTok
		if(way == ConstData.ADDITEM_WAY_TIKTOK_LIKE)
		{
			PeltaLorLog.Instance.LogReward(list, "like");
			return true;
	    }
	    
	    //助力评分得到道具
	    if(way == ConstData.ADD_ITEM_WAY_GET_RATE)
	    {
		    PeltaLorLog.Instance.LogReward(list, "rate");
	    }
	    
	    //甜甜圈领取道具
	    if(way == ConstData.ADDITEM_WAY_DONUT)
	    {
		    PeltaLorLog.Instance.LogReward(list, "donut");
		    return true;
	    }
	     
	    //回归咸鱼塔
	    if(way == ConstData.ADDITEM_WAY_TOWER)
	    {
		    PeltaLorLog.Instance.LogReward(list, "tower");
	    }
	    //免费领取
	    if(way == ConstData.ADDITEM_WAY_SHARE)
	    {
		    PeltaLorLog.Instance.LogReward(list, "share");
	    }
	    //link行为
	    if(way == ConstData.ADDITEM_WAY_LINK_LIKE)
	    {
		    PeltaLorLog.Instance.LogReward(list, "fbLinkLike");
	    }
		
		//优惠券，直购发放
		if (way == ConstData.ADDITEM_WAY_BUNDLE_COIN_AUTO)
		{
			PeltaLorLog.Instance.LogReward(list, "AddItemCoinAutoBundle");
			// After logging, the bundle module is told the purchase succeeded before the notice
			// goes on.
			hme.bundle.OnBundleBuySuc();
		}
		
		//种植任务
		if(way==ConstData.ADDITEM_WAY_ADD_ITEM_HARVEST)
		{
			PeltaLorLog.Instance.LogReward(list, "AddItemHarvest");
		}
		
		//天天领奖月签试验
		if(way==ConstData.ADDITEM_WAY_ADD_ITEM_MONTH_SIGN)
		{
			PeltaLorLog.Instance.LogReward(list, "MonthSignReceiveBox");
			return  false;
		}
		
		//幸运of旋转
		if(way==ConstData.ADDITEM_WAY_ADD_ITEM_SPIN)
		{
			PeltaLorLog.Instance.LogReward(list, "AddItemSpin");
			// Spin gains suppress the popup only while the clover spin window is open; otherwise
			// they reach doAddItemNotice.
			if(HGameUI.luckSpinClover.isShow)
			{
				return true;
			}
		}
		
		//建造道具周套装领奖
		if(way==ConstData.ADDITEM_WAY_ADD_ITEM_SUIT_INCOME)
		{
			PeltaLorLog.Instance.LogReward(list, "buildItemSuitIncome");
		}
		
		//捡瓶子
		if(way==ConstData.ADDITEM_WAY_ADD_ITEM_DRIFTING_BOTTLE)
		{
			PeltaLorLog.Instance.LogReward(list, "DriftingBottle");
			return true;
		}
		
		//免费领取Subscribe
		if(way==ConstData.ADDITEM_WAY_SUBSCRIBE)
		{
			PeltaLorLog.Instance.LogReward(list, "AddItemSubscribe");
			return  true;
		}
		
		//BattlePass
		if(way==ConstData.ADDITEM_WAY_BATTLEPASS)
		{
			PeltaLorLog.Instance.LogReward(list, "BattlePass");
			return  false;
		}
		
		//addition提示
		if(way==ConstData.ADD_ITEM_ADDITION)
		{
			PeltaLorLog.Instance.LogReward(list, "Whatsnew");
			return false;
		}
		
		//捡一捡  捡到时，有动画，不手动领取
		if (way == ConstData.ADDITEM_WAY_PICK_FLOAT)
		{
			// Ways 120, 178 and pick-float return false without logging, so they go straight to
			// doAddItemNotice.
			return  false;
		}
		
		//宠物升级消耗材料，获得人气值
		if (way == ConstData.ADDITEM_WAY_120)
		{
			return  false;
		}
		
		if (way == 178)
		{
			return false;
		}
		
		//百万富翁
		if(way==ConstData.ADD_ITEM_WAY_MILLIONAIRE)
		{
			PeltaLorLog.Instance.LogReward(list, "Millionaire");
			return true;
		}
		
		//兑换
		if(way==ConstData.ADD_ITEM_WAY_COLLECT_EXCHANGE)
		{
			PeltaLorLog.Instance.LogReward(list, "CollectExchange");
			return true;
		}
		//限时通行证
		if (way == ConstData.ADD_ITEM_WAY_LIMIT_TIME_PASS)
		{
			PeltaLorLog.Instance.LogReward(list, "LimitTimePassLevel");
			return false;
		}
		//日记每日任务
		if (way == ConstData.ADD_ITEM_WAY_DIARY_DAILY_TASK)
		{
			PeltaLorLog.Instance.LogReward(list, "DiaryDailyTask");
			return false;
		}
		
		if(way == ConstData.ADD_ITEM_WAY_TASK_SPECIAL_WATER_GRID)
		{
			PeltaLorLog.Instance.LogReward(list, "addItemSpecialTask");
			return false;
		}
		
		//求生纸牌
		if (way == ConstData.ADDITEM_WAY_SOLITIARE)
		{
			PeltaLorLog.Instance.LogReward(list, "CardSolitaire");
			// Solitaire gains are also reported to the card-solitaire module's own purchase log
			// before the popup path continues.
			hme.cardSolitaire.LogBuyProp(list);
			return false;
		}
		//月签
		if (way == ConstData.ADD_ITEM_WAY_MONTH_SIGN)
		{
			PeltaLorLog.Instance.LogReward(list, "month_sign");
			return false;
		}
		//财富末日
		if (way == ConstData.ADDITEM_WAY_MONOPOLY)
		{
			PeltaLorLog.Instance.LogReward(list, "monoply_reward");
			return false;
		}
		//财富老虎机
		if (way == ConstData.ADDITEM_WAY_TIGGER_SLOT)
		{
			PeltaLorLog.Instance.LogReward(list, "tiggerSlot_reward");
			return false;
		}
		//开蛋游戏
		if (way == ConstData.ADDITEM_WAY_SMASH_EGG)
		{
			PeltaLorLog.Instance.LogReward(list, "smashEgg_reward");
			return false;
		}
		//新的服务器商店礼包
		if (way == ConstData.ADDITEM_WAY_NEW_PACK_TPL)
		{
			PeltaLorLog.Instance.LogReward(list, "GiftPackNewTemplate");
			return false;
		}
		
		//宾果游戏
		if (way == ConstData.ADDITEM_WAY_BINGO)
		{
			PeltaLorLog.Instance.LogReward(list, "bingo");
			return false;
		}
		//宾果游戏任务
		if (way == ConstData.ADDITEM_WAY_BINGO_REWARD_TASK)
		{
			PeltaLorLog.Instance.LogReward(list, "bingo_reward");
			return false;
		}
		//宾果游戏历届宾果大满贯
		if (way == ConstData.ADDITEM_WAY_BINGO_REWARD_GIFT)
		{
			PeltaLorLog.Instance.LogReward(list, "bingo_gift_reward");
			return false;
		}
		
		//dice pk
		if (way == ConstData.ADDITEM_WAY_DICE_PK_TASK || way == ConstData.ADDITEM_WAY_DICE_PK_SCORE)
		{
			PeltaLorLog.Instance.LogReward(list, "dicepk_reward");
			return false;
		}
		
		//dinner派对
		if (way == ConstData.ADDITEM_WAY_DINNER)
		{
			PeltaLorLog.Instance.LogReward(list, "dinnerparty_reward");
			return false;
		}
		//流光岁月
		if (way == ConstData.ADDITEM_WAY_FLOWER_BATTLE_PASS )
		{
			PeltaLorLog.Instance.LogReward(list, "flowerbp_reward");
			return false;
		}
		
		//移民发射场游戏,每日任务，基地任务，体力任务
		if (way == ConstData.ADDITEM_WAY_EMIGRATED_TASK_TIME || way == ConstData.ADDITEM_WAY_EMIGRATED_TASK_TIME2  || way == ConstData.ADDITEM_WAY_EMIGRATED_TASK3)
		{
			PeltaLorLog.Instance.LogReward(list, "emigrated_reward");
			return false;
		}
	    
	    //激活码
	    if (way == ConstData.ADDITEM_WAY_ACTIVATION_CODE)
	    {
		    PeltaLorLog.Instance.LogReward(list , "activationCode");
		    // Builds "id:num" pairs joined by commas; the separator is empty before the first
		    // pair. Example: items (5,2) and (7,1) give "5:2,7:1".
		    StringBuilder builder = new StringBuilder();
		    string separator = "";
		    foreach(var itemData in list)
		    {
			    builder.Append(separator);
			    separator = ",";
			    builder.Append(string.Format("{0}:{1}",itemData.id,itemData.num));
		    }
		    
		    //兑换码成功发奖
		    EventTracker.Instance().Add("reward_id",builder.ToString()).Add("code_name",HGameC.playerSave.getString(ConstData.code.ToString())).Add("if_success", 1).Add("result",1).LogEvent("code_collection");
		    
		    //数数新添加的兑换码
		    EventTracker.Instance().Add("reward_content", builder.ToString()).Add("code_name",HGameC.playerSave.getString(ConstData.code.ToString())).Add("if_success",1).Add("result",1).LogEventThinkData("code_collection");

		    // The saved code string is used both in the two tracking events above and in the
		    // comparison below.
		    string config_code = HGameC.playerSave.getString(ConstData.code.ToString());
		    //此处使用本地缓存来判断由兑换码领取奖励的界面快速开启
		    if(PlayerPrefs.GetString("activationCode").Equals(config_code))
		    {
				SList<ItemData> sList = list.clone();
				HGameUI.awesomeItem.Open(false,sList,1,way);
				return true;
		    }
	    }

		return false;
	}
	/// <summary>
	/// Gives other modules direct access to the typed part data and its counters.
	/// </summary>
	public HBagPartData getHPartData()
	{
        return _d;
    }

	/// <summary>
	/// Factory for the part data; setData casts whatever this creates to HBagPartData.
	/// </summary>
	protected override BaseData createPartData()
    {
        return new HBagPartData();
    }

    /// <summary>
    /// Adds nothing to the base check; it returns the base result.
    /// </summary>
    protected override bool checkOneItemUseCondition(int[] args, bool needNotice)
    {
	    if(!base.checkOneItemUseCondition(args, needNotice))
	    {
		    return false;
	    }
	    
	    return true;
    }
    
    /// <summary>
    /// Groups items by id and sums their counts. LINQ GroupBy keeps first-appearance order, so
    /// [A×2, B×1, A×3] becomes [A×5, B×1]; the new ItemData objects carry only id and num.
    /// </summary>
    List<ItemData> MergeSameItem(List<ItemData> datasBeforeMerge)
    {
	    return datasBeforeMerge.GroupBy(item => item.id).Select(selector => new ItemData
	    {
		    id = selector.First().id,
		    num = selector.Sum(c => c.num)
	    }).ToList();
    }
    /// <summary>
    /// Returns false when any configured use condition fails (checked without notice) and for two
    /// item kinds, tool type 2/2_2 and type 1/1_1, whatever their conditions.
    /// </summary>
    public bool checkItemNeedShowUseButton(int itemID)
    {
	    var itemConfig = ItemConfig.get(itemID);
	    if (itemConfig.useConditions != null)
	    {
		    foreach (var use in itemConfig.useConditions)
		    {
			    if (!checkOneItemUseCondition(use,false))
			    {
				    return false;
			    }
		    }
	    }
	    if ((itemConfig.type == ConstData.itemType2 && itemConfig.secondType == ConstData.itemType2_2)
	        || (itemConfig.type == ConstData.itemType1 && itemConfig.secondType == ConstData.itemType1_1))
	    {
		    return false;
	    }
	    return true;
    }

    /// <summary>
    /// 离线下扣除道具
    /// </summary>
    /// <param name="itemData"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public bool RemoveItemOffline(ItemData itemData, int num)
    {
	    //没有找到道具
	    if(itemData == null)
	    {
		    // A null item, meaning it was not found, returns false before anything changes.
		    return false;
	    }
	    // The slot index is read before the local removal, and the queued offline work reuses it
	    // with removal way 238 so the later sync names the same slot, count and item id.
	    int index = itemData.index;
	    removeItemByIndex(index, num, 238);
	    RemoveItemCWData offlineData = new RemoveItemCWData();
	    offlineData.funcID = FuncDataType.Tool;
	    offlineData.index = index;
	    offlineData.num = num;
	    offlineData.itemID = itemData.id;
	    GameC.offline.addOfflineWork(offlineData);
	    return true;
    }
	
	/// <summary>
    /// 离线下使用道具
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="needSend"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public bool UserItemOffline(int itemId, bool needSend = true, int num = 1)
    {
        //根据id找道具
        ItemData itemData = getContainer().getItemByID(itemId);
        // Looks the item up by id in the container; a null result makes the overload below return
        // false.
        return UserItemOffline(itemData, needSend, num);
    }
    /// <summary>
    /// 离线下使用道具
    /// </summary>
    /// <param name="itemData"></param>
    /// <param name="needSend"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public bool UserItemOffline(ItemData itemData, bool needSend = true, int num = 1)
    {
	    //没有找到道具
        if(itemData == null)
        {
            return false;
        }
		
        // The index is captured before the local use so the queued work refers to the slot that
        // was used.
        int index = itemData.index;
        this.useItemByIndex(index,num);
        
        // When needSend is false the item is only used locally and no offline work is queued.
        if(needSend)
        {
	        FuncUseItemCWData offlineData = new FuncUseItemCWData();
	        offlineData.funcID = FuncDataType.Tool;
	        offlineData.index = index;
	        offlineData.num = num;
	        offlineData.itemID= itemData.id;
	        GameC.offline.addOfflineWork(offlineData);
        }	
        //使用道具结果之前是预约工具里进行派发的，但是离线下这个方法没有被调用，导致离线下工具功能数据没有修改
        hme.func.getBaseItemContainerTool(FuncDataType.Tool).onUseItemResult(itemData.id,num,true);
        
        // Dispatching ItemChange runs onItemRefresh for this id, updating timestamps and red
        // points.
        hme.dispatch(GameEvent.ItemChange,itemData.id);
        
        return true;
    }

    /// <summary>
    /// A maxCount of -1 means unlimited. Otherwise the recorded count must stay below the limit:
    /// with max 3 and 3 done, this returns false.
    /// </summary>
    protected override bool  checkExchangeConditionEx(int id, int num)
    {
	    GExchangeConfig mConfig = GExchangeConfig.getG(id);
	    if(mConfig.maxCount != -1 && _d.exchangeMap.get(id) >= mConfig.maxCount)
	    {
		    return false;
	    }
	    return true;
    }
    
    /// <summary>
    /// Replaces the stored count with num rather than adding to it, then notifies
    /// UpdateExchangeTimes listeners with the id.
    /// </summary>
    public void refreshExchangeTimes(int id,int num)
    {
	    _d.exchangeMap.put(id,num);
	    hme.dispatch(GameEvent.UpdateExchangeTimes,new int[]{id});
    }
    
    /// <summary>
    /// Scans skin-fragment exchanges, and the first whose cost's first item is this id decides the
    /// result. Example: cost 10 of the item with 12 held returns true; with no matching exchange it
    /// returns false.
    /// </summary>
    public bool IsCanExchange(int id)
    {
	    GExchangeConfig[] exchangeConfigList =GExchangeConfig.getGExchangeConfigList(ExchangeGroupType.ItemSkinFragment).toArray();
	    for (int i = 0; i < exchangeConfigList.Length; i++)
	    {
		    if (exchangeConfigList[i] != null)
		    {
			    CostConfig c = CostConfig.get(exchangeConfigList[i].costID);
			    if (c != null && c.items.Length!=0 && id == c.items[0].key)
			    {
				    GItemConfig costItem = GItemConfig.getG(id);
				    int costItemNum = c.items[0].value;
				    return hme.hbag.getItemNum((int)costItem.id) >= costItemNum;
			    }
		    }
	    }
	    return false;
    }

    /// <summary>
    /// Returns 0 when no normal-skin exchange rewards this item; otherwise the value of the first
    /// currency in that exchange's cost.
    /// </summary>
    public int getCostStarByItemID(int itemID)
    {
	    int exchangeID = getExchangeIDByItemID(ExchangeGroupType.ItemSkinNormal, itemID);
	    if(exchangeID == -1 )
	    {
		    return 0;
	    }
	    int costStar = CostConfig.get(ExchangeConfig.get(exchangeID).costID).currency[0].value;
	    return costStar;
    }
    
    /// <summary>
    /// Uses the exchange's first reward item and scans every building level-up config for it. The
    /// last match sets key and level, and with no match value stays 1 and key keeps its default.
    /// </summary>
    public DIntData getFunctionBuildLevelByExchangeID(int exchangeID)
    {
	    RewardConfig reward = RewardConfig.get(ExchangeConfig.get(exchangeID).rewarID);
	    DIntData itemData = reward.items[0];
	    DIntData levelData = new DIntData();
	    levelData.value = 1;
	    GFunctionBuildingLevelUPConfig.getGDic().forEachValue(v =>
	    {
		    if (v.itemID == itemData.key)
		    {
			    levelData.key = v.id;
			    levelData.value = v.level;
		    }
	    });
	    return levelData;
    }

    /// <summary>
    /// Every exchange config is scanned, so when several match the group and first reward item, the
    /// last one visited wins; -1 means none matched.
    /// </summary>
    public int getExchangeIDByItemID(int functionId, int itemID)
    {
	    DIntData re = new DIntData();
	    re.key = -1;
	    ExchangeConfig.getDic().forEach((k, v) =>
	    {
		    if (RewardConfig.get(v.rewarID).items[0].key == itemID && v.groupID == functionId)
		    {
			    re.key = v.id;
		    }
	    });
	    return re.key;
    }

    //功能物品兑换
    public void exchangeG(int id,int num)
    {
	    // A missing exchange config only logs a warning and skips the exchange.
	    if(ExchangeConfig.get(id) == null)
	    {
		    me.warnLog("兑换时,找不到兑换配置");
		    return;
	    }
	    exchange(id,num);
    }

    /// <summary>
    /// Counts tool items (type 2/2_2) whose first use action starts with useParams as a prefix.
    /// Each matching id is collected once and then counted through getItemNum, so several stacks of
    /// one id are not added twice.
    /// </summary>
    public int getAllToolPropNum(params int[] useParams)
    {
	    SList<int> idList = new SList<int>();
	    hme.hbag.getContainer().getShowList().forEach(itemData =>
	    {
		    GItemConfig config = GItemConfig.getG(itemData.id);
		    if (config.type == ConstData.itemType2 && config.secondType == ConstData.itemType2_2)
		    {
			    var actions = config.useActions;
			    if (actions != null && actions.Length > 0)
			    {
				    bool showable = true;
				    for (int i = 0; i < useParams.Length; i++)
				    {
					    // Example: useParams {X} matches action {X, 5} but not {Y, 5}; an empty
					    // useParams matches every tool with a non-empty first action.
					    if (actions[0].Length <= i || actions[0][i] != useParams[i])
					    {
						    showable = false;
						    break;
					    }
				    }
				    if (showable && !idList.contains(itemData.id))
				    {
					    idList.add(itemData.id);
				    }
			    }
		    }
	    });
	    int num = 0;
	    idList.forEach(k =>
	    {
		    num += (int)hme.hbag.getItemNum(k);
	    });
	    return num;
    }

    /// <summary>
    /// Same prefix filter as getAllToolPropNum, but it keeps each stack separately, for code that
    /// must use or remove stack by stack.
    /// </summary>
    public SList<ItemData> getToolItemList(params int[] useParams)
    {
	    var items = hme.hbag.getContainer().getShowList();
	    SList<ItemData> itemList = new SList<ItemData>();
	    items.forEach(itemData =>
	    {
		    GItemConfig config = GItemConfig.getG(itemData.id);
		    if (config.type == ConstData.itemType2 && config.secondType == ConstData.itemType2_2)
		    {
			    var actions = config.useActions;
			    if (actions != null && actions.Length > 0)
			    {
				    bool showable = true;
				    for (int i = 0; i < useParams.Length; i++)
				    {
					    if (actions[0].Length <= i || actions[0][i] != useParams[i])
					    {
						    showable = false;
						    break;
					    }
				    }
				    if (showable)
				    {
					    itemList.add(itemData);
				    }
			    }
		    }
	    });
	    if (itemList.length() > 0)
	    {
		    // Stacks with a positive disableTime come first, earliest first; those at or below
		    // zero come last. Example: disableTime 500, 0, 300 sorts to 300, 500, 0.
		    itemList.sort((dataA, dataB) =>
		    {
			    if (dataA.disableTime > 0 && (dataA.disableTime < dataB.disableTime || dataB.disableTime <= 0))
			    {
				    return -1;
			    }
			    if (dataB.disableTime > 0 && (dataB.disableTime < dataA.disableTime || dataA.disableTime <= 0))
			    {
				    return 1;
			    }
			    return 0;
		    });
	    }
	    return itemList;
    }
    
    /// <summary>
    /// 给离线道具和游戏币数据
    /// </summary>
    /// <returns></returns>
    public void AddItemOffline(SList<ItemData> wildItemData,int cost)
    {
	    // Queues one offline work for both the wild items and the coin cost, then applies both
	    // locally with the same undo-wild way.
	    FuncUndoWildCWData offlineData = new FuncUndoWildCWData();
	    offlineData.itemData = wildItemData;
	    offlineData.way = ConstData.item_undo_wild_way;
	    offlineData.cost = cost;
	    GameC.offline.addOfflineWork(offlineData);
	    //添加道具
	    hme.hbag.addItems(wildItemData,ConstData.item_undo_wild_way);
	    //添加游戏币
	    hme.hrole.addCurrency(CurrencyType.GameCoin,cost,ConstData.item_undo_wild_way);
        //发送wild道具的使用数量
        me.dispatch(GameEvent.ItemChange,ConstData.item_wild);
    }

    /// <summary>
    /// 离线下使用某一类的道具
    /// </summary>
    /// <param name="useParams"></param>
    /// <param name="needSend"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public void UserItemOffline(int[] useParams, bool needSend = true, int num = 1)
    {
        //先找道具
        SList<ItemData> datas = getToolItemList(useParams);
        if(datas.length() > 0)
        {
            for (int i = 0; i < datas.length(); i++)
            {
                ItemData itemData = datas.get(i);
                int have = itemData.num;
                //拥有道具数量 大于使用数量
                if (have >= num)
                {
                    //直接扣除道具
                    hme.hbag.UserItemOffline(itemData, needSend,  num);
                    return;
                }
                else
                {
                    hme.hbag.RemoveItemOffline(itemData, have);
                    // Example: need 3 with stacks of 1 and 5: the first stack is removed (1), then
                    // 2 are used from the second. If all stacks together hold less, every stack is
                    // removed and the loop simply ends.
                    num -= have;
                }
            }
        }
    }

    /// <summary>
    /// 离线下时扣道具
    /// </summary>
    /// <param name="useParams"></param>
    /// <param name="num"></param>
    public void RemoveItemOffline(int[] useParams, int num)
    {
	    //先找道具
	    SList<ItemData> datas = getToolItemList(useParams);
	    if(datas.length() > 0)
	    {
		    for (int i = 0; i < datas.length(); i++)
		    {
			    ItemData itemData = datas.get(i);
			    int have = itemData.num;
			    //拥有道具数量 大于使用数量
			    if (have >= num)
			    {
				    //直接扣除道具
				    hme.hbag.RemoveItemOffline(itemData,  num);
				    return;
			    }
			    else
			    {
				    hme.hbag.RemoveItemOffline(itemData, have);
				    num -= have;
			    }
		    }
	    }
    }

    /// <summary>
    /// Sums stack counts directly for type-1 items of the given second type, so several stacks of
    /// one id are all counted.
    /// </summary>
    public int getAllStuffNum(int secondType)
    {
	    int num = 0;
	    hme.hbag.getContainer().getShowList().forEach(itemData =>
	    {
		    GItemConfig config = GItemConfig.getG(itemData.id);
		    if (config.type == ConstData.itemType1 && config.secondType == secondType)
		    {
			    num += itemData.num;
		    }
	    });
	    return num;
    }

    /// <summary>
    /// Removes num ticket-type items (type 1/1_1) with removal way 132, walking stacks in
    /// ticketComparator order. A stack covering what is left ends the loop, and smaller stacks are
    /// emptied; with too few tickets all of them are removed.
    /// </summary>
    public void removeTicket(int num)
    {
	    var items = hme.hbag.getContainer().getShowList();
	    SList<ItemData> ticketList = new SList<ItemData>();
	    items.forEach(itemData =>
	    {
		    GItemConfig config = GItemConfig.getG(itemData.id);
		    if (config.type == ConstData.itemType1 && config.secondType == ConstData.itemType1_1)
		    {
			    ticketList.add(itemData);
		    }
	    });
	    if (ticketList.length() > 0)
	    {
		    ticketList.sort(ticketComparator);
		    for (int i = 0; i < ticketList.length(); i++)
		    {
			    ItemData itemData = ticketList.get(i);
			    int have = itemData.num;
			    //拥有道具数量 大于使用数量
			    if (have >= num)
			    {
				    //直接扣除道具
				    me.bag.removeItemByIndex(itemData.index, num , 132);
				    return;
			    }
			    else
			    {
				    me.bag.removeItemByIndex(itemData.index, have, 132);
				    num -= have;
			    }
		    }
	    }
    }

    /// <summary>
    /// Orders by disableTime when both are positive or both at or below zero, puts positive
    /// (expiring) before the rest when mixed, and uses slot index when the times are equal.
    /// Example: (300, idx 4) before (500, idx 1); (0, idx 2) before (0, idx 7).
    /// </summary>
    public int ticketComparator(ItemData dataA, ItemData dataB)
    {
	    if (dataA.disableTime != dataB.disableTime)
	    {
		    if ((dataA.disableTime > 0 && dataB.disableTime >0) || (dataA.disableTime <= 0 && dataB.disableTime <=0))
		    {
			    return MathUtils.longCompare(dataA.disableTime, dataB.disableTime);
		    }
		    else
		    {
			    if (dataA.disableTime > 0)
			    {
				    return -1;
			    }
			    else if (dataB.disableTime > 0)
			    {
				    return 1;
			    }
		    }
		    return 0;
	    }
	    return dataA.index - dataB.index;
    }

    public int getBagNumByItemId(int itemID)
    {
	    // Starts from the plain container count, which is replaced when the item has a use action.
	    int itemNum = HGameC.player.hbag.getContainer().getItemNum(itemID);
	    int[][] actions = GItemConfig.getG(itemID).useActions;
	    if (actions != null && actions.Length != 0 && actions[0].Length != 0)
	    {
		    // Items with a use action report the total of all tool items sharing the first action
		    // type, which counts only type 2/2_2 items.
		    itemNum = getAllToolPropNum(actions[0][0]);
	    }

	    return itemNum;
    }
    
    /// <summary>
    /// After the base removal it logs the change. Ticket-type removals (type 1/1_1) also count as
    /// UsePropCount quest progress.
    /// </summary>
    public override void onItemRemove(int index, ItemData data,int num,int way)
    {
	    base.onItemRemove(index,data,num,way);
	    hme.log(StreamType.PlayerItem,"移除道具,ItemID",data.id,data.index,"值",num,"剩余",this.getItemNum((int)data.id),way);
	    
	    //ID为33的道具还继续当优惠券用
	    GItemConfig gconfig=GItemConfig.getG(data.id);
	    if(gconfig != null && gconfig.type == ConstData.itemType1 && gconfig.secondType == ConstData.itemType1_1)
	    {
		    me.quest.taskEvent(TaskConditionType.UsePropCount,new int[]{data.id,num});
	    }
	    // Removals caused by merging are left out of the removal counters, while other ways add
	    // num to both the lifetime and today maps.
	    if(way != ConstData.ITEM_REMOVE_SOURCE_BY_MERGE)
	    {
		    _d.itemRemoveTimesMap.addValue(data.id, num);
		    _d.todayItemRemoveTimesMap.addValue(data.id, num);
	    }
	    // Analytics run last inside a try, so a failure there is only logged and the removal and
	    // counters already stand.
	    try
	    {
		    RefreshThinkDataByItem(data.id);
		    HGameC.playerUtil.UseItems(data.id, num, way);
	    }
	    catch (Exception e)
	    {
		    Ctrl.errorLog("数数道具打点错误", e);
	    }
    }
    
    /// <summary>
    /// Classifies the item as permanent or time-limited and by tool category, then refreshes that
    /// category's today, remain and history properties and the overall remain property. Any other
    /// time type updates nothing.
    /// </summary>
    private void RefreshThinkDataByItem(int itemId)
    {
	    ItemLogUtils.ItemType itemType;
	    ItemLogUtils.TimeType timeType;
	    itemType = Singleton<ItemLogUtils>.Instance.GetItemTypeByItemId(itemId, out timeType);
	    if (timeType == ItemLogUtils.TimeType.Forever) //有效期为永久
	    {
		    switch (itemType)
		    {
			    case ItemLogUtils.ItemType.RedBlackWild:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_red_black_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_red_black_wild_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_red_black_use");
				    break;
			    case ItemLogUtils.ItemType.BlackHole:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_blackhole_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_blackhole_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_blackhole_use");
				    break;
			    case ItemLogUtils.ItemType.Slot:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_slot_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_slot_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_slot_use");
				    break;
			    case ItemLogUtils.ItemType.Wild:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_wild_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_wild_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_wild_use");
				    break;
			    case ItemLogUtils.ItemType.AddFive:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_add_five_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_add_five_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_add_five_use");
				    break;
			    case ItemLogUtils.ItemType.Undo:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_undo_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_undo_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_undo_use");
				    break;
			    case ItemLogUtils.ItemType.Ticket:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_ticket_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_ticket_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_ticket_use");
				    break;
		    }		    
		    // Runs for every permanent item, even one whose category matches no case above.
		    HGameC.playerUtil.ThinkDataUpdateProperty("remain_item_num");
	    }
	    else if (timeType == ItemLogUtils.TimeType.Limit) //有效期为限时
	    {
		    switch (itemType)
		    {
			    case ItemLogUtils.ItemType.RedBlackWild:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_red_black_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_red_black_wild_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_limit_red_black_use");
				    break;
			    case ItemLogUtils.ItemType.BlackHole:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_blackhole_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_blackhole_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_limit_blackhole_use");
				    break;
			    case ItemLogUtils.ItemType.Slot:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_slot_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_slot_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_limit_slot_use");
				    break;
			    case ItemLogUtils.ItemType.Wild:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_wild_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_wild_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_limit_wild_use");
				    break;
			    case ItemLogUtils.ItemType.AddFive:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_add_five_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_add_five_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_limit_add_five_use");
				    break;
			    case ItemLogUtils.ItemType.Undo:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_undo_use");				    
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_undo_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_limit_undo_use");
				    break;
			    case ItemLogUtils.ItemType.Ticket:
				    HGameC.playerUtil.ThinkDataUpdateProperty("today_limit_ticket_use");				   
				    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_ticket_num");
				    HGameC.playerUtil.ThinkDataUpdateProperty("history_limit_ticket_use");
				    break;
		    }		    
		    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_item_num");
	    }
    }
    
    /// <summary>
    /// Mirrors onItemRemove for gains: base call, log, ObtainProp quest event, then only the remain
    /// properties are refreshed, since adding does not change use counts, followed by GetItems.
    /// </summary>
    public override void onItemAdd(int index, ItemData data,int num,int way)
    {
	    base.onItemAdd(index,data,num,way);
	    hme.log(StreamType.PlayerItem,"获得道具,ItemID",data.id,data.index,"值",num,"剩余",this.getItemNum((int)data.id),way);
	    
	    //获得道具，记录任务数量
	    me.quest.taskEvent(TaskConditionType.ObtainProp,new int[]{data.id,num});

	    try
	    {
		    ItemLogUtils.ItemType itemType;
		    ItemLogUtils.TimeType timeType;
		    itemType = Singleton<ItemLogUtils>.Instance.GetItemTypeByItemId(data.id, out timeType);
		    if (timeType == ItemLogUtils.TimeType.Forever) //有效期为永久
		    {
			    switch (itemType)
			    {
				    case ItemLogUtils.ItemType.RedBlackWild:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_red_black_wild_num");
					    break;
				    case ItemLogUtils.ItemType.BlackHole:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_blackhole_num");
					    break;
				    case ItemLogUtils.ItemType.Slot:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_slot_num");
					    break;
				    case ItemLogUtils.ItemType.Wild:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_wild_num");
					    break;
				    case ItemLogUtils.ItemType.AddFive:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_add_five_num");
					    break;
				    case ItemLogUtils.ItemType.Undo:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_undo_num");
					    break;
				    case ItemLogUtils.ItemType.Ticket:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_ticket_num");
					    break;
			    }
			    HGameC.playerUtil.ThinkDataUpdateProperty("remain_item_num");
		    }
		    else if (timeType == ItemLogUtils.TimeType.Limit) //有效期为限时
		    {
			    switch (itemType)
			    {
				    case ItemLogUtils.ItemType.RedBlackWild:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_red_black_wild_num");
					    break;
				    case ItemLogUtils.ItemType.BlackHole:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_blackhole_num");
					    break;
				    case ItemLogUtils.ItemType.Slot:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_slot_num");
					    break;
				    case ItemLogUtils.ItemType.Wild:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_wild_num");
					    break;
				    case ItemLogUtils.ItemType.AddFive:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_add_five_num");
					    break;
				    case ItemLogUtils.ItemType.Undo:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_undo_num");
					    break;
				    case ItemLogUtils.ItemType.Ticket:			    
					    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_ticket_num");
					    break;
			    }
			    HGameC.playerUtil.ThinkDataUpdateProperty("remain_limit_item_num");
		    }
		    HGameC.playerUtil.GetItems(data.id,num,way);
	    }
	    catch (Exception e)
	    {
		    Ctrl.errorLog("数数道具打点错误", e);
	    }
    }

    /// <summary>
    /// Set through SetOperationsActivity1Id before a gift-pack reward arrives; doAddItemNotice
    /// reads it to pick the building preview and then resets it to 0.
    /// </summary>
    private int _operationsActivity1Id;
    
    public void SetOperationsActivity1Id(int operationsActivity1Id)
    {
	    _operationsActivity1Id = operationsActivity1Id;
    }

    /// <summary>
    /// True only when an activity id is pending and its config's functionType appears in
    /// GGlobal.giftPackGroupChangeBuildingItemSkin.
    /// </summary>
    private bool IsShowAwesomeBuildingItemUI()
    {
	    if (_operationsActivity1Id != 0)
	    {
		    GOperationsActivity1Config operationsActivity1Config = GOperationsActivity1Config.getG(_operationsActivity1Id);
		    foreach (var id in GGlobal.giftPackGroupChangeBuildingItemSkin)
		    {
			    if (id == operationsActivity1Config.functionType)
			    {
				    return true;
			    }
		    }
	    }
	    return false;
    }

    /// <summary>
    /// Builds previews for gained items whose action changes a building item skin, using action[1]
    /// as the building item id. The jump callback applies the skins, queues their creation
    /// animation and moves the camera.
    /// </summary>
    private void ShowAwesomeBuildingItemUI(int operationsActivity1Id, SList<ItemData> listClone)
    {
	    SList<PreviewBuildItemData> previewItemDatas = new SList<PreviewBuildItemData>();
	    listClone.forEach(itemData =>
	    {
		    var config=GItemConfig.getG(itemData.id);
		    if (config.isActionType(ItemAction.CHANGE_BUILD_ITEM_SKIN) || config.isActionType(ItemAction.CHANGE_BUILD_ITEM_SKIN2))
		    {
			    PreviewBuildItemData previewItemData = new PreviewBuildItemData();
			    previewItemData.id = config.useActions[0][1];
			    previewItemData.showEffect = true;
			    previewItemDatas.add(previewItemData);
		    }
	    });
	    var closeCallback = new Action(() =>
	    {
	    });
		
	    var jumpCallback = new Action(() =>
	    {
		    HGameUI.giftPackGroup.hide();
		    // The first preview's room is the fallback camera target when no camera position is
		    // configured for the activity.
		    var roomId = 0;
		    for (int i = 0; i < previewItemDatas.Count; i++)
		    {
			    var itemConfig = GBuildingItemConfig.getG(previewItemDatas[i].id);
			    if (roomId == 0)
			    {
				    roomId = itemConfig.roomId;
			    }
			    // Skins are applied through the offline path, so the change is local and queued,
			    // not sent as an immediate request.
			    hme.building.changeBuildingItemSkinForOffLine(itemConfig.roomId, itemConfig.itemIndex,itemConfig.id);
			    
			    var buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(itemConfig.id);
			    if (buildItemEntity != null)
			    {
				    // The animation is attached to spineLoadComplete so it plays once the entity's
				    // spine has loaded, and only if its gameObject still exists then.
				    buildItemEntity.spineLoadComplete = () =>
				    {
					    if (null != buildItemEntity.gameObject)
					    {
						    // 进来首先播预览动画
						    Singleton<BuildAnimControl>.Instance.Play(buildItemEntity.gameObject,buildItemEntity.buildingItemConfig.createAnimId);
					    }
				    };
			    }
		    }
		    if (Singleton<CameraMoveControl>.Instance.mainCamera != null)
		    {
			    // 只有在主场景中进行镜头移动
			    if (hme.hscene.isMainHall())
			    {
				    var OperationsActivity1Config = GOperationsActivity1Config.getG(operationsActivity1Id);
				    var cameraPosConfig = GBuildingGiftCameraPosConfig.getG(OperationsActivity1Config.functionType);
				    if (cameraPosConfig != null)
				    {
					    // 禁止输入
					    Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
					    
					    Vector3 cameraPosition = new Vector3(cameraPosConfig.cameraPos[0], cameraPosConfig.cameraPos[1], cameraPosConfig.cameraPos[2]);
					    Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(cameraPosition, () =>
					    {
						    // 先跳转
						    Singleton<CameraMoveControl>.Instance.cameraMove.SetCameraSize(cameraPosConfig.cameraDepth, () =>
						    {
							    Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
						    });
					    });
				    }
				    else
				    {
					    if (roomId != 0)
					    {
						    var roomEntity = Singleton<BuildNewControl>.Instance.GetRoomEntityById(roomId);
						    if (roomEntity != null)
						    {
							    // 禁止输入
							    Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
						
							    Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(roomEntity.CenterTran.position,()=>
							    {
								    Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
							    });
						    }
					    }
				    }
			    }
		    }
	    });

	    HGameUI.awesomeBuildingItem.show(GTextEnum.BuildItemPreSale_rewardPrompt,previewItemDatas,closeCallback,jumpCallback);
    }

    //增加判断是否第一次增加的道具
    public bool isFirstAdd(int id)
    {
        // Reads the lifetime use counter, not an add counter: true exactly when the id has been
        // used once in total.
        return _d.toolUseTimesMap.get(id) == 1;
    }
    
    /// <summary>
    /// 同步道具减少次数
    /// </summary>
    /// <returns></returns>
    public bool synItemRemoveTimes(int itemId,int num)
    {
	    // Ids at or below zero are rejected with no change. Otherwise both removal counters grow,
	    // analytics are refreshed and an offline work is queued so the server records the same
	    // removal count.
	    if (itemId <= 0)
	    {
		    return false;
	    }
	    _d.todayItemRemoveTimesMap.addValue(itemId, num);
	    _d.itemRemoveTimesMap.addValue(itemId, num);
	    RefreshThinkDataByItem(itemId);
	    // 离线结算 道具减少次数
	    SynItemRemoveTimesCWData offlineData = new SynItemRemoveTimesCWData();
	    offlineData.itemId = itemId;
	    offlineData.num = num;
	    GameC.offline.addOfflineWork(offlineData);
	    return true;
    }
}
