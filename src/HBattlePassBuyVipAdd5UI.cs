/*
 * Shows a purchase offer tied to a battle pass function id passed as the first show argument.
 * beforeExecuteShow uses that id to pick the UI resources, init wires the two buttons and a player
 * event listener, and onEnter stores the id and runs RefreshUI. RefreshUI fills the texts, a
 * countdown, the price, a merged reward grid and the added card count. When an
 * OperationActivity1Change event carries the matching pack function id, the purchase is applied
 * and this panel and the end-game panel close.
 */
using System;
using GamePlus.Analysis;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;
using StageRewardItemData = hotfix.BattlePassUtil.StageRewardItemData;

/// <summary>
/// 卡池：卡牌额外加5张
/// </summary>
public class HBattlePassBuyVipAdd5UI : HGameUIBase
{
	/** 玩家 */
	public HPlayer hme=HGameC.player;

	/** 数据 */
	private UIModel_battlePassBuyVipAdd5UI _model;

	private SList<ItemData> _itemDataList = new SList<ItemData>();

	/// <summary>
	/// Battle pass function id taken from the first show argument; stays 0 until onEnter runs.
	/// </summary>
	private int _functionId = 0;

	/** 主配置 */
	private GBattlePassMainConfig _mainConfig;

	/// 系统购买激励item拆分工具
	private OperationsActivity1Tool _vipVipOPTool;

	private GOperationsActivity1Config _vipOPConfig;
    /// 构架界面数据
    protected override ShineEngine.UIModel createModel()
    {
		return _model = new UIModel_battlePassBuyVipAdd5UI();
    }

	protected override void registLogics()
	{
		base.registLogics();
	}

	/** 执行显示前接口(important!!!) */
	protected override void beforeExecuteShow()
	{
		// The first show argument is cast to int, and its main config's useEndUI decides which
		// resources are loaded below.
		int functionId1 = (int)_showArgs[0];
		_mainConfig = GBattlePassMainConfig.getG(functionId1);

		_resourceList = new IntList();
		BaseGameUtils.getUIModelResources(_resourceList, _mainConfig.useEndUI, _config.packageName, _config.makeType, false, true);

		//调用加载
		load();

		//覆盖动画设置
		setHideOverType(UIBase.HideOverType.hide);
	}

	/// 构建数据 注:逻辑数据此时是关闭状态
    protected override void init()
    {
		base.init();

		_model.Button_close.click = OnClickButtonClose;
		_model.Button_buy.click = OnClickButtonBuy;
		
		registPlayerEventListener(GameEventType.OperationActivity1Change,OnRefreshOperationActivity);
    }

	/** 析构 */
	protected override void dispose()
	{
		base.dispose();
		_vipVipOPTool?.dispose();
		_vipVipOPTool = null;
		_vipOPConfig = null;

		_itemDataList.clear();
	}
    /// 开启事件监听. 注:逻辑数据此时已经开启
	protected override void onEnter()
	{
		base.onEnter();
		// Without a function id there is nothing to show, so the panel closes itself.
		if (_showArgs == null || _showArgs.Length == 0)
		{
			hide();
			return;
		}

		int functionId = (int)_showArgs[0];
		EventTracker.Instance().LogEvent("battlepass_addfive_open");
		HGameC.playerUtil.BattlePassAddFiveOpen(functionId);
		_functionId = functionId;
		GBattlePassMainConfig config = GBattlePassMainConfig.getG(_functionId);
		if (config == null) return;
		_vipPackFuncId = config.vipPackFunctionId;
		RefreshUI();
	}

	/// <summary>
	/// Function id of the paid pack; OnRefreshOperationActivity compares event payloads against it.
	/// </summary>
	private int _vipPackFuncId;
	private SList<RewardItem> _rewardDataList;

	private struct RewardItem
	{
		public int itemID;
		public int number;
	}

	/** 关闭事件监听 */
	protected override void onExit()
	{
		base.onExit();
		if (_rewardDataList != null)
		{
			_rewardDataList = null;
		}
	}

	private void RefreshUI()
	{
		// The activity is found through the function id; without it there is no end time for the
		// countdown, so the panel logs and closes.
		int activityId = GActivityConfig.getIDByFunctionID(_functionId);
		GActivityConfig config = GActivityConfig.getG(activityId);
		if (config == null)
		{
			Ctrl.errorLog("bp没有该活动：" + _functionId);
			hide();
			return;
		}
		// RefreshBuyData must run before RefreshRewardList, because the reward coefficients read
		// the _vipOPConfig it sets.
		RefreshText();
		RefreshTime(config);
		RefreshBuyData();
		RefreshRewardList();
		RefreshAddCardNumPortal();
		_model.Image_noAd.setActive(GGlobal.bpVipNoAdOpen);
	}

	private void RefreshAddCardNumPortal()
	{
		// Shows 5 unless the role has its own card count; for example, a stored value of 8
		// displays +8.
		var cardNum = 5;
		if (hme.hrole.HasAddCardNumPortal)
		{
			cardNum = hme.hrole.AddCardNumPortalCardNum;
		}
		_model.Text_addCardNum.setText("+" + cardNum);
	}

	/** 显示剩余时间 */
	private void RefreshTime(GActivityConfig config)
	{
		long now = DateControl.getTimeMillis();
		// Milliseconds until the activity's next end time; for example, an end at now plus
		// 3,600,000 gives a one-hour countdown.
		long delay = config.endTimeT.getNextTime() - now;
		initTime(_model.Node_time.transform, delay, null, null);
	}

	private void RefreshText()
	{
		_model.Text_level.setString(GTextEnum.BattlePassVip);
		_model.Text_reward.setString(GTextEnum.BattlePass_UpTo);
	}

	/** 刷新购买 */
	private void RefreshBuyData()
	{
		_vipVipOPTool = hme.hfunc.getOperationsActivity1Tool(_vipPackFuncId);
		_vipOPConfig = hme.operationsActivity1.GetSingleConfig(_vipPackFuncId);
		int gCoinId = _vipOPConfig.productId;
		// Currency type 2 shows a platform price string for the product id. Other types show
		// costCurrency[1] from the coin shop config as a plain number.
		if (_vipOPConfig.shopCurrencyType == 2)
		{
			_model.Text_buy.setString($"{OsUtil.Price(gCoinId)}");
			FbEventLog.Instance.log_view_content(gCoinId);
			return;
		}

		int price = GCoinShopConfig.getG(gCoinId).costCurrency[1];
		_model.Text_buy.setString(price + "");
	}

	SList<ItemData> itemConfigs = new SList<ItemData>();

	SList<GameObject> itemGos = new SList<GameObject>();

	/** 刷新奖励列表信息 */
	private void RefreshRewardList()
	{
		itemConfigs.clear();
		//拿到跳到该等级的奖励
		SList<StageRewardItemData> dataList = hme.battlePassSeason.GetStateRewardDataList(_functionId);
		for (int i = 0; i < dataList.Count; i++)
		{
			RewardConfig bpRC = RewardConfig.get(dataList[i].Config.battlePassReward);
			RewardConfig normalRC = RewardConfig.get(dataList[i].Config.normalReward);
			AddRewardData(bpRC);
			AddRewardData(normalRC);
		}

		// Merges duplicates by id. The first entry creates a bag item and later entries add to its
		// num; for example, 100 coins and 50 coins become one item of 150.
		IntObjectMap<ItemData> map = new IntObjectMap<ItemData>();
		foreach (var data in itemConfigs)
		{
			if (map.contains(data.id))
			{
				map[data.id].num += data.num;
			}
			else
			{
				ItemData data1 = hme.bag.createItem(data.id, data.num);
				map.put(data1.id, data1);
			}
		}
		SList<ItemData> dataList1 = map.getValueList();
		dataList1.sort(SortItem);
		InitRewardModels();
		// At most 12 rewards are shown. The loop returns once items run out, so the remaining
		// slots stay hidden by InitRewardModels.
		for (int i = 0; i < 12; i++)
		{
			if (i > dataList1.Count - 1)
			{
				return;
			}
			var item = new UIElement_itemCommon2();
			item.init(itemGos[i]);
			var commonTool = new src.game.view.tool.ItemCommonShowTool(item, src.game.view.tool.CommonTextPosition.DOWN, true, true, true);
			if(dataList1[i].id == 0)
			{
				Ctrl.errorLog("奖励数据异常!");
				continue;
			}
			// Each shown count is scaled by a coefficient derived from the pack config and the
			// item.
			var coe = hme.operationsActivity1.getNumCoefficient(_vipOPConfig, dataList1[i]);
			commonTool.itemDataCoefficient(dataList1[i], coe);
			commonTool.setActive(true);
		}
	}

	/** 刷新奖励列表信息 */
	private void AddRewardData(RewardConfig rewardConfig)
	{
		for (int i = 0; i < rewardConfig.items.Length; i++)
		{
			int id = rewardConfig.items[i].key;
			int num = rewardConfig.items[i].value;
			GItemConfig itemconfig = GItemConfig.getG(id);
			// Ids without a config are logged and dropped, so they never reach the merge step.
			if (itemconfig == null || itemconfig.id == 0)
			{
				Ctrl.errorLog("奖励数据异常! GItemConfig:" + id);
				continue;
			}
			ItemData tmpData = new ItemData();
			tmpData.id = itemconfig.id;
			tmpData.config = itemconfig;
			tmpData.num = num;
			itemConfigs.add(tmpData);
		}
	}

	private void InitRewardModels()
	{
		// Collects the grandchildren of rewardsRoot in hierarchy order as slots. All of them start
		// hidden, and only the filled ones are shown again.
		itemGos.clear();
		for (int i = 0; i < _model.rewardsRoot.transform.childCount; i++)
		{
			Transform rewardRoot = _model.rewardsRoot.transform.GetChild(i);
			for (int j = 0; j < rewardRoot.transform.childCount; j++)
			{
				GameObject item = rewardRoot.transform.GetChild(j).gameObject;
				item.SetActive(false);  //处理过渡
				itemGos.add(item);
			}
		}     
	}
	/** 排序 */
	private int SortItem(ItemData x, ItemData y)
	{
		int ax = GItemConfig.getG(x.config.id).bagSortIndex;
		int ay = GItemConfig.getG(y.config.id).bagSortIndex;
		return ax.CompareTo(ay);
	}

	/** 点击关闭按钮 */
	private void OnClickButtonClose()
	{
		hide();
	}

	/** 点击购买按钮 */
	private void OnClickButtonBuy()
	{
		// Relies on the tool and config that RefreshBuyData set during RefreshUI.
		_vipVipOPTool.buyOnce(_vipOPConfig.id, null);
	}
	/** 活动礼包数据刷新 */
	void OnRefreshOperationActivity(object obj)
	{
		// The payload is cast to an int function id, and events for other packs are ignored.
		int pick = (int)obj;
		if (pick == _vipPackFuncId)
		{
			// For the matching pack, VIP is recorded for this battle pass, both panels close, the
			// game end state resets, one END_AD_REVOME prop is used, and
			// OnMoreCardAvailable(false) is sent.
			hme.battlePassSeason.OnBuyVip(_functionId, true);
			hide();
			HGameUI.endGame.hide();
			HGameC.card.GetCardSceneBase().GetGameTargetPart().ResetEndState();
			HGameC.card.GetCardSceneBase().GetGamePropPart().useOneProp(PropEnum.END_AD_REVOME);
			HGameUI.gameInner.bottomLogic.OnMoreCardAvailable(false);
		}
	}
}
