/*
 * Shows a gift panel in one of two modes, chosen by a bool show argument. Normal mode shows two
 * paid packs (activity ids 999 and 1000) and a free pack (1001). Add mode shows one paid pack
 * (1002) plus a countdown node. Each refresh looks up every pack's tool and config again;
 * remaining purchases are limitTimes minus buyTimes, and at zero or below the button reads sold
 * out and turns gray. The free pack can be taken only when both paid packs are sold out, tracked
 * in buyPay1 and buyPay2. All four buy clicks share one throttle, and each logs a purchase event
 * in its buyOnce callback.
 */
using System.Collections.Generic;
using DG.Tweening;
using GamePlus.Analysis;
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Utils;
using UnityEngine;

public class HFishRewardUI : HGameUIBase
{
	private UIModel_fishRewardUI _model;
	public HPlayer hme = HGameC.player;

	/// <summary>
	/// Defaults to false and keeps its last value when onEnter receives no bool argument.
	/// </summary>
	private bool isNormal;//false为追加礼包

	private OperationsActivity1Tool _normalOPToolPay1;
	private GOperationsActivity1Config _normalOPConfigPay1;
	private OperationsActivity1Tool _normalOPToolPay2;
	private GOperationsActivity1Config _normalOPConfigPay2;
	private OperationsActivity1Tool _normalOPToolFree;
	private GOperationsActivity1Config _normalOPConfigFree;
	private OperationsActivity1Tool _normalOPToolAdd;
	private GOperationsActivity1Config _normalOPConfigAdd;
	
	/// <summary>
	/// Reset at the start of RushNormal and set true only when a limited paid pack has no purchases
	/// left. A missing tool or limitTimes of 0 leaves the flag false, which keeps the free pack
	/// locked.
	/// </summary>
	private bool buyPay1;
	private bool buyPay2;
	
	/// <summary>
	/// One throttle shared by all four buy buttons: a click on any of them is ignored until the
	/// time given here has passed since the last accepted click.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(100);

	//创建model
	protected override UIModel createModel()
	{
		return _model = new UIModel_fishRewardUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();

		// RushUI runs again whenever player event 450 fires, using the current isNormal.
		registPlayerEventListener(450, RushUI);

		_model.Button_close.click = hide;//关闭页面
		_model.normalfreebtn.click = OnClickNormalFree;
		_model.normalpay1btn.click = OnClickNormalPay1;
		_model.normalpay2btn.click = OnClickNormalPay2;
		_model.addpayBtn.click = OnClickAddPay;
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		
		// Only a leading bool argument changes the mode; anything else keeps the previous
		// isNormal.
		if (_showArgs != null && _showArgs.Length > 0 && _showArgs[0] is bool)
		{
			isNormal = (bool)_showArgs[0];
		}

		RushUI();
	}

	private void RushUI()
	{
		// Exactly one of the normal and add sections is visible.
		_model.normal.setActive(isNormal);
		_model.add.setActive(!isNormal);

		if (isNormal)
		{
			RushNormal();
		}
		else
		{
			RushAdd();
		}
	}
	
	protected override void onExit()
	{
		base.onExit();
	}

	private void RushNormal()
	{
		// The countdown node is hidden in normal mode; RushAdd turns it back on.
		_model.node_time.setActive(false);
		
		_model.title.setString(GTextEnum.Fish_gift_normal_title);
		_model.dse.setString(GTextEnum.Fish_gift_normal_dse);

		buyPay1 = false;
		buyPay2 = false;
		
		_normalOPToolPay1 = hme.hfunc.getOperationsActivity1Tool(999);
		if (_normalOPToolPay1 != null)
		{
			_model.normalpay1.setActive(true);
			_normalOPConfigPay1 = hme.operationsActivity1.GetSingleConfig(999);
			
			// With limitTimes 0 or less the section stays visible, but its button text, items and
			// gray state are left as they were.
			if (_normalOPConfigPay1.limitTimes > 0)
			{
				var info = _normalOPToolPay1.GetActivityInfoById(_normalOPConfigPay1.id);
				int limit = _normalOPConfigPay1.limitTimes;
				
				// Example: limit 1 and buyTimes 1 gives 0, so the button shows sold out and
				// buyPay1 becomes true.
				int leftTime = limit - info.buyTimes;
				int productId = _normalOPConfigPay1.productId;
				

				// Paid packs take their reward from GRmbShopConfig; the free pack below uses
				// GCoinShopConfig.
				int rewardId = GRmbShopConfig.getG(productId).rewardID;
				RushReward(_model.normalpay1item1,_model.normalpay1item2,rewardId);

				if (leftTime <= 0)
				{
					_model.normalpay1btn.setTextString(GTextEnum.ThreeClear_soldout);
					GGameUtils.setGrayButton(_model.normalpay1btn, true, false);
					buyPay1 = true;
				}
				else
				{
					// The platform price for productId is shown with a "$" prefix.
					_model.normalpay1btn.setTextString("$" + string.Format("{0}",OsUtil.Price(productId)));
					GGameUtils.setGrayButton(_model.normalpay1btn, false, true);
				}
			}
		}
		else
		{
			_model.normalpay1.setActive(false);
		}
		
		_normalOPToolPay2 = hme.hfunc.getOperationsActivity1Tool(1000);
		if (_normalOPToolPay2 != null)
		{
			_model.normalpay2.setActive(true);
			_normalOPConfigPay2 = hme.operationsActivity1.GetSingleConfig(1000);
			
			if (_normalOPConfigPay2.limitTimes > 0)
			{
				var info = _normalOPToolPay2.GetActivityInfoById(_normalOPConfigPay2.id);
				int limit = _normalOPConfigPay2.limitTimes;
				
				int leftTime = limit - info.buyTimes;
				int productId = _normalOPConfigPay2.productId;
				
				int rewardId = GRmbShopConfig.getG(productId).rewardID;
				RushReward(_model.normalpay2item1,_model.normalpay2item2,rewardId);

				if (leftTime <= 0)
				{
					_model.normalpay2btn.setTextString(GTextEnum.ThreeClear_soldout);
					GGameUtils.setGrayButton(_model.normalpay2btn, true, false);
					buyPay2 = true;
				}
				else
				{
					_model.normalpay2btn.setTextString("$" + string.Format("{0}",OsUtil.Price(productId)));
					GGameUtils.setGrayButton(_model.normalpay2btn, false, true);
				}
			}
		}
		else
		{
			_model.normalpay2.setActive(false);
		}
		
		_normalOPToolFree = hme.hfunc.getOperationsActivity1Tool(1001);
		if (_normalOPToolFree != null)
		{
			_model.normalfree.setActive(true);
			_normalOPConfigFree = hme.operationsActivity1.GetSingleConfig(1001);
			
			if (_normalOPConfigFree.limitTimes > 0)
			{
				var info = _normalOPToolFree.GetActivityInfoById(_normalOPConfigFree.id);
				int limit = _normalOPConfigFree.limitTimes;
				int leftTime = limit - info.buyTimes;

				var d = GCoinShopConfig.getG(_normalOPConfigFree.productId);
				int rewardId = d.rewardID;
				RushReward(_model.normalfreeitem1,_model.normalfreeitem2,rewardId);
					
				if (leftTime <= 0)
				{
					_model.normalfreebtn.setTextString(GTextEnum.ThreeClear_soldout);
					GGameUtils.setGrayButton(_model.normalfreebtn, true, false);
				}
				else
				{
					_model.normalfreebtn.setTextString(GTextEnum.Free);
					GGameUtils.setGrayButton(_model.normalfreebtn, false, true);
				}

				
				// Because the flags were reset at the top of this method, the lock hides only when
				// both paid packs were found sold out in this same refresh.
				if (buyPay1 && buyPay2)
				{
					_model.freelock.setActive(false);
				}
				else
				{
					_model.freelock.setActive(true);
					_model.freelock.PlayAnim("idle", true);
				}
			}
		}
		else
		{
			_model.normalfree.setActive(false);
		}
	}

	private void RushReward(UIElement_itemCommon2 item1,UIElement_itemCommon2 item2,int rewardId)
	{
		// Element 0 is read without a count check, so the reward needs at least one show item; at
		// most two items are displayed and the rest are ignored.
		var itemList = RewardConfig.get(rewardId).getShowItems();
		
		ItemCommonShowTool first = new ItemCommonShowTool(item1, CommonTextPosition.UP, true, true);
		first.itemDataCoefficient(itemList[0], 1);
		if (itemList.Count > 1)
		{
			item2.setActive(true);
			ItemCommonShowTool second = new ItemCommonShowTool(item2, CommonTextPosition.UP, true, true);
			second.itemDataCoefficient(itemList[1], 1);
		}
		else
		{
			item2.setActive(false);
		}
	}

	/// <summary>
	/// Add mode fills its own nodes (addpay1tem, addpay2item) inline rather than through
	/// RushReward.
	/// </summary>
	private void RushAdd()
	{
		_model.title.setString(GTextEnum.Fish_gift_add_title);
		_model.dse.setString(GTextEnum.Fish_gift_add_dse);
		
		_normalOPToolAdd = hme.hfunc.getOperationsActivity1Tool(1002);
		if (_normalOPToolAdd != null)
		{
			_normalOPConfigAdd = hme.operationsActivity1.GetSingleConfig(1002);
			
			if (_normalOPConfigAdd.limitTimes > 0)
			{
				var info = _normalOPToolAdd.GetActivityInfoById(_normalOPConfigAdd.id);
				int limit = _normalOPConfigAdd.limitTimes;
				
				int leftTime = limit - info.buyTimes;
				int productId = _normalOPConfigAdd.productId;

				int rewardId = GRmbShopConfig.getG(productId).rewardID;

				if (leftTime <= 0)
				{
					_model.addpayBtn.setTextString(GTextEnum.ThreeClear_soldout);
					GGameUtils.setGrayButton(_model.addpayBtn, true, false);
				}
				else
				{
					_model.addpayBtn.setTextString("$" + string.Format("{0}",OsUtil.Price(productId)));
					GGameUtils.setGrayButton(_model.addpayBtn, false, true);
				}

				var itemList = RewardConfig.get(rewardId).getShowItems();
		
				ItemCommonShowTool first = new ItemCommonShowTool(_model.addpay1tem, CommonTextPosition.UP, true, true);
				first.itemDataCoefficient(itemList[0], 1);
				
				if (itemList.Count > 1)
				{
					_model.addpay2.setActive(true);
					ItemCommonShowTool second = new ItemCommonShowTool(_model.addpay2item, CommonTextPosition.UP, true, true);
					second.itemDataCoefficient(itemList[1], 1);
				}
				else
				{
					_model.addpay2.setActive(false);
				}
			}
			
		}
		
		// The countdown node is turned on and initialized even when the add pack's tool is
		// missing.
		_model.node_time.setActive(true);
		initTime(561, _model.node_time.transform);
	}

	private void OnClickNormalFree()
	{
		// Clicks inside the throttle window are dropped without feedback; an accepted click
		// restarts the window.
		if (!_clickTimePassData.isOver())
		{
			return;
		}

		_clickTimePassData.reStart();

		// Both flags must be true; otherwise a tip text is shown and no purchase starts.
		if (buyPay1  && buyPay2)
		{
			_normalOPToolFree.buyOnce(_normalOPConfigFree.id,()=>
			{
				int rewardId = GCoinShopConfig.getG(_normalOPConfigFree.productId).rewardID;
				
				var currencyList = new List<object>();
				// Only shopCurrencyType 2 adds a dollar price entry; for other types pay_cost is
				// logged as an empty list.
				if (_normalOPConfigFree.shopCurrencyType == 2)
				{
					currencyList.Add(new Dictionary<string, object>(){{ "currency_type", "dollar" },{"item_num",OsUtil.Price(_normalOPConfigFree.productId)} });
				}

				((EventLog)EventTracker.Instance()).Add("gift_id", _normalOPConfigFree.id).Add("pay_cost",currencyList).Add("buy_reward",src.hotfix.logUtils.ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData("oceanpack_purchase");
			});
		}
		else
		{
			HGameUI.getTips().showText(GTextEnum.Fish_gift_normal_buttonClick, Vector3.zero);
		}
	}

	private void OnClickNormalPay1()
	{
		if (!_clickTimePassData.isOver())
		{
			return;
		}

		_clickTimePassData.reStart();
		
		// Uses the tool and config stored by the last RushNormal; the log runs only inside the
		// buyOnce callback.
		_normalOPToolPay1.buyOnce(_normalOPConfigPay1.id,()=>
		{ 
			int rewardId = GRmbShopConfig.getG(_normalOPConfigPay1.productId).rewardID;
			
			var currencyList = new List<object>();
			if (_normalOPConfigPay1.shopCurrencyType == 2)
			{
				currencyList.Add(new Dictionary<string, object>(){{ "currency_type", "dollar" },{"item_num",OsUtil.Price(_normalOPConfigPay1.productId)} });
			}

			((EventLog)EventTracker.Instance()).Add("gift_id", _normalOPConfigPay1.id).Add("pay_cost", currencyList).Add("buy_reward",src.hotfix.logUtils.ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData("oceanpack_purchase");
		});
	}

	private void OnClickNormalPay2()
	{
		if (!_clickTimePassData.isOver())
		{
			return;
		}

		_clickTimePassData.reStart();
		
		_normalOPToolPay2.buyOnce(_normalOPConfigPay2.id,()=>
		{
			int rewardId = GRmbShopConfig.getG(_normalOPConfigPay2.productId).rewardID;
			
			var currencyList = new List<object>();
			if (_normalOPConfigPay2.shopCurrencyType == 2)
			{
				currencyList.Add(new Dictionary<string, object>(){{ "currency_type", "dollar" },{"item_num",OsUtil.Price(_normalOPConfigPay2.productId)} });
			}

			((EventLog)EventTracker.Instance()).Add("gift_id", _normalOPConfigPay2.id).Add("pay_cost",currencyList).Add("buy_reward",src.hotfix.logUtils.ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData("oceanpack_purchase");
		});
	}

	private void OnClickAddPay()
	{
		if (!_clickTimePassData.isOver())
		{
			return;
		}

		_clickTimePassData.reStart();
		
		// Logs "sprintpack_purchase", while the three normal-mode packs log "oceanpack_purchase".
		_normalOPToolAdd.buyOnce(_normalOPConfigAdd.id,()=>
		{
			int rewardId = GRmbShopConfig.getG(_normalOPConfigAdd.productId).rewardID;
			
			var currencyList = new List<object>();
			if (_normalOPConfigAdd.shopCurrencyType == 2)
			{
				currencyList.Add(new Dictionary<string, object>(){{ "currency_type", "dollar" },{"item_num",OsUtil.Price(_normalOPConfigAdd.productId)} });
			}

			((EventLog)EventTracker.Instance()).Add("gift_id", _normalOPConfigAdd.id).Add("pay_cost",currencyList).Add("buy_reward",src.hotfix.logUtils.ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData("sprintpack_purchase");
		});
	}
}
