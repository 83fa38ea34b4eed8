/*
 * Runs a three-pack gift screen nested inside the gift pack group's giftPackage4World node, driven
 * by an operations-activity tool chosen by function type. onEnter resolves the function type,
 * reads the activity's show ID list into shopIds, and fills each of the three buttons with a price
 * or bonus text and its reward items. LoadButton then marks each pack as buyable or sold out. All
 * purchases pass through buyCommon, which shares one cooldown timer across the buttons and checks
 * per-pack purchase limits. LoadButton also reruns on the activity refresh event, so it relies on
 * shopIds already set by onEnter.
 */
using System;
using GamePlus.Analysis;
using GamePlus.platform;
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Utils;
using UnityEngine;

/// <summary>
/// (giftPackGroupGiftPackage4WorldUI)礼包全屏1界面logic
/// </summary>
public class HGiftPackGroupGiftPackage4WorldUILogic:HGameUILogicBase
{
	
	public HPlayer hme=HGameC.player;
	private UIModel_giftPackGroupGiftPackage4WorldUILogic _model;

	/// <summary>
	/// Cooldown shared by every buy button; buyCommon proceeds only once it has passed and restarts
	/// it on each accepted purchase, so rapid clicks on any button are dropped.
	/// </summary>
	private readonly TimePassData _passData = TimePassData.createForOver(1000);
	private SList<int> shopIds;
	private SList<UIElement_giftPackageButton> buttons;
	/// <summary>
	/// Default function type, replaced in onEnter when the screen is shown with an argument.
	/// </summary>
	private int m_functionType = GlobalDefine.FunctionType.GiftPackage4World1;

	public static HGiftPackGroupGiftPackage4WorldUILogic create()
	{
		HGiftPackGroupGiftPackage4WorldUILogic logic = new HGiftPackGroupGiftPackage4WorldUILogic();
		
		logic.construct(GGameUILogicType.giftPackGroupGiftPackage4WorldUI);

		return logic;
	}

	protected override UIModel createModel()
	{
		return _model=new UIModel_giftPackGroupGiftPackage4WorldUILogic();
	}

	protected override void initModelObject()
	{
		// Parents the view under the group's giftPackage4World node, keeping local transform
		// values, and centres it before base setup.
		_modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().giftPackage4World.transform, false);
		_modelObject.transform.localPosition = Vector3.zero;
		base.initModelObject();
	}

	protected override void init()
	{
		base.init();
		
		_model.Button_left.Button.click = this.OnClickBuy1;
		_model.Button_middle.Button.click = this.OnClickBuy2;
		_model.Button_right.Button.click = this.OnClickFree;

		// Order matters: positions 0, 1 and 2 here must match the shopIds positions, because
		// LoadButton and setButtonText index both lists with the same value.
		buttons = new SList<UIElement_giftPackageButton>(3);
		buttons.add(_model.Button_left);
		buttons.add(_model.Button_middle);
		buttons.add(_model.Button_right);
		
		// Rebuilds button states whenever the activity data refreshes, for example after a
		// purchase updates buy counts.
		this.registPlayerEventListener(EventType.RefreshOpAct1Activity, OnFuncRefreshOperationsActivity1);
	}
	
	private void OnFuncRefreshOperationsActivity1()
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

		// The first show argument, if there is one, selects which activity this screen displays.
		if (_showArgs.Length > 0)
		{
			m_functionType = (int) _showArgs[0];
		}
		
		OperationsActivity1ToolData operationsActivity1Data = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityData();
		if (operationsActivity1Data == null)
		{
			Ctrl.errorLog("找不到GiftPackage4World数据1:", m_functionType);
			return;
		}

		// The ad-free badge is visible only while the event for this function type is open.
		_model.noad.setActive(hme.funEventGroup.isEventOpen(m_functionType));
		_model.noad_Text.setString(GTextEnum.Ad_free);
		
		shopIds = new SList<int>(3);
		foreach (var tempShowId in operationsActivity1Data.showIDList)
		{
			var tempOperationsActivity1Config = GOperationsActivity1Config.getG(tempShowId);
			shopIds.add(tempOperationsActivity1Config.id);
		}
		
		// The layout has three packs. Fewer aborts setup with an error, and the loop below ignores
		// any entries past the third.
		if (shopIds.Count < 3)
		{
			Ctrl.errorLog("找不到GiftPackage4World数据2:", m_functionType);
			return;
		}
		
		_model.Text_title.setString(GFunctionConfig.getG(m_functionType).showTitle);
		_model.Image_bg.load(GFunctionConfig.getG(m_functionType).backGroundTex);
		
		for (var index = 0; index < 3; index++)
		{
			GOperationsActivity1Config operationsActivity1Config=GOperationsActivity1Config.getG(shopIds[index]);
			// Real-money packs show the platform price on the button and log a view event; other
			// packs show a bonus label instead.
			if (operationsActivity1Config.shopCurrencyType == GlobalDefine.GShopCurrencyType.rmb)
			{
				var gRmbShopConfig=GRmbShopConfig.getG(operationsActivity1Config.productId);
				float realPrice =(float) Tripeaks.Utils.OsUtil.Price(gRmbShopConfig.id);
				setButtonText(realPrice, index);
				LoadRewardItem(gRmbShopConfig.rewardID, index, operationsActivity1Config);
				FbEventLog.Instance.log_view_content(operationsActivity1Config.productId);
			}
			else
			{
				GCoinShopConfig gCoinShopConfig=GCoinShopConfig.getG(operationsActivity1Config.productId);
				LoadRewardItem(gCoinShopConfig.rewardID, index, operationsActivity1Config);
				// The ratio is rounded before it is multiplied. For example, a discount of 0.5
				// gives 1/0.5 = 2, so the label reads +200% Extra. Every non-real-money pack
				// writes this same right_extra text, so the last one in the loop is what shows.
				string display = string.Format("+{0}%\nExtra",(int)Math.Round(1 / operationsActivity1Config.discount) * 100);
				_model.right_extra.setText(display);
			}
		}
		

		// Sold-out and highlight states are set only after the texts and rewards are filled.
		LoadButton();
		HGameC.playerUtil.EnterFunction(m_functionType);
	}
	
	private void LoadRewardItem(int rewardId, int index, GOperationsActivity1Config operationsActivity1Config)
	{
		Transform rewardTransform;
		// Maps pack position to its reward container: 1 is middle, 2 is right, and any other value
		// falls back to left.
		switch (index)
		{
			case 1:
				rewardTransform = _model.reward_middle.transform;
				break;
			case 2:
				rewardTransform = _model.reward_right.transform;
				break;
			default:
			{
				rewardTransform = _model.reward_left.transform;
				break;
			}
		}
		
		var items = RewardConfig.get(rewardId).getShowItems();
		var childCount = rewardTransform.transform.childCount;
		// Walks the prebuilt child slots. Slots beyond the reward's show items are hidden. Each
		// remaining slot gets a fresh wrapper showing its item, with the count scaled by this
		// pack's coefficient.
		for (var i = 0; i < childCount; i++)
		{
			var rewardItem = rewardTransform.transform.GetChild(i);
			if (i >= items.Count)
			{
				rewardItem.gameObject.SetActive(false);
				continue;
			}

			var coefficient = hme.operationsActivity1.getNumCoefficient(operationsActivity1Config, items[i]);
			UIElement_itemCommon2 uIElement_itemCommon = new UIElement_itemCommon2();
			uIElement_itemCommon.init(rewardItem.gameObject);

			ItemCommonShowTool itemCommonShowTool = new ItemCommonShowTool(uIElement_itemCommon, CommonTextPosition.DOWN);
			itemCommonShowTool.itemDataCoefficient(items[i], coefficient);
			itemCommonShowTool.setActive(true);
		}
	}


	private void setButtonText(float realPrice, int index)
	{
		// Positions with no matching button are ignored.
		if (buttons != null && buttons.Count > index)
		{
			buttons[index].Text_rmb.setText($"{realPrice}");
		}
	}

	/// <summary> 购买通用 </summary> <param name="rmbId"> 计费点 ID</param>
	private bool buyCommon(int rmbId)
	{
		// The click is rejected while the shared cooldown runs, before any limit check.
		if (!_passData.isOver())
		{
			return false;
		}

		OperationsActivity1Tool operationsActivity1 = hme.hfunc.getOperationsActivity1Tool(m_functionType);
		OperationsActivity1ChildToolData operationsActivity1ToolData = operationsActivity1.getDataDic().get(rmbId);
		if (operationsActivity1ToolData != null)
		{
			GOperationsActivity1Config operationsActivity1Config=GOperationsActivity1Config.getG(rmbId);
			// A limit of -1 means unlimited; otherwise the buy is refused once buyTimes reaches
			// limitTimes. A pack with no stored data skips this check.
			if (operationsActivity1Config.limitTimes!=-1&&operationsActivity1ToolData.buyTimes >= operationsActivity1Config.limitTimes)
			{
				return false;
			}
		}
		
		// The cooldown restarts only for a purchase that passed every check.
		_passData.reStart();
		
		operationsActivity1.buyOnce(rmbId);
		return true;
	}

	private void OnClickBuy1()
	{
		// Logs the event for position 0 whether or not buyCommon accepted the purchase.
		buyCommon(shopIds[0]);
		log(0, 1);
	}

	private void OnClickBuy2()
	{
		buyCommon(shopIds[1]);
	}

	private void OnClickFree()
	{
		// Buys the first pack, in order, that buyCommon accepts, then stops. Position 0 logs
		// number 1, the last position logs number 2, and a middle position logs nothing. For
		// example, with pack 0 sold out the middle pack is bought with no log.
		for (var index = 0; index < shopIds.Count; index++)
		{
			if(buyCommon(shopIds[index]))
			{
				if (index == 0)
				{
					log(index, 1);
					break;
				}

				if (index != shopIds.Count - 1)
				{
					break;
				}

				log(index, 2);
				break;
			}
		}
	}

	
	private void log(int idIndex, int number)
	{
		GOperationsActivity1Config operationsActivity1Config=GOperationsActivity1Config.getG(shopIds[idIndex]);
		EventTracker.Instance().Add("free_number", number).Add("coinshop_id", operationsActivity1Config.productId).LogEvent("stagepack2_free_reward");
		HGameC.playerUtil.StagePack2FreeReward(number, operationsActivity1Config.productId);
	}

	private void LoadButton()
	{
		OperationsActivity1Tool operationsActivity1 = hme.hfunc.getOperationsActivity1Tool(m_functionType);
		var firstIndex = -1;
		for (var index = 0; index < shopIds.Count; index++)
		{
			OperationsActivity1ChildToolData operationsActivity1ToolData = operationsActivity1.getDataDic().get(shopIds[index]);
			GOperationsActivity1Config operationsActivity1Config=GOperationsActivity1Config.getG(shopIds[index]);
			// A pack is still buyable when it has no stored data, is unlimited (-1), or has
			// buyTimes below limitTimes.
			if (operationsActivity1ToolData == null || operationsActivity1Config.limitTimes == -1 || operationsActivity1ToolData.buyTimes < operationsActivity1Config.limitTimes)
			{
				// Only the first buyable pack gets the liuguang highlight.
				if (firstIndex == -1)
				{
					firstIndex = index;
					buttons[index].liuguang.setActive(true);
				}
				else
				{
					buttons[index].liuguang.setActive(false);
				}
				
				buttons[index].Text_sold.setActive(false);
				buttons[index].Text_rmb.setActive(true);
				// Image_rmb is never shown on position 0.
				buttons[index].Image_rmb.setActive(index>0);
				GGameUtils.setGrayButton(buttons[index].Button, false, true);
			}
			else
			{
				GGameUtils.setGrayButton(buttons[index].Button, true, false);
				buttons[index].liuguang.setActive(false);
				buttons[index].Text_sold.setActive(true);
				buttons[index].Text_rmb.setActive(false);
				buttons[index].Image_rmb.setActive(false);
			}
		}

		// firstIndex stays -1 when all packs are sold out, which also shows the mask. With three
		// packs and pack 0 sold out, firstIndex is 1, so the mask shows (1 < 2) and the left
		// button hides. The mask hides only when the last pack is the first buyable one.
		_model.Image_mask.setActive(firstIndex< shopIds.Count-1);
		_model.Button_left.setActive(firstIndex == 0);
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
