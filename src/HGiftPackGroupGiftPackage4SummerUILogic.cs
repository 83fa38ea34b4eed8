/*
 * Shows a four-tier gift pack panel and buys whichever tier is clicked. onEnter reads the
 * activity's show IDs into shopIds, fills each tier's price, bonus label and rewards, and then
 * calls LoadButton. LoadButton marks each tier as sold out or still buyable, and it runs again on
 * every REFRESH_OPERATIONSACTIVITY1 player event. All purchases go through buyCommon, which shares
 * one click cooldown across the four buttons. shopIds and buttons must both be filled before any
 * click or refresh handler reads them by index.
 */
using System;
using System.Linq;
using GamePlus.Analysis;
using src.game.view.tool;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using Tripeaks.Utils;

/// <summary>
/// 半价礼包4东南亚改版 4个档位
/// </summary>
public class HGiftPackGroupGiftPackage4SummerUILogic:HGameUILogicBase
{
	/// <summary>
	/// Player whose function tools, purchase counts and reward coefficients are read throughout.
	/// </summary>
	public HPlayer hme=HGameC.player;
	private UIModel_giftPackGroupGiftPackage4SummerUILogic _model;

	/// <summary>
	/// Config ids of the four tiers in show order, rebuilt on every onEnter; index i matches
	/// buttons[i].
	/// </summary>
	private SList<int> shopIds;
	private SList<UIElement_giftPackageButton> buttons;
	/// <summary>
	/// Cooldown shared by all purchase clicks; buyCommon refuses while it runs and restarts it only
	/// when it actually sends a purchase.
	/// </summary>
	private readonly TimePassData _passData=TimePassData.createForOver(1000);
	/// <summary>
	/// Default function id; _showArgs[0] overrides it in onEnter.
	/// </summary>
	private int m_functionType = 492;

	public static HGiftPackGroupGiftPackage4SummerUILogic create()
	{
		HGiftPackGroupGiftPackage4SummerUILogic logic = new HGiftPackGroupGiftPackage4SummerUILogic();
		logic.construct(50);
		return logic;
	}

	protected override UIModel createModel()
	{
		return _model=new UIModel_giftPackGroupGiftPackage4SummerUILogic();
	}

	protected override void initModelObject()
	{
		_modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().giftPackage4Summer.transform,false);
		_modelObject.transform.localPosition=Vector3.zero;

		base.initModelObject();
	}

	protected override void init()
	{
		base.init();

		// The fourth button is bound to OnClickFree, not to a fourth tier buy.
		_model.Button_left.Button.click = OnClickBuy1;
		_model.Button_middle_1.Button.click = OnClickBuy2;
		_model.Button_middle_2.Button.click = OnClickBuy3;
		_model.Button_right.Button.click = OnClickFree;

		// Order is left, middle 1, middle 2, right, matching the shopIds indices 0 to 3 used by
		// LoadButton and setButtonText.
		buttons=new SList<UIElement_giftPackageButton>(4);
		buttons.add(_model.Button_left);
		buttons.add(_model.Button_middle_1);
		buttons.add(_model.Button_middle_2);
		buttons.add(_model.Button_right);

		registPlayerEventListener(PlayerEvent.REFRESH_OPERATIONSACTIVITY1,onFuncRefreshOperationsActivity1);
	}

	void onFuncRefreshOperationsActivity1()
	{
		LoadButton();
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// When no show argument is passed, the last value set is kept.
		if(_showArgs.Length > 0)
		{
			m_functionType = (int)_showArgs[0];
		}

		OperationsActivity1ToolData data = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityData();
		if (data == null)
		{
			Ctrl.errorLog("找不到GiftPackage4Summer数据1:", m_functionType);
			return;
		}
		shopIds=new SList<int>(4);

		foreach (var showID in data.showIDList)
		{
			var operationsActivity1Config = GOperationsActivity1Config.getG(showID);
			shopIds.add(operationsActivity1Config.id);
		}
		// Fewer than four configured tiers aborts before any text, button or analytics update;
		// when there are more than four, only the first four are used.
		if(shopIds.Count < 4)
		{
			Ctrl.errorLog("找不到GiftPackage4Summer数据2:", m_functionType);
			return;
		}

		_model.Text_title.setString(GFunctionConfig.getG(m_functionType).showTitle);
		_model.Image_bg.load(GFunctionConfig.getG(m_functionType).backGroundTex);

		for (int i = 0; i < 4; i++)
		{
			var operationsActivity1Config = GOperationsActivity1Config.getG(shopIds[i]);
			// Currency type 2 is a real-money product, so price and bonus text are shown; other
			// types use the coin shop and only get their rewards loaded.
			if (operationsActivity1Config.shopCurrencyType == 2)
			{
				var rmbShopConfig = GRmbShopConfig.getG(operationsActivity1Config.productId);
				var realPrice =  OsUtil.Price(rmbShopConfig.id);
				setButtonText(realPrice, i);
				setSaleText(operationsActivity1Config.discount, i);
				LoadRewardItem(rmbShopConfig.rewardID, i,operationsActivity1Config);
				FbEventLog.Instance.log_view_content(operationsActivity1Config.productId);
			}
			else
			{
				var coinShopConfig = GCoinShopConfig.getG(operationsActivity1Config.productId);
				LoadRewardItem(coinShopConfig.rewardID, i,operationsActivity1Config);
			}
		}
		
		LoadButton();
		HGameC.playerUtil.EnterFunction(m_functionType);//进入功能统计
	}

	private void setButtonText(float realPrice, int index)
	{
		// An index outside the buttons list is ignored instead of throwing.
		if (buttons != null && buttons.Count > index)
		{
			buttons[index].Text_rmb.setText(string.Format("{0}", realPrice));
		}
	}

	private void setSaleText(float discount, int index)
	{
		UIText text;
		// Index 0 and any other value not matched above fall through to the left label.
		switch (index)
		{
			case 1:
				text = _model.middle_1_sale_Text;
				break;
			case 2:
				text = _model.middle_2_sale_Text;
				break;
			default:
				text = _model.left_sale_Text;
				break;
		}

		// Bonus is computed from the inverse discount; for example, discount 0.5 gives 1/0.5 = 2,
		// rounded to 2, times 100, which shows "+200%\nExtra".
		var saleText = string.Format("+{0}%\nExtra", (int)Math.Round((1 / discount)) * 100);
		text.setText(saleText);
	}

	private void LoadRewardItem(int rewardId, int index,GOperationsActivity1Config operationsActivity1Config)
	{
		Transform rewardParent;
		switch (index)
		{
			case 1:
				rewardParent = _model.middle_1_reward.transform;
				break;
			case 2:
				rewardParent = _model.middle_2_reward.transform;
				break;
			case 3:
				rewardParent = _model.right_reward.transform;
				break;
			default:
				rewardParent = _model.left_reward.transform;
				break;
		}

		var rewardConfig = RewardConfig.get(rewardId);
		var items = rewardConfig.getShowItems();

		// Each child slot under the tier's reward node takes one reward item in order; slots
		// beyond the item count are hidden, and items beyond the slot count are not shown.
		var childCount = rewardParent.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			var child = rewardParent.transform.GetChild(i);
			if (i >= items.Count)
			{
				child.gameObject.SetActive(false);
				continue;
			}
			// Displayed amount is scaled by a per-activity coefficient for this tier.
			var val = hme.operationsActivity1.getNumCoefficient(operationsActivity1Config, items[i]);
			UIElement_itemCommon2 uiElement_itemCommon2 = new UIElement_itemCommon2();
			uiElement_itemCommon2.init(child.gameObject);
			ItemCommonShowTool itemCommonShowTool = new ItemCommonShowTool(uiElement_itemCommon2, CommonTextPosition.UP, true, false, false);
			itemCommonShowTool.itemDataCoefficient(items[i], val);
			itemCommonShowTool.setActive(true);
		}
	}

	/// <summary>
	/// Returns true only when a purchase request was sent, meaning the cooldown has passed and the
	/// tier is not at its limit.
	/// </summary>
	private bool buyCommon(int rmbId)
	{
		if (!_passData.isOver())
		{
			return false;
		}

		var tool = hme.hfunc.getOperationsActivity1Tool(m_functionType);
		var itemData = tool.getDataDic().get(rmbId);
		// A missing purchase record counts as never bought, and a limitTimes of -1 never blocks.
		if (itemData != null)
		{
			var goperationsActivity1Config = GOperationsActivity1Config.getG(rmbId);
			if (goperationsActivity1Config.limitTimes != -1 && itemData.buyTimes >= goperationsActivity1Config.limitTimes)
			{
				return false;
			}
		}

		_passData.reStart();
		tool.buyOnce(rmbId);
		return true;
	}

	private void OnClickBuy1()
	{
		buyCommon(shopIds[0]);
	}
	private void OnClickBuy2()
	{
		buyCommon(shopIds[1]);
	}
	private void OnClickBuy3()
	{
		buyCommon(shopIds[2]);
	}

	private void OnClickFree()
	{
		// Buys the earliest tier that buyCommon accepts, so earlier unsold paid tiers are bought
		// before the last one.
		for (int i = 0; i < shopIds.Count; i++)
		{
			if (buyCommon(shopIds[i]))
			{
				// A tier other than the last was bought, so the free-reward logging below is
				// skipped.
				if (i != shopIds.Count - 1)
				{
					break;
				}

				// Reached only when the last tier was the one purchased; it logs the free reward
				// and reports it.
				var goperationsActivity1Config = GOperationsActivity1Config.getG(shopIds[i]);
				((EventLog)EventTracker.Instance()).Add("coinshop_id", goperationsActivity1Config.productId).LogEvent("stagepack1_free_reward");
				HGameC.playerUtil.StagePack1FreeReward(goperationsActivity1Config.productId);
				break;
			}
		}
	}

	private void LoadButton()
	{
		OperationsActivity1Tool tool = hme.hfunc.getOperationsActivity1Tool(m_functionType);

		// Stays -1 until the first still-buyable tier is found; only that tier gets the liuguang
		// highlight.
		var beginIndex = -1;

		for (int i = 0; i < shopIds.Count; i++)
		{
			var itemData = tool.getDataDic().get(shopIds[i]);
			var goperationsActivity1Config = GOperationsActivity1Config.getG(shopIds[i]);
			// Buyable when there is no record, when the limit is -1 (unlimited), or when purchases
			// are under the limit.
			if (itemData == null || goperationsActivity1Config.limitTimes == -1 || itemData.buyTimes < goperationsActivity1Config.limitTimes)
			{
				if (beginIndex == -1)
				{
					beginIndex = i;
					buttons[i].liuguang.setActive(true);
				}
				else
				{
					buttons[i].liuguang.setActive(false);
				}
				GGameUtils.setGrayButton(buttons[i].Button, false, true);
				buttons[i].Text_sold.setActive(false);
				buttons[i].Text_rmb.setActive(true);
				buttons[i].Image_rmb.setActive(true);
			}
			else
			{
				GGameUtils.setGrayButton(buttons[i].Button, true);
				buttons[i].liuguang.setActive(false);
				buttons[i].Text_sold.setActive(true);
				buttons[i].Text_rmb.setActive(false);
				buttons[i].Image_rmb.setActive(false);
			}
		}

		// Mask is hidden only when the first buyable tier is the last one (beginIndex 3 with four
		// tiers).
		_model.Image_mask.setActive(beginIndex < shopIds.Count - 1);
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
