/*
 * Offers up to two clover gift purchases for a failed level. Each of the two item widgets is
 * filled from the level data's failGiftList, and widgets beyond its length are hidden. A buy click
 * is throttled, checks that the player is online, records the gift's clover count and shop id, and
 * starts a purchase whose JSON remark carries the level id and gift id. When a PURCHASED player
 * event arrives for a BUY_DOUBLE_GIFT good, the panel logs the purchase, hides, and shows a reward
 * panel holding the recorded clovers.
 */
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using src.game.view.tool;

public class HForestAdventureCloverGiftUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;

	private UIModel_forestAdventureCloverGiftUI _model;

	private ForestAdventureLevelData _levelData;
	
	private List<UIElement_forestAdventureCloverGiftItem> _elements;
	
	private ResourceColumnShowTool _resourceColumnShowTool;
	
	/// <summary>
	/// Click throttle: each accepted click restarts it, and further clicks are ignored until it is
	/// over.
	/// </summary>
	private readonly TimePassData _passData = TimePassData.createForOver(500);
	
	/// <summary>
	/// Stored at buy time because the purchase handler reads only the good id from the event; a
	/// second buy before the event arrives overwrites these values.
	/// </summary>
	private int _buyCloverNum;
	
	private int _buyRmbShopId;

	protected override UIModel createModel()
	{
		return _model = new UIModel_forestAdventureCloverGiftUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = OnClickBtnClose;
		registPlayerEventListener(PlayerEventKeys.PURCHASED, OnServerPurchased);

		_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		_resourceColumnShowTool.AddResourceByCurrencyType(SharedConst.CURRENCY_TYPE_CLOVER, () => { });

		_elements = new List<UIElement_forestAdventureCloverGiftItem>() { _model.cloverGiftItem1, _model.cloverGiftItem2 };
		for (int i = 0; i < _elements.Count; i++)
		{
			// A per-iteration copy, so each button's lambda keeps its own index instead of the
			// final loop value.
			var index = i;
			_elements[i].Button_buy.click = () => { OnClickBtnBuy(index); };
		}
	}

	protected override void dispose()
	{
		base.dispose();
		_levelData = null;
		_elements = null;
		_resourceColumnShowTool.Dispose();
		_resourceColumnShowTool = null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		_levelData = ((object[]) _showArgs)[1] as ForestAdventureLevelData;
		InitTime();
		RefreshUI();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void InitTime()
	{
		var disTime = DateControl.getNextDailyTime() - DateControl.getTimeMillis();
		initTime(_model.node_time.transform, disTime);
	}

	private void RefreshUI()
	{
		var disTime = DateControl.getNextDailyTime() - DateControl.getTimeMillis();
		initTime(_model.node_time.transform, disTime, () =>{});
		for (int i = 0; i < _elements.Count; i++)
		{
			// With one gift, the first widget shows it and the second is hidden; gifts past the
			// second are never shown.
			bool isShow = i < _levelData.failGiftList.Count;
			_elements[i].setActive(isShow);
			if (isShow)
			{
				RefreshGift(_elements[i], _levelData.failGiftList[i].rmbShopId, _levelData.failGiftList[i].cloverNum);
			}
		}
	}
	
	private void RefreshGift(UIElement_forestAdventureCloverGiftItem element, int rmbShopId, int cloverNum)
	{
		element.Text_num.setString("x" + cloverNum.ToString());
		element.Button_buy.setTextString(string.Format("{0}", Tripeaks.Utils.OsUtil.Price(rmbShopId)));
	}
	
	private void OnClickBtnBuy(int index)
	{
		if (!_passData.isOver())
			return;
		_passData.reStart();
		
		if (!hme.hsystem.checkOnline(true))
			return;

		// Guards against a gift list shorter than the widget count.
		if (index < _levelData.failGiftList.Count())
		{
			var gift = _levelData.failGiftList[index];
			var dict = new Dictionary<string, int>();
			dict.Add(GChargeRemarkKeyConfig.getJsonKey(ChargeRemarkKeyConfig.CharmTrialParamLevelId), _levelData.levelId);
			dict.Add(GChargeRemarkKeyConfig.getJsonKey(ChargeRemarkKeyConfig.CharmTrialParamType), gift.id);
			var remark = Facebook.MiniJSON.Json.Serialize(dict);
			_buyCloverNum = gift.cloverNum;
			_buyRmbShopId = gift.rmbShopId;
			HGameC.purchase.Purchase(gift.rmbShopId, null, instanceId, 0, remark, -1, -1, $"{instanceId}");
		}

	}
	
	private void OnServerPurchased(object data)
	{
		// Any purchased good of type BUY_DOUBLE_GIFT is handled here, whichever widget started it.
		if(GRmbShopConfig.getG(((ChargeResultData)data).goodId).type == SharedConst.BUY_DOUBLE_GIFT)
		{
			//打點
			SList<ItemData> reward = new SList<ItemData>();
			ItemData itemData = new ItemData() { id = 150001, num = _buyCloverNum };
			reward.add(itemData);
			GamePlus.Analysis.EventTracker.Instance().Add("gift_id", _buyRmbShopId).Add("pay_num", Tripeaks.Utils.OsUtil.Price(_buyRmbShopId)).Add("sheep_new", src.hotfix.logUtils.ItemLogUtils.GetItemArrayByReward(reward)).LogEventThinkData("choose_gift_buy");
				
			base.hide();
			HGameUI.awesomeItem.show(new object[] { reward });
		}
	}

	private void OnClickBtnClose()
	{
		base.hide();
	}
	
	public override bool escHide()
	{
		return false;
	}
}
