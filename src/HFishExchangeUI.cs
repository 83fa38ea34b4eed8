/*
 * Displays an exchange panel where the player trades a currency for the items of a coin-shop
 * reward, with a button to the main level and two gift-pack buttons. onEnter sets the texts,
 * switches the common column, then runs RushLevel, RushExchange and RushReward. RushExchange shows
 * the exchange row only if the player's new test type is listed in config 997's
 * openConvertAbnTest. It picks the shop entry by the convert count, clamped to the last
 * convertRatio slot. OnExchangeBack reads rewardID, costCount and getCount, which the last
 * RushExchange stored, so it relies on that refresh having run.
 */
using System;
using DG.Tweening;
using GamePlus.Analysis;
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Utils;
using UnityEngine;

public class HFishExchangeUI : HGameUIBase
{
	private UIModel_fishExchangeUI _model;
	/// <summary>
	/// The initializer runs once per instance, so hme keeps whichever player object HGameC.player
	/// held when this panel was constructed.
	/// </summary>
	public HPlayer hme = HGameC.player;

	/// <summary>
	/// rewardID, costCount and getCount are written by RushExchange and read by OnExchangeBack;
	/// they keep their previous values whenever RushExchange returns early.
	/// </summary>
	private int rewardID;
	private int costCount;
	private int getCount;

	//创建model
	protected override UIModel createModel()
	{
		return _model = new UIModel_fishExchangeUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		
		_model.Button_close.click = hide;//关闭页面
		_model.levelbtn.click = OnClickToLevel;
		_model.exchangebtn.click = OnClickExchange;

		_model.rewardPack.click = OnClickRewardPack;
		_model.rewardAddPack.click = OnClickAddPack;
	}
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onEnter()
	{
		base.onEnter();

		_model.title.setString(GTextEnum.Fish_exchange_title);
		_model.dse.setString(GTextEnum.Fish_exchange_dse);

		// ShowOwnColumn repeats this call with the same three arguments.
		HGameUI.commonColumn.ChangeToCurrency(11, 0, 59); //金币表头

		RushLevel();
		RushExchange();
		RushReward();
	}

	private void RushLevel()
	{
		_model.levelbtn.setTextString(GTextEnum.Fish_exchange_btn);
	}

	private void RushExchange()
	{
		GFishingMainConfig fp = GFishingMainConfig.getG(997);

		bool showView = false;
		// A linear scan for the player's test type; an empty openConvertAbnTest leaves showView
		// false and hides the row.
		for (int i = 0; i < fp.openConvertAbnTest.Length; i++)
		{
			if (fp.openConvertAbnTest[i] == hme.hrole.getNewAbnTestType())
			{
				showView = true;
				break;
			}
		}

		if (showView)
		{
			_model.exchangeRoot.setActive(true);
			FishingData partdata = hme.fishing.getHPartData().funcMap[997];
			
			// Clamps to the last tier, e.g. convertRatio of length 3 and convertNum 5 gives
			// Math.Min(2, 5) = 2, so every exchange after the third uses the last shop entry.
			int index = Math.Min(fp.convertRatio.Length -1, partdata.convertNum);
			GCoinShopConfig shopConfig = GCoinShopConfig.getG(fp.convertRatio[index]);
			// With no shop entry, the row stays active and the labels, button gray state and
			// cached fields keep their previous values.
			if(shopConfig == null)	return;
			
			int[] costArr = shopConfig.costCurrency;
			// costCurrency is read as a pair: element 0 is the currency type, element 1 the
			// amount.
			int costType = costArr[0];
			costCount = costArr[1];
			
			// The gray state is checked only when this refresh runs; in this class that is only
			// onEnter.
			if (!hme.hrole.hasCurrency(costType, costCount))
			{
				GGameUtils.setGrayButton(_model.exchangebtn, true, false);
			}
			else
			{
				GGameUtils.setGrayButton(_model.exchangebtn, false, true);
			}
			
			rewardID = shopConfig.rewardID;
			SList<ItemData> itemList = RewardConfig.get(shopConfig.rewardID).getShowItems();
			// An empty show list hides the row but leaves getCount unchanged; the cost label below
			// is still set.
			if (itemList.Count == 0)
			{
				_model.exchangeRoot.setActive(false);
			}
			else
			{
				// Only the first shown item's count is displayed and later logged as get_hook_num.
				getCount = itemList[0].num;
				_model.exchangecount.setString("X" + getCount.ToString());
			}
			_model.exchangeCost.setString("X" + costCount.ToString());//功能需求 后面的货币数量
		}
		else
		{
			_model.exchangeRoot.setActive(false);
			return;
		}
	}
	//关闭前往关卡
	private void OnClickToLevel()
	{
		// The panel is hidden before the main level is entered.
		hide();
		hme.hrole.enterMainLevel(null, null);
	}
	//点击兑换
	private void OnClickExchange()
	{
		// If checkOnline(true) returns false, no request is sent.
		if (!HGameC.player.hsystem.checkOnline(true))
		{
			return;
		}

		FishingConvertRequest.create(997).send();//鱼钩兑换
	}
	//钓鱼活动兑换后端数据成功后的事件回调
	public void OnExchangeBack()
	{
		// convertNum is read from the part data as it stands when this method runs.
		FishingData partdata = hme.fishing.getHPartData().funcMap[997];
		((EventLog)EventTracker.Instance()).Add("exchange_spend", costCount).Add("exchange_time", partdata.convertNum).Add("get_hook_num", getCount).LogEventThinkData("exchange_hook");

		var item = RewardConfig.get(rewardID).getShowItems();
		HGameUI.awesomeItem.show(item);
		// hide is deferred until the item display finishes closing.
		HGameUI.awesomeItem.setHideOverCall(()=>{
			hide();
		});
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void RushReward()
	{
		// Each gift button's visibility comes from its own fishing flag and is only evaluated on
		// enter.
		_model.rewardPack.setActive(hme.fishing.IsShowNoramlGift());
		_model.rewardAddPack.setActive(hme.fishing.IsShowAddGift());
	}

	/// <summary>
	/// 点击普通礼包
	/// </summary>
	private void OnClickRewardPack()
	{
		// The bool passed to show is true here and false for the add pack.
		HGameUI.fishReward.show(true);
	}

	/// <summary>
	/// 点击追加礼包
	/// </summary>
	private void OnClickAddPack()
	{
		HGameUI.fishReward.show(false);
	}

	/// <summary>
	/// Applies the same column arguments as onEnter and reports that the panel shows its own
	/// column.
	/// </summary>
	public override bool ShowOwnColumn()
	{
		HGameUI.commonColumn.ChangeToCurrency(11, 0, 59); //金币表头
		return true;
	}
}
