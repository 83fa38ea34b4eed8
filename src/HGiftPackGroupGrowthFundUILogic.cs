/*
 * Runs the growth fund screen inside the gift pack group's growthFund node: one purchase unlocks
 * tier rewards, listed in a scroll sorted by unlock level. Each tier shows a level progress bar
 * until the player reaches its unlock level, then a claim button. A claim click must pass a
 * cooldown. If the fund is not yet bought, the click starts the purchase, and a successful
 * callback sets IsClickReward so that OnServerPurchased claims the remembered grid once the server
 * confirms. OnServerPurchased also refreshes the buy button, time row and list after a delay.
 */
using System;
using GamePlus.Analysis;
using GamePlus.platform;
using ShineEngine;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using UnityEngine;

/// <summary>
/// (giftPackGroupGrowthFundUI)成长基金界面logic
/// </summary>
public class HGiftPackGroupGrowthFundUILogic:HGameUILogicBase
{
	public HPlayer hme=HGameC.player;
	/// <summary>
	/// Cached purchase state, reread in onEnter and after a confirmed purchase.
	/// </summary>
	bool isBuyGrowth;
	private SList<GGrowthFoundConfig> datas;
	/// <summary>
	/// Cooldown on claim clicks; OnReceive ignores clicks until it passes and restarts it on each
	/// accepted click.
	/// </summary>
	ShineEngine.TimePassData _passData = ShineEngine.TimePassData.createForOver(1000);
	/// <summary>
	/// Set by a successful purchase callback started from a claim click; OnServerPurchased consumes
	/// and clears it.
	/// </summary>
	bool IsClickReward;
	/// <summary>
	/// Grid index of the last accepted claim click, claimed after purchase when IsClickReward is
	/// set.
	/// </summary>
	int GridIndex;
	private UIModel_giftPackGroupGrowthFundUILogic _model;
	public static HGiftPackGroupGrowthFundUILogic create()
	{
		HGiftPackGroupGrowthFundUILogic logic = new HGiftPackGroupGrowthFundUILogic();
		
		logic.construct(GGameUILogicType.giftPackGroupGrowthFundUI);

		return logic;
	}

	protected override UIModel createModel()
	{
		return _model=new UIModel_giftPackGroupGrowthFundUILogic();
	}

	protected override void initModelObject()
	{
		_modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().growthFund.transform, false);
		_modelObject.transform.localPosition = Vector3.zero;
		base.initModelObject();
	}

	protected override void init()
	{
		base.init();

		_model.Button.click = this.Buy;
		// The button text is the platform price of the growth fund product.
		_model.Button.setTextString(OsUtil.Price(GGlobal.growthGoodId).ToString());
		string desc = BaseC.logic.replaceText(1, GTextEnum.Growth_desc, null);
		_model.Text_word.setString(desc);
		this.registPlayerEventListener(EventType.PurchasedServer, this.OnServerPurchased);
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		
		isBuyGrowth = hme.store.getHPartData().isBuyGrowth;
		// The buy button and time row show only while the fund is unbought.
		_model.Button.setActive(!isBuyGrowth);
		_model.growthTimeRoot.setActive(!isBuyGrowth);
		
		_model.sScroll.setDataAction(this.OnDataAction);
		datas = GGrowthFoundConfig.getGDic().getValueList();
		//按解锁等级从小到大
		datas.sort((x, y) => x.unlockLv - y.unlockLv);
		
		// Grids bind in sorted order, so dataIndex in OnDataAction and datas.indexOf in
		// OnReceiveOver refer to the same positions.
		_model.sScroll.setDataList(datas);
		_model.sScroll.gridForEach((UIElement_growthFund fund)=>
		{
			fund.Button.gridClick = this.OnReceive;
		});
		
		string temp = string.Empty;
		FunEventGroupItemData funData = hme.funEventGroup.getFunData(GlobalDefine.FunctionType.GrowthFund);
		// With no function data the time text stays empty.
		if (funData != null)
		{
			string timeStr1 = TimeUtils.getTimeStr(funData.startTime, true);
			string timeStr2 = TimeUtils.getTimeStr(hme.funEventGroup.getEventEndTime(GlobalDefine.FunctionType.GrowthFund), true);
			temp = TimeUtil.GetTimeStrByFormat(timeStr1) + " - " + TimeUtil.GetTimeStrByFormat(timeStr2);
		}
		_model.txt_growth_title.setText(GTextEnum.GrowthFundCountDown_title);
		_model.txt_growth_time.setText(temp);

		EventTracker.Instance().LogEvent("growthFund_in");
		HGameC.playerUtil.EnterFunction(GlobalDefine.FunctionType.GrowthFund);
	}

	protected override void onExit()
	{
		base.onExit();
	}
	
	//奖励信息初始化
	private void OnDataAction(int index, int dataIndex)
	{
		var grid = _model.sScroll.getGrid(index);
		GGrowthFoundConfig config = datas[dataIndex];
		RewardConfig rewardConfig = RewardConfig.get(config.rewardId);
		// Each tier's reward must list at least two show items: the first is read as gold, the
		// second as the displayed item.
		int goldCount = rewardConfig.getShowItems()[0].num;
		GItemConfig gItemConfig=GItemConfig.getG(rewardConfig.getShowItems()[1].id);
		grid.gold_num.setString(goldCount.ToString());
		int itemCount = rewardConfig.getShowItems()[1].num;
		grid.Image_item.load(gItemConfig.icon);
		grid.item_num.setString(itemCount.ToString());
		grid.card_back.load(config.cardBack);
		grid.card_Front.load(config.cardFront);
		string unlockText = string.Format(GTextEnum.Growth_unlock, config.unlockLv);
		grid.Text_unlock.setString(unlockText);
		bool received = hme.store.isFoundReceived(config.id);
		// isValid is true while the player's level has not yet reached the tier, and that branch
		// shows progress instead of the claim button.
		bool isValid = !hme.store.GrowthLvValid(config.id);
		grid.Button.setActive(false);
		grid.slider.setActive(false);
		if (isValid)
		{
			grid.slider.setActive(true);
			var length = 366;
			// Bar width is level / unlockLv times 366; for example, level 30 toward unlock level
			// 60 gives 183.
			var xLength = ((float)hme.hrole.getHPartData().levelLevel / (float)GGrowthFoundConfig.getG(config.id).unlockLv) * length;
			grid.slider.transform.Find("slider_groupScore/Img").GetComponent<RectTransform>().sizeDelta = new Vector2(xLength,
				grid.slider.transform.Find("slider_groupScore/Img").GetComponent<RectTransform>().sizeDelta.y);
			grid.slider.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}/{1}", hme.hrole.getHPartData().levelLevel,
				GGrowthFoundConfig.getG(config.id).unlockLv);
		}
		else
		{
				// Reached tiers show the button, grayed once received.
				if (received)
					GGameUtils.turnGray(grid.Button.gameObject);
				else
					GGameUtils.removeMaterial(grid.Button.gameObject);
				grid.Button.setActive(true);
		}

		string str = string.Empty;
		str = received ? GTextEnum.LimitLevel_rewarded_button_text : GTextEnum.Text_claim;
		grid.Button.setTextString(str);
	}

	private void OnReceive(int gridIndex)
	{
		if (!this._passData.isOver())
		{
			return;
		}
		
		GridIndex = gridIndex;
		_passData.reStart();
		// For an unbought fund the click starts the purchase instead of claiming; the claim
		// happens later in OnServerPurchased if the callback reported success.
		if (!hme.store.getHPartData().isBuyGrowth)
		{
			Buy((m) =>
			{
				if (m.Result)
				{
					IsClickReward = true;
				}
			});
			return;
		}

		OnReceiveOver(gridIndex);
	}

	void OnReceiveOver(int gridIndex)
	{
		// Reads the tier from the grid's bound data and finds its position in datas to get the
		// logged phase number.
		GGrowthFoundConfig config = ((GGrowthFoundConfig)_model.sScroll.getGridData(gridIndex));
		int dataIndex = datas.indexOf(config);
		string error;
		// Checks run in order: level not reached, then already received. Each one shows a tip and
		// logs a failed click.
		if (!hme.store.GrowthLvValid(config.id))
		{
			error = GTextEnum.Growth_lack_lv_tips;
			HGameUI.getTips().showText(error, Vector3.zero, 1200);
			EventLog(config.rewardId, dataIndex, false);
			return;
		}

		if (this.hme.store.isFoundReceived(config.id))
		{
			error = GTextEnum.Growth_finished_tips;
			HGameUI.getTips().showText(error, Vector3.zero, 1200);
			EventLog(config.rewardId, dataIndex, false);
			return;
		}

		if (hme.store.GetGrowthReward(config.id))
		{
			// While fewer rewards are recorded than there are configured tiers, the list is
			// redrawn; once the counts match, reGetGrowthGift is dispatched instead.
			if (GGrowthFoundConfig.getGDic().length() != hme.store.getHPartData().growthReward.length())
			{
				_model.sScroll.setDataList(datas);
			}
			else
			{
				hme.dispatch(GameEventType.GameEvent.reGetGrowthGift);
			}
			EventLog(config.rewardId, dataIndex, true);
		}
	}

	private void OnServerPurchased(object args)
	{
		ChargeResultData result = (ChargeResultData)args;
		// Ignores compensation results, invalid results, and goods whose type is not the growth
		// fund charge type.
		if (result.compensate)
		{
			return;
		}

		if (!result.isValid) return;
		GRmbShopConfig goodConfig = GRmbShopConfig.getG(result.goodId);
		if (goodConfig.type != ActivityC.GrowthFundChargeType) return;
		#region Firebase
		FbEventLog.Instance.log_view_content(goodConfig.id);
		#endregion
		// The view refresh runs after a 500 delay, while the pending claim below runs immediately.
		TimeDriver.instance.setTimeOut(() =>
		{
			isBuyGrowth = hme.store.getHPartData().isBuyGrowth;
			_model.Button.setActive(!isBuyGrowth);
			_model.growthTimeRoot.setActive(!isBuyGrowth);
			_model.sScroll.setDataList(datas);
		}, 500);

		HGameC.redPoint.refreshOne(RedPointControlTool.S_GrowthFund);
		if (this.IsClickReward)
		{
			OnReceiveOver(GridIndex);
			this.IsClickReward = false;
		}
	}

	void Buy()
	{
		this.Buy(null);
	}
	
	void Buy(Action<GamePlus.bean.ChargeResult> callBack = null)
	{
		bool isbuy = hme.store.getHPartData().isBuyGrowth;
		// Skipped when the fund is already bought or the GrowthFound PlayerPrefs value is 1;
		// callBack then never runs.
		bool local = PlayerPrefs.GetInt("GrowthFound") == 1;
		if (isbuy || local)
			return;
		HGameC.purchase.Purchase(GGlobal.growthGoodId,
			callBack,
			GGlobal.growthGoodId,
			ActivityC.GrowthFundChargeType,"",-1,-1,
			string.Format("{0}",GlobalDefine.FunctionType.GrowthFund)
			);
	}
	
	void EventLog(int rewardId, int dataIndex, bool success)
	{
		string eventName = "";
		if (success)
		{
			eventName = "growth_package_receive";
			// Phase numbers are 1-based: the position in the sorted datas plus one.
			HGameC.playerUtil.GrowthPackageReceive(rewardId, dataIndex + 1);
		}
		else
		{
			eventName = "growth_package_click";
			HGameC.playerUtil.GrowthPackageClick(rewardId, dataIndex + 1);
		}
		EventTracker.Instance().Add("reward_id", rewardId).Add("phase_id", dataIndex + 1).LogEvent(eventName);
	}
}
