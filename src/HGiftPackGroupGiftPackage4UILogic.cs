/*
 * Shows a two-tier gift pack: a paid tier on the left (RmbId) and a tier on the right (FreeId)
 * that opens once the paid one is sold out. onEnter sorts the activity's show IDs into the two ids
 * by currency type, fills prices and rewards, starts a countdown, logs entry analytics, and then
 * calls LoadButton. LoadButton turns purchase counts into two sold flags and lays out both
 * buttons, the mask over the right side and the highlight effects; it runs again on each
 * REFRESH_OPERATIONSACTIVITY1 event. OnClickBuy and OnClickFree share one click cooldown.
 * SwitchButton animates the left-to-right handover when it is called while the mask is showing.
 */
using ShineEngine;
using System;
using DG.Tweening;
using GamePlus.Analysis;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;
using Tripeaks.Utils;
using TriPeaks.UI;

/// <summary>
/// 半价礼包4
/// </summary>
public class HGiftPackGroupGiftPackage4UILogic:HGameUILogicBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_giftPackGroupGiftPackage4UILogic _model;

	/// <summary>
	/// When _functionId equals FunctionId, the countdown end comes from this activity config
	/// instead of the player's event group.
	/// </summary>
	private const int ActivityId =58;
	private const int FunctionId = 424;
	private int _functionId = 424;

	/// <summary>
	/// 活动范围 统计用
	/// </summary>
	private string activityScope = "";

	/// <summary>
	/// Placeholder until onEnter appends the player id and function id to form the per-player save
	/// key.
	/// </summary>
	private string LocalActivity1OpenTime = "LocalActivity1OpenTime";

	/// <summary>
	/// Fade duration passed to DOFade in SwitchButton.
	/// </summary>
	private const float SwitchButtonTime = 2f;

	/// <summary>
	/// Both ids are reset to -1 in onEnter; a negative value means no tier of that kind was found.
	/// </summary>
	int RmbId = -1;
	int FreeId = -1;

	private SList<ItemCommonShowTool> _leftTools;
	private SList<ItemCommonShowTool> _rightTools;
	private readonly TimePassData _passData=TimePassData.createForOver(1000);

	/// <summary>
	/// Handle of the countdown interval; ClearTime cancels it only when positive and then sets it
	/// to -1.
	/// </summary>
	private int _timeIndex;
	/// <summary>
	/// Remaining countdown value, reduced by 1000 on each interval tick.
	/// </summary>
	private long _currentTime;

	public static HGiftPackGroupGiftPackage4UILogic create()
	{
		HGiftPackGroupGiftPackage4UILogic logic = new HGiftPackGroupGiftPackage4UILogic();
		logic.construct(46);
		return logic;
	}

	protected override UIModel createModel()
	{
		return _model=new UIModel_giftPackGroupGiftPackage4UILogic();
	}

	protected override void initModelObject()
	{
		_modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().giftPackage4.transform,false);
		_modelObject.transform.localPosition=Vector3.zero;

		base.initModelObject();
	}

	protected override void init()
	{
		base.init();

		_model.Button_left.click = OnClickBuy;
		_model.Button_right.click = OnClickFree;

		registPlayerEventListener(PlayerEvent.REFRESH_OPERATIONSACTIVITY1,onFuncRefreshOperationsActivity1);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();

		if(_showArgs.Length>0)
		{
			_functionId =(int)_showArgs[0];
		}
		// Second show argument: when true, the effect root stays hidden and is shown 600 later
		// through setTimeOut.
		bool playEffect = false;
		if (_showArgs.Length>1)
		{
			playEffect = (bool)_showArgs[1];
		}
		_model.effRoot.setActive(!playEffect);
		InitTime();


		activityScope = PlayerUtil.EventType(_functionId);
		LocalActivity1OpenTime = "LocalActivity1OpenTime" + hme.role.playerID.ToString() + _functionId.ToString();
		OperationsActivity1ToolData data= hme.hfunc.getOperationsActivity1Tool(_functionId).GetActivityData();
		if (data == null)
		{
			Ctrl.errorLog("找不到GiftPackage4数据1", _functionId);
			return;
		}
		
		GFunctionConfig functionConfig = GFunctionConfig.getG(_functionId);
		_model.Image_bg.load(functionConfig.backGroundTex);
		RmbId = -1;
		FreeId = -1;
		hme.advertise.noAdsLayerType();

		// If several show IDs share a currency type, the last one seen wins; every id that is not
		// type 2 is treated as the free tier.
		foreach (var showID in data.showIDList)
		{
			var operationsActivity1Config = GOperationsActivity1Config.getG(showID);
			if (operationsActivity1Config.shopCurrencyType == 2)
			{
				RmbId = operationsActivity1Config.id;
				FbEventLog.Instance.log_view_content(operationsActivity1Config.productId);
			}
			else
			{
				FreeId = operationsActivity1Config.id;
			}
		}

		// Any early return here or below skips the remaining setup, including the EnterFunction
		// call at the end.
		if (RmbId < 0 || FreeId < 0)
		{
			Ctrl.errorLog("找不到GiftPackage4数据2", _functionId);
			return;
		}

		var operationsActivity1Config2 = GOperationsActivity1Config.getG(RmbId);
		if (operationsActivity1Config2.shopCurrencyType != 2)
		{
			Ctrl.errorLog("找不到GiftPackage4数据3", _functionId);
			return;
		}

		var rmbShopConfig = GRmbShopConfig.getG(operationsActivity1Config2.productId);
		
		var realPrice =  OsUtil.Price(rmbShopConfig.id);
		
		_model.Text_rmb_left.setText(string.Format("{0}", realPrice));
		// Discount is displayed as a percentage off; for example, discount 0.3 gives Round(30) and
		// shows "-30%".
		_model.Text_sale_left.setText(string.Format("-{0}%", (int)Math.Round((operationsActivity1Config2.discount * 100))));
		LoadLeftReward(rmbShopConfig.rewardID, operationsActivity1Config2);
		
		var operationsActivity1Config3 = GOperationsActivity1Config.getG(FreeId);
		// FreeId was taken from any type other than 2, so a type other than 1 is rejected here.
		if (operationsActivity1Config3.shopCurrencyType != 1)
		{
			Ctrl.errorLog("找不到GiftPackage4数据4", _functionId);
			return;
		}

		var coinShopConfig = GCoinShopConfig.getG(operationsActivity1Config3.productId);
		LoadRightReward(coinShopConfig.rewardID, operationsActivity1Config3);
		LoadButton();
		
		_model.Text_title.setText(functionConfig.showTitle);
		_model.Text_extra.setText(GTextEnum.SubsectionBundle_extra);
		//iap tool 统计用
		GActivityConfig.getGDic().forEachValueS(g =>
		{
			if (g.functionID == _functionId)
			{
				var eventLog = (EventLog)EventTracker.Instance();
				eventLog.Add("functionid",g.id)
					.Add("secondary_ID",-1)
					.Add("activity_scope",activityScope);
				eventLog.LogEvent("enter_function");  //进入活动事件


				// recommend_payment is logged only when the saved value differs from this
				// activity's next start time; saving it afterwards keeps re-entries from logging
				// it again until that time changes.
				long recommendedTime = HGameC.playerSave.getStringLong(LocalActivity1OpenTime);
				long _dayOClockTime = g.startTimeT.getNextTime();
				if (recommendedTime != _dayOClockTime)
				{
					EventLog recommendedLog = (EventLog)EventTracker.Instance();
					recommendedLog.Add("ItemId", RmbId.ToString())
						.Add("activity_config_id", g.id)
						.Add("activity_scope", activityScope);
					recommendedLog.LogEvent("recommend_payment");//推荐事件

					HGameC.playerSave.setStringLong(LocalActivity1OpenTime, _dayOClockTime);
				}
			}
		});
		if (playEffect)
		{
			setTimeOut(() =>
			{
				_model.effRoot.setActive(true);
			}, 600);
		}
		
		HGameC.playerUtil.EnterFunction(_functionId);//进入功能统计
	}
	
	protected override void onExit()
	{
		base.onExit();
	}
	
	void onFuncRefreshOperationsActivity1()
	{
		LoadButton();
	}
	
	private void InitTime()
	{
		// Cancels any countdown left from a previous entry so two intervals never tick at once.
		ClearTime();

		var serverTime = DateControl.getTimeMillis();
		long lastTime;
		if (_functionId == FunctionId)
		{
			GActivityConfig gActivityConfig = GActivityConfig.getG(ActivityId);
			// A missing config returns before Text_time is set, so the previous text stays.
			if (gActivityConfig == null)
			{
				return;
			}

			lastTime = gActivityConfig.endTimeT.getNextTime() - serverTime;
		}
		else
		{
			lastTime = hme.funEventGroup.getEventLastTime(_functionId);
		}
		

		_currentTime = lastTime;
		// An already expired time leaves the label unchanged and starts no interval.
		if (_currentTime <= 0)
		{
			return;
		}

		var time = TimeUtils.getDayOrTimeStringByMillis2(_currentTime);
		_model.Text_time.setString(time);

		_timeIndex = setInterval(time1 =>
		{
			// Ticks once per interval; reaching zero stops the interval, shows "--" and dispatches
			// ACTIVITY_END.
			_currentTime -= 1000;
			if (_currentTime <= 0)
			{
				_currentTime = 0;
				ClearTime();
				_model.Text_time.setString("--");
				me.dispatch(PlayerEvent.ACTIVITY_END, null);
				return;
			}
			var time2 = TimeUtils.getDayOrTimeStringByMillis2(_currentTime);
			_model.Text_time.setString(time2);
		}, 1000);
	}
	
	private void ClearTime()
	{
		if (_timeIndex > 0) clearInterval(_timeIndex);
		_timeIndex = -1;
	}
	
	private void OnClickBuy()
	{
		if (!_passData.isOver())
		{
			return;
		}

		var tool = hme.hfunc.getOperationsActivity1Tool(_functionId);
		var itemData = tool.getDataDic().get(RmbId);
		var goperationsActivity1Config = GOperationsActivity1Config.getG(RmbId);

		// No record or a limit of -1 means the paid tier can still be bought; the cooldown
		// restarts only when a purchase is sent.
		if (itemData != null && goperationsActivity1Config.limitTimes != -1 && itemData.buyTimes >= goperationsActivity1Config.limitTimes)
		{
			return;
		}

		_passData.reStart();
		tool.buyOnce(RmbId);
	}

	private void OnClickFree()
	{
		if (!_passData.isOver())
		{
			return;
		}

		// Unlike OnClickBuy, the cooldown restarts before the checks, so even a click that buys
		// nothing blocks the next click.
		_passData.reStart();
		var tool = hme.hfunc.getOperationsActivity1Tool(_functionId);
		var itemData = tool.getDataDic().get(RmbId);
		var goperationsActivity1Config = GOperationsActivity1Config.getG(RmbId);

		// The right button first buys the paid tier if it is still available; the free tier is
		// claimed only after the paid one is sold out.
		if (itemData == null || goperationsActivity1Config.limitTimes == -1 || itemData.buyTimes < goperationsActivity1Config.limitTimes)
		{
			tool.buyOnce(RmbId);//第一个没买 买付费
		}
		else
		{
			var itemData2 = tool.getDataDic().get(FreeId);
			goperationsActivity1Config = GOperationsActivity1Config.getG(FreeId);

			if (itemData2 == null || goperationsActivity1Config.limitTimes == -1 || itemData2.buyTimes < goperationsActivity1Config.limitTimes)
			{
				tool.buyOnce(FreeId);
				var coinShopConfig = GOperationsActivity1Config.getG(FreeId);
				((EventLog)EventTracker.Instance()).Add("coinshop_id", coinShopConfig.productId).LogEvent("stagepack_free_reward");
				HGameC.playerUtil.StagePackFreeReward(coinShopConfig.productId);
			}
			//两个都买了 什么都不干
		}
	}

	/// <summary>
	/// 蒙层显示时 左边渐变为已售 再切右边购买按钮
	/// </summary>
	public void SwitchButton()
	{
		// With the mask showing, the right side is still locked, so the delayed callback fades the
		// left to sold and unlocks the right; otherwise the static layout is redrawn.
		if (_model.Image_mask.gameObject.activeSelf)
		{
			TimeDriver.instance.callLater(() =>
			{
				GGameUtils.setGrayButton(_model.Button_left, true, false);
				_model.liuguang_left.setActive(false);
				_model.Image_rmb_left.image.DOFade(0, SwitchButtonTime);
				_model.Text_rmb_left.text.DOFade(0, SwitchButtonTime);
				_model.Text_sold_left.setActive(true);
				_model.Text_sold_left.setText(GTextEnum.SubsectionBundle_sold);
				_model.Text_sold_left.text.color = new Color(1, 1, 1, 0);
				_model.Text_sold_left.text.DOFade(1, SwitchButtonTime);
				_model.sale_left.setActive(false);

				_model.Image_rmb_right.image.DOFade(0, SwitchButtonTime);
				_model.Text_rmb_right.text.DOFade(0, SwitchButtonTime);
				_model.Text_sold_right.setActive(true);
				_model.Text_sold_right.setText(GTextEnum.SubsectionBundle_free);
				_model.Text_sold_right.text.color = new Color(1, 1, 1, 0);
				_model.Text_sold_right.text.DOFade(1, SwitchButtonTime);
				GGameUtils.setGrayButton(_model.Button_right, false, true);
				_model.liuguang_right.setActive(true);

				// Touch stays disabled until the mask fade completes; only the OnComplete callback
				// turns it back on.
				GGameC.touch.SetBuildingAndUITouchEnable(false);
				_model.Image_mask.setActive(true);
				_model.Image_mask.image.DOFade(0, SwitchButtonTime)
					.OnComplete(() =>
					{
						_model.Image_mask.setActive(false);
						GGameC.touch.SetBuildingAndUITouchEnable(true);
					});
			});
		}
		else
		{
			LoadButton();
		}
	}
	/// <summary>
	///	加载左边道具
	/// </summary>
	private void LoadLeftReward(int leftRewardId,GOperationsActivity1Config operationsActivity1Config)
	{
		var leftRewardConfig = RewardConfig.get(leftRewardId);
		var item = leftRewardConfig.getShowItems();
		
		var leftCount = _model.reward_left.transform.childCount;
		// Child slots are filled in order; slots beyond the item count are hidden, and items
		// beyond the slot count are not shown.
		for (int i = 0; i < leftCount; i++)
		{
			var child = _model.reward_left.transform.GetChild(i);
			if (i >= item.Count)
			{
				child.gameObject.SetActive(false);
				continue;
			}

			UIElement_itemCommon2 uiElement_itemCommon2 = new UIElement_itemCommon2();
			uiElement_itemCommon2.init(child.gameObject);
			var val = hme.operationsActivity1.getNumCoefficient(operationsActivity1Config, item[i]);
			ItemCommonShowTool itemCommonShowTool;
			itemCommonShowTool =  new ItemCommonShowTool(uiElement_itemCommon2, CommonTextPosition.DOWN, true);
			itemCommonShowTool.itemDataCoefficient(item[i], val);
			itemCommonShowTool.setActive(true);
		}
	}

	/// <summary>
	/// 加载右边道具 只有1个道具时用单独的节点
	/// </summary>
	/// <param name="rightRewardId"></param>
	/// <param name="operationsActivity1Config"></param>
	private void LoadRightReward(int rightRewardId, GOperationsActivity1Config operationsActivity1Config)
	{
		var rightRewardConfig = RewardConfig.get(rightRewardId);
		int index = 0;

		var item = rightRewardConfig.getShowItems();

		// A single reward uses the separate reward_right1 node and hides the grid.
		if (item.Count == 1)
		{
			_model.reward_right.setActive(false);
			_model.reward_right1.setActive(true);
			var child = _model.reward_right1.transform.GetChild(0);
			var val = hme.operationsActivity1.getNumCoefficient(operationsActivity1Config, item[index]);
			UIElement_itemCommon2 uiElement_itemCommon2 = new UIElement_itemCommon2();
			uiElement_itemCommon2.init(child.gameObject);
			var itemCommonShowTool = new ItemCommonShowTool(uiElement_itemCommon2, CommonTextPosition.DOWN);
			itemCommonShowTool.itemDataCoefficient(item[index], val);
			itemCommonShowTool.setActive(true);
			return;
		}
		
		_model.reward_right.setActive(true);
		_model.reward_right1.setActive(false);
		
		var parentCount = _model.reward_right.transform.childCount;
		// index runs across all rows, so each row continues where the previous row's last slot
		// ended.
		for (int i = 0; i < parentCount; i++)
		{
			var parent = _model.reward_right.transform.GetChild(i);
			var childCount = parent.childCount;
			for (int j = 0; j < childCount; j++)
			{
				var child = parent.transform.GetChild(j);
				if (index >= item.Count)
				{
					child.gameObject.SetActive(false);
				}
				else
				{
					//显示
					var val = hme.operationsActivity1.getNumCoefficient(operationsActivity1Config, item[index]);
					UIElement_itemCommon2 uiElement_itemCommon2 = new UIElement_itemCommon2();
					uiElement_itemCommon2.init(child.gameObject);
					var itemCommonShowTool = new ItemCommonShowTool(uiElement_itemCommon2, CommonTextPosition.DOWN);
					itemCommonShowTool.itemDataCoefficient(item[index], val);
					itemCommonShowTool.setActive(true);
				}

				index++;
			}
		}

		//第二行道具 多于2个时显示
		var line2 = _model.reward_right.transform.Find("reward2");
		// The second row is shown only for more than 2 items, and the layout is then re-centred to
		// match.
		if (line2!=null)
		{
			line2.gameObject.SetActive(item.Count > 2);
			_model.reward_right.transform.GetComponent<VerticalCenterAlignComponent>().AlignLayout();
		}
	}
	
	private void LoadButton()
	{
		var tool = hme.hfunc.getOperationsActivity1Tool(_functionId);
		var itemData = tool.getDataDic().get(RmbId);
		var buy = false;
		var goperationsActivity1Config = GOperationsActivity1Config.getG(RmbId);
		// Sold out means a record exists, the limit is not -1 and purchases have reached it; the
		// same test is repeated for FreeId below.
		if (itemData != null && goperationsActivity1Config.limitTimes != -1 && itemData.buyTimes >= goperationsActivity1Config.limitTimes)
		{
			buy = true;
		}

		var isGetFree = false;
		var itemData2 = tool.getDataDic().get(FreeId);
		goperationsActivity1Config = GOperationsActivity1Config.getG(FreeId);

		if (itemData2 != null && goperationsActivity1Config.limitTimes != -1 && itemData2.buyTimes >= goperationsActivity1Config.limitTimes)
		{
			isGetFree = true;
		}
		
		LoadButton(buy, isGetFree);
	}

	private void LoadButton(bool isBuy, bool isGetFree)
	{
		// sale_right is hidden in both branches.
		_model.sale_right.setActive(false);
		
		// After the paid tier sells out, the left turns to sold, the mask hides and the right
		// shows its free label; the right button is greyed only once the free tier is also
		// claimed.
		if (isBuy)
		{
			GGameUtils.setGrayButton(_model.Button_left, true, false);
			_model.liuguang_left.setActive(false);
			_model.Image_rmb_left.setActive(false);
			_model.Text_rmb_left.setActive(false);
			_model.Text_sold_left.setActive(true);
			_model.Text_sold_left.setText(GTextEnum.SubsectionBundle_sold);
			_model.sale_left.setActive(false);
			_model.Image_mask.setActive(false);
			
			_model.Image_rmb_right.setActive(false);
			_model.Text_rmb_right.setActive(false);
			_model.Text_sold_right.setActive(true);
			_model.Text_sold_right.setText(GTextEnum.SubsectionBundle_free);
			if (isGetFree)
			{
				GGameUtils.setGrayButton(_model.Button_right, true, false);
				_model.liuguang_right.setActive(false);
			}
			else
			{
				GGameUtils.setGrayButton(_model.Button_right, false, true);
				_model.liuguang_right.setActive(true);
			}
		}
		else
		{
			GGameUtils.setGrayButton(_model.Button_left, false, true);
			_model.liuguang_left.setActive(true);
			_model.Image_rmb_left.setActive(true);
			_model.Text_rmb_left.setActive(true);
			_model.Text_sold_left.setActive(false);
			_model.sale_left.setActive(true);

			_model.liuguang_right.setActive(false);
			_model.Image_rmb_right.setActive(true);
			_model.Text_rmb_right.setActive(true);
			_model.Text_sold_right.setText(GTextEnum.SubsectionBundle_free);
			_model.Text_sold_right.setActive(false);
			// While the paid tier is unsold, the mask covers the right side and the right button
			// shows a price instead of the free label.
			_model.Image_mask.setActive(true);
			if (isGetFree)
			{
				GGameUtils.setGrayButton(_model.Button_right, true, false);
				_model.liuguang_right.setActive(false);
			}
			else
			{
				GGameUtils.setGrayButton(_model.Button_right, false, true);
				_model.liuguang_right.setActive(true);
			}
		}
	}
}
