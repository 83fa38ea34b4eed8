/*
 * Drives a limited-time gift pack popup. CheckOpen checks the activity config, whether the player
 * can join, the offer data, and the daily show and buy limits, then caches activityConfig,
 * functionId, curOAConfig and activity1Tool. onEnter does not look these up itself; it reads uiId
 * from the first show argument, fills price, reward and images, and logs the open. Show and buy
 * counts are stored in playerSave under keys suffixed with the activity id, and are reset when the
 * stored time is from an earlier day. A purchase event for this offer records the buy, opens the
 * UI given by uiId and hides; any other exit while canSave is true counts one more show.
 */
using System;
using GamePlus.Analysis;
using HotCour;
using ShineEngine;
using src.common;
using src.common.view;
using src.game.view.tool;
using src.logic.equip;
using TriPeaks.Global;
using TriPeaks.Utils;
using Tripeaks.Utils;
using UnityEngine;

public class HLimitGiftUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;

	private UIModel_limitGiftUI _model;

	/// <summary>
	/// When false, onExit skips recording the show; it is cleared when the player is offline at buy
	/// or close.
	/// </summary>
	private bool canSave;

	/// <summary>
	/// playerSave keys are a ConstData prefix plus the activity id, set in CheckOpen and again in
	/// RefreshData.
	/// </summary>
	private string lastShowKey;

	private string countKey;

	private string lastBuyKey;
	
	private string buyCountKey;
	
	/** 数据*/
	private ItemData itemData;
	
	/** 配置 */
	private GOperationsActivity1Config curOAConfig;
	
	private ItemCommonShowTool itemTool;
	
	/// <summary>
	/// OnClickBuy proceeds only when this reports over, then restarts it, which spaces out repeated
	/// buy clicks.
	/// </summary>
	private TimePassData btnPassData = TimePassData.createForOver(500);
	
	/** 限时礼包ActivityConfig配置 */
	private GActivityConfig activityConfig;
	
	/** 功能id */
	private int functionId;

	/** 限时礼包UI资源 */
	private string iconPath = string.Empty;
	
	/** 限时礼包UI背景资源 */
	private string iconBgPath = string.Empty;

	/// <summary>
	/// UI id from the first show argument; it is opened after a purchase.
	/// </summary>
	private int uiId;

	private OperationsActivity1Tool activity1Tool;

	protected override UIModel createModel()
	{
		return _model=new UIModel_limitGiftUI();
	}

	protected override void registLogics()
	{
	    base.registLogics();
	}

	protected override void init()
	{
		base.init();

		_model.Button_close.click = OnClickClose;
		_model.Button_buy.click = OnClickBuy;

		itemTool = new ItemCommonShowTool(_model.item, CommonTextPosition.DOWN, true, true, false);
		registPlayerEventListener(EventType.ClickAwesomeItemClose, OnAwesomeItemClose);
		registPlayerEventListener(EventType.RushOperationActivity, OnRefreshOperationActivity);
		registPlayerEventListener(EventType.ActivityClose, OnActivityClose);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		
		// Only a null array is checked here; the first element is then cast to int.
		if (_showArgs == null)
		{
			hide();
			return;
		}
		uiId=(int)_showArgs[0];
		
		canSave = true;
		ShowUI();
		OpenLog();
	}

	public bool CheckOpen(int id)
	{
		var config = GActivityConfig.getG(id);
		if (config == null || config.limitGift == null || config.limitGift.Length == 0)
		{
			return false;
		}

		if (!hme.hactivity.checkCanJoinActivityForHasJoin(config.id))
		{
			return false;
		}

		// The keys must be set before CheckShowState and CheckBuyCount read them.
		lastBuyKey = $"{ConstData.LimitGiftLastBuyTime}{config.id}";
		lastShowKey = $"{ConstData.LimitGiftShowTime}{config.id}";
		countKey = $"{ConstData.LimitGiftCount}{config.id}";
		buyCountKey = $"{ConstData.LimitGiftBuyCount}{config.id}";

		if (!CheckGiftConfig(config))
		{
			return false;
		}

		if (!CheckShowState(config))
		{
			return false;
		}

		// 数据检测通过，缓存活动配置，用于UI正确显示
		activityConfig = config;
		
		// 功能ID存在本地用于减少多次查询活动配置
		functionId = activityConfig.functionID;
		
		return true;
	}

	protected override void onExit()
	{
		base.onExit();
		if (canSave)
		{
			SaveShowCount();
		}
	}

	/** 界面显示入口 */
	private void ShowUI()
	{
		RefreshData(curOAConfig);
		ShowOwnColumn();
	}

	private bool CheckGiftConfig(GActivityConfig tempConfig)
	{
		// Only the first limitGift id is used, and the offer shown is the first entry of
		// showIDList.
		activity1Tool = hme.hfunc.getOperationsActivity1Tool(tempConfig.limitGift[0]);

		var tempData = activity1Tool.GetActivityData();
		if (tempData?.showIDList == null || tempData.showIDList?.Count == 0)
		{
			return false;
		}

		curOAConfig = GOperationsActivity1Config.getG(tempData.showIDList[0]);

		if (curOAConfig == null)
		{
			return false;
		}
		
		FbEventLog.Instance.log_view_content(curOAConfig.productId);

		return true;
	}

	private void RefreshData(GOperationsActivity1Config elementData)
	{
		UIModel_limitGiftUI mCUG = _model;
		
		// The keys are rebuilt from the cached activityConfig.
		lastBuyKey = $"{ConstData.LimitGiftLastBuyTime}{activityConfig.id}";
		lastShowKey = $"{ConstData.LimitGiftShowTime}{activityConfig.id}";
		countKey = $"{ConstData.LimitGiftCount}{activityConfig.id}";
		buyCountKey = $"{ConstData.LimitGiftBuyCount}{activityConfig.id}";
		int rewardID = -1;

		// Type 1 prices in coins from costCurrency[1]; type 2 uses the store price. Any other type
		// leaves rewardID at -1, and the lookup below is then expected to fail and hide the popup.
		if (elementData.shopCurrencyType == 1)
		{
			var cfgInfo = GCoinShopConfig.getG(elementData.productId);
			rewardID = cfgInfo.rewardID;
			mCUG.Text_buy.setString((cfgInfo.costCurrency[1]).ToString());
		}
		else if (elementData.shopCurrencyType == 2)
		{
			var rmbShopConfig = GRmbShopConfig.getG(elementData.productId);
			rewardID = rmbShopConfig.rewardID;
			mCUG.Text_buy.setString(OsUtil.Price(rmbShopConfig.id).ToString());
		}
		
		if (RewardConfig.get(rewardID) == null)
		{
			Ctrl.errorLog($"RewardConfig 表 id：{rewardID} 异常");
			hide();
			return;
		}
		
		if (RewardConfig.get(rewardID).getShowItems().Count == 0)
		{
			Ctrl.errorLog($"RewardConfig 表 id：{rewardID} 异常");
			hide();
			return;
		}

		// Shows the first show item of the reward, scaled by the offer's coefficient.
		itemData = RewardConfig.get(rewardID).getShowItems()[0];

		var coef = hme.operationsActivity1.getNumCoefficient(curOAConfig, itemData);

		itemTool.itemDataCoefficient(itemData, coef);

		_model.Text_title.setString(GTextEnum.LimitGift_title);
		_model.Text_word.setString(GTextEnum.LimitGift_tips);

		ChangeIcon();
	}
	
	private void OnClickBuy()
	{
		if (curOAConfig == null || activity1Tool == null)
		{
			Ctrl.errorLog($"限时礼包数据异常，请检查配置文件 GActivityConfig id：{activityConfig.id}");
			return;
		}

		// If the activity can no longer be joined, an alert is shown and both views close on OK.
		if (!hme.activity.checkCanJoinActivity(activityConfig.id))
		{
			HGameUI.alert2.showAlert2(string.Empty, GTextEnum.LimitGift_endTips, GTextEnum.Okay, () =>
			{
				hide();
				HGameUI.alert2.hide();
			});

			return;
		}

		if (!hme.hsystem.checkOnline())
		{
			canSave = false;
			hide();
			return;
		}

		if (!btnPassData.isOver())
		{
			return;
		}
		btnPassData.reStart();

		// The result is not returned here; a purchase is picked up in OnRefreshOperationActivity.
		activity1Tool.buyOnce(curOAConfig.id, null);
	}

	/// <summary>
	/// The buy limit is checked first. For a show earlier today, the interval must have passed and
	/// today's count must be below limitCount. With limitInterval 3600 and a show 30 minutes ago,
	/// 3,600,000 ms exceeds 1,800,000 ms, so the popup is refused. limitCount 0 always refuses.
	/// </summary>
	private bool CheckShowState(GActivityConfig tempConfig)
	{
		if (!CheckBuyCount())
		{
			return false;
		}

		long time = HGameC.playerSave.getStringLong(lastShowKey);

		// 是否是同一天
		if (CheckSameDay(time))
		{
			int interval = tempConfig.limitInterval;

			if (interval > 0)
			{
				long curShowLengthTime = hme.getTimeMillis() - time;

				// 时间差小于配置间隔时间，则无法再次显示
				if (TimeUtils.secondToMillisecond(interval) > curShowLengthTime)
				{
					return false;
				}
			}

			// 计数大于配置次数，则无法再次显示
			if (CheckCount(tempConfig.limitCount))
			{
				return false;
			}
		}

		// 限制购买次数为0，即表示不进行主界面提示
		if (tempConfig.limitCount == 0)
		{
			return false;
		}

		return true;
	}

	private bool CheckBuyCount()
	{
		long time = HGameC.playerSave.getStringLong(lastBuyKey);

		// 是否是同一天
		if (CheckSameDay(time))
		{
			int buyCount = HGameC.playerSave.getStringNum(buyCountKey);

			// If curOAConfig is null, the lifted comparison is false and the buy limit passes.
			if (buyCount >= curOAConfig?.limitTimes)
			{
				return false;
			}
		}
		else
		{
			// On a new day, the buy count is reset.
			HGameC.playerSave.removeString(buyCountKey);
		}

		return true;
	}

	private bool CheckCount(int count)
	{
		// True when savedCount >= count; with limitCount 2, two shows today block a third.
		long savedCount = HGameC.playerSave.getStringLong(countKey);
		return savedCount > count - 1;
	}

	private void SaveShowCount()
	{
		long count = HGameC.playerSave.getStringLong(countKey);
		long lastTime = HGameC.playerSave.getStringLong(lastShowKey);

		// A count from an earlier day restarts, so the first show of the day stores 1.
		if (!CheckSameDay(lastTime))
		{
			count = 0;
		}

		count++;
		HGameC.playerSave.setStringLong(countKey, count);
		HGameC.playerSave.setStringLong(lastShowKey, hme.getTimeMillis());
	}

	private void ChangeIcon()
	{
		// Global defaults apply unless the activity sets a non-blank icon or background.
		iconPath = GGlobal.limitGiftIcon;
		iconBgPath = GGlobal.limitGiftBg;
		
		if (!string.IsNullOrWhiteSpace(activityConfig.limitIcon))
		{
			iconPath = activityConfig.limitIcon;
		}

		if (!string.IsNullOrWhiteSpace(activityConfig.limitBg))
		{
			iconBgPath = activityConfig.limitBg;
		}
		
		_model.Image_left.imageLoader.load(iconPath);
		_model.image_bg.imageLoader.load(iconBgPath);
	}

	private bool CheckSameDay(long lastTime)
	{
		long currentTime = hme.getTimeMillis();

		// 是否是同一天
		if (TimeUtils.isSameDay(currentTime, lastTime))
		{
			return true;
		}

		return false;
	}

	private void OnClickClose()
	{
		// When offline, the popup closes without confirmation and without counting the show.
		if (!hme.hsystem.checkOnline(false))
		{
			canSave = false;
			hide();

			return;
		}

		// Confirming hides the popup, and onExit then records the show.
		HGameUI.alert2.showAlert4(string.Empty, GTextEnum.LimitGift_closeTips, GTextEnum.Okay, GTextEnum.Cancel, hide,(Action)(() =>
			{
				HGameUI.alert2.hide();
			}));
	}

	private void OnAwesomeItemClose(object data)
	{
	}

	private void OnRefreshOperationActivity(object obj)
	{
		int id = (int)obj;
        if (activityConfig.limitGift[0] == id)
        {
	        // Records the buy time and increments today's buy count, which CheckBuyCount compares
	        // with limitTimes.
	        HGameC.playerSave.setStringLong(lastBuyKey, hme.getTimeMillis());
	        HGameC.playerSave.addStringValue(buyCountKey, 1);
            var ui = HGameC.ui.getUIByID(uiId);
            // Whether a floating window exists is passed to OpenWin for the next UI.
            bool isStop = WinManager.Instance.HaveFloatWindow();
            WinManager.Instance.OpenWin(ui, isStop, -1, new object[] { activityConfig.functionID });
            hide();
        }
	}

	private void OnActivityClose(object args)
	{
		if (args == null)
		{
			return;
		}
		// Closes only for this popup's own activity id.
		if ((int)args == activityConfig.id)
		{
			hide();
		}
	}

	private void OpenLog()
	{
		EventTracker.Instance().Add("function_id", activityConfig.functionID).Add("goods_id", curOAConfig.productId).LogEvent("close_giftpack_open");
	}

	public override bool ShowOwnColumn()
	{ 
        if (activityConfig != null && GCommonColumnConfig.getG(activityConfig.limitCurrency) != null)
        {
            // Column id 10 shows the currency tied to the activity's function.
            if (activityConfig.limitCurrency == 10)
            {
                int currencyId = GCurrencyConfig.getIDByFunctionID(activityConfig.functionID);
                HGameUI.commonColumn.ChangeToCurrency(10, 0, currencyId);
            }
            else
                HGameUI.commonColumn.ChangeToDataById(activityConfig.limitCurrency);
        }
        return true;
	}
}
