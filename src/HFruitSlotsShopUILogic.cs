/*
 * Shows the fruit slots exchange shop as a scrolling grid of exchange entries and handles buying
 * them. init hooks a player event and the grid's per-cell callback, then onEnter calls refreshUI,
 * which loads, filters and sorts the entries into exchangeList. itemDataAction reads that shared
 * list to draw each cell and wire its buy button. When the player event arrives, the list is
 * rebuilt and the finished exchange is logged.
 */
using Common;
using Common.Functions.Mission;
using PeltaLor.Analysis;
using src.hotfix.logUtils;
using src.logUtils;
using Tripeaks.Common.Functions.HotReload;
using Tripeaks.CommonGame.UtilBox;
using Tripeaks.Error.PlayerSave;
using Tripeaks.Photon;
using ShineEngine;
using src.functions;
using UnityEngine;
using UnityEngine.UI;

public class HFruitSlotsShopUILogic:HGameUILogicBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_fruitSlotsShopUILogic _model;

	protected override void initModelObject()
	{
		// Parents the model under the Shop node of the fruit slots window with worldPositionStays
		// false, so it keeps its local layout, and pins it at the parent's anchor before base
		// setup runs.
		_modelObject.transform.SetParent(HGameUI.fruitSlots.getModel().Shop.transform,false);
		_modelObject.transform.GetComponent<RectTransform>().anchoredPosition=Vector2.zero;
		base.initModelObject();
	}

	protected override UIModel createModel()
	{
		return _model=new UIModel_fruitSlotsShopUILogic();
	}

	public static HFruitSlotsShopUILogic create()
	{
		HFruitSlotsShopUILogic logic = new HFruitSlotsShopUILogic();
		logic.construct(41);
		return logic;
	}

	protected override void init()
	{
		base.init();
		// Both hooks are set before any data is bound, so the grid can draw cells as soon as
		// refreshUI sets the list, and an exchange that finishes while the shop is open rebuilds
		// the grid.
		registPlayerEventListener(557, onBagExchangeTimesRefresh);
		_model.scroll.setDataAction(itemDataAction);
	}
	protected override void onEnter()
	{
		base.onEnter();
		refreshUI();
		EventTracker.Instance().Add("activity_config_id", groupId).Add("activity_scope", "2").LogEvent("enter_exchange");
	}

	private void refreshUI()
	{
		// groupId comes from the first entry and is reported by every tracking event in this
		// class.
		exchangeList=GExchangeConfig.getGExchangeConfigList(hme.fruitSlots.getGFruitSlotsInfoConfig().functionID);
		groupId = exchangeList[0].groupID;
		// For group 262 an entry is kept only when its building has level data, a next-level
		// config exists, and its required level (info.value) is not above the current level.
		// Example: at level 3, an entry with value 4 is dropped, while one with value 3 stays if
		// level 4 is configured. Removal works on the cloned list and walks from the end, so no
		// removal shifts an index still to be visited.
		if (exchangeList.get(0).groupID == 262)
		{
			exchangeList = exchangeList.clone();
			for (int i = exchangeList.length() - 1; i >= 0; i--)
			{
				var info = hme.hbag.getFunctionBuildLevelByExchangeID(exchangeList[i].id);
				var levelData = hme.functionBuildingLevelUP.GetLevelUpDataById(info.key);
				if (levelData != null)
				{
					var config = GFunctionBuildingLevelUPConfig.getG(levelData.id, levelData.level + 1);
					if (info.value > levelData.level || config == null)
					{
						exchangeList.remove(i);
					}
				}
				else
				{
					exchangeList.remove(i);
				}
			}
		}
		// Ascending id order, so grid cells follow config ids whatever order the config returned.
		exchangeList.sort((A, B) => A.id - B.id);
		_model.scroll.setDataList(exchangeList);
	}
	
	private void onBagExchangeTimesRefresh(object args)
	{
		refreshUI();
		int[] data = args as int[];
		// args is expected to be an int array whose first element is the exchange id; with
		// anything else the handler only refreshes the grid.
		if (data != null && data.Length != 0)
		{
			int exchangeId = data[0];
			ExchangeConfig config = GExchangeConfig.getG(exchangeId);
			CostConfig costConfig = CostConfig.get(config.costID);
			int rewardID = config.rewarID; //奖励ID

			int cost = 0;
			// If several cost entries use currency 10, the last one wins; cost stays zero when
			// none does.
			foreach (var item in costConfig.currency)
			{
				if (item.key == 10)
				{
					cost = item.value;
				}
			}

			// The balance before the exchange is rebuilt by adding cost back to the current amount
			// of currency 10.
			EventTracker.Instance().Add("num_change", cost).Add("remain_clover_num_before",
					hme.hrole.getCurrency(10) + cost)
				.Add("reward_id", exchangeId)
				.Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardID))
				.LogEventThinkData("building_exchange");
		}
	}

	private int groupId;
	
	private SList<GExchangeConfig> exchangeList=new SList<GExchangeConfig>();
	/// <summary>
	/// Called by the scroll for each visible cell: index is the grid slot and dataIndex the
	/// position in exchangeList. A cell whose reward has no items is left as it was.
	/// </summary>
	private void itemDataAction(int index,int dataIndex)
	{
		UIElement_fruitSlotsShopItem element = _model.scroll.getGrid(index);
		GExchangeConfig config = exchangeList.get(dataIndex);
		var allItem = RewardConfig.get(config.rewarID).items;
		if (allItem == null || allItem.Length == 0)
		{
			return;
		}

		GFruitSlotsInfoConfig info = hme.fruitSlots.getGFruitSlotsInfoConfig();
		element.cover_Text_have.setString(GTextEnum.Fruit_owned);
		element.Button.click = () =>
		{
			// hasCost gates the exchange. tCost is the first cost entry's value and sCost is
			// currency 19 minus it; both are used only for the tracking event.
			int tCost = 0;
			int sCost = 0;
			if (!hme.bag.hasCost(config.costID, 1))
			{
				HGameUI.getTips().showText(GTextEnum.BuildingLevelUp_NoStar,Vector3.zero,1200);
				return;
			}

			DIntData[] costCurrency = CostConfig.get(config.costID).currency;
			sCost = (int)hme.role.getCurrency(19);
			if (costCurrency != null && costCurrency.Length != 0)
			{
				tCost = CostConfig.get(config.costID).currency[0].value;
				sCost -= tCost;
			}
			var rewardId = config.rewarID;

			EventTracker.Instance()
				.Add("activity_config_id", groupId)
				.Add("activity_scope", "2")
				.Add("reward_id", rewardId)
				.Add("exchange_id", config.id)
				.Add("costpoint", tCost)
				.Add("point", sCost)
				.LogEvent("slots_exchange");

			hme.hbag.exchangeG(config.id, 1);
			// The clover log is written only when the first cost entry is currency 10, with the
			// remainder read after exchangeG has been called.
			if (costCurrency != null && costCurrency.Length != 0)
			{
				if (costCurrency[0].key == 10)
				{
					int cloverCost = costCurrency[0].value;
					long remain = hme.role.getCurrency(10) - cloverCost;
					hme.hrole.CloverCostLog("slots_exchange", cloverCost, remain);
				}
			}
		};

		// Only the first reward item drives the cell. Action type 125 counts as done when the
		// building item set is unlocked, and 128 when the wardrobe item is owned; a done cell
		// shows the cover and hides the button.
		GItemConfig item = GItemConfig.getG(allItem[0].key);
		bool isDone = false;
		if (item.useActions.Length != 0)
		{
			switch (item.useActions[0][0])
			{
				case 125:
				{ //装修建筑
					var bing = GBuildingItemConfig.getG(item.useActions[0][1]);
					isDone = hme.building.getHPartData().unlockItemSets.contains(bing.id);
					break;
				}
				case 128:
				{ //收集装扮的
					var wd = GWardrobeItemConfig.GetGToB(item.useActions[0][1], HGameC.player.hrole.IsUseNewRole());
					isDone = hme.wardrobe.getHPartData().ownIDsMap.contains(wd.id);
					break;
				}
			}
		}

		if (isDone)
		{
			element.cover.setActive(true);
			element.Button.setActive(false);
		}
		else
		{
			element.cover.setActive(false);
			element.Button.setActive(true);
		}

		// Any args on the exchange config mark the entry as rare.
		if (config.args != null && config.args.Length != 0)
		{
			element.rare.setActive(true);
			element.normal.setActive(false);
		}
		else
		{
			element.rare.setActive(false);
			element.normal.setActive(true);
		}

		// The price icon is currency 19 unless the slots function is 262, which uses currency 10.
		// The shown amount is always the first cost entry, or zero if there is none.
		int currencyId = 19;
		int cost = 0;
		var currency = CostConfig.get(config.costID).currency;
		if (currency != null && currency.Length != 0)
		{
			cost = CostConfig.get(config.costID).currency[0].value;
		}
		if (info.functionID == 262)
		{
			currencyId = 10;
		}

		element.Image_score.load(CurrencyConfig.get(currencyId).icon);
		element.Text_count.setString("x" + cost);
		// flag stays true when neither action branch loaded an icon, so the item's own icon is
		// loaded at native size instead.
		bool flag = true;
		if (item.useActions.Length != 0)
		{
			switch (item.useActions[0][0])
			{
				case 125:
				{ //装修建筑
					flag = false;
					element.Image_item.transform.sizeDelta=TriPeaks.Global.ConstData.buildIconSize;
					var bing = GBuildingItemConfig.getG(item.useActions[0][1]);
					element.Image_item.load(bing.icon);
					break;
				}
				case 128:
				{ //收集装扮的
					flag = false;
					element.Image_item.setOverFunc(() => { element.Image_item.image.SetNativeSize(); });
					var wd = GWardrobeItemConfig.GetGToB(item.useActions[0][1], HGameC.player.hrole.IsUseNewRole());
					element.Image_item.load(wd.show);
					break;
				}
			}
		}

		element.Text_name.setActive(true);
		element.Text_name.setString(item.name);
		if (flag)
		{
			element.Image_item.setOverFunc(() =>
			{
				element.Image_item.image.SetNativeSize();
			});
			element.Image_item.load(item.icon);
		}
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onExit()
	{
		base.onExit();
	}
}
