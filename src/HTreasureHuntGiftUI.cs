/*
 * Shows a purchase popup for the pack tied to a treasure-hunt config. onEnter takes the pack's
 * function id from that config, starts its countdown and calls SetConfig. SetConfig picks the
 * price display and reward id, and RefreshReward then fills in the item icon and the duration
 * text. The popup closes when the player is offline, the config is missing, the activity ends, or
 * a change event arrives for this pack.
 */
using ShineEngine;
using src.hotfix.logUtils;
using Tripeaks.Utils;
using UnityEngine;

/// <summary>
/// 宝藏神引弹窗
/// </summary>
public class HTreasureHuntGiftUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;

	private UIModel_treasureHuntGiftUI _model;

	/// <summary>
	/// Created already over, so the first buy press goes through; each accepted press restarts it,
	/// and presses come through again only once isOver reports true.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(100); //点击时间

	private OperationsActivity1Tool _normalOPTool;
	private GOperationsActivity1Config _normalOPConfig;

	protected override UIModel createModel()
	{
		return _model = new UIModel_treasureHuntGiftUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	private GActivityTreasureHuntConfig _treasureHuntConfig; //寻宝配置
	private int _packFuncId; //礼包ID

	protected override void init()
	{
		base.init();
		registPlayerEventListener(EventEnum.OPERATIONSACTIVITY_CHANGE, OnRefreshOperationActivity);
		_model.Button_close.click = OnButtonCloseClick;
		_model.Button_bg.click = OnButtonCloseClick;
		_model.Button_buy.click = OnButtonBuyClick;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		if (!hme.hsystem.checkOnline())
		{
			hide();
			return;
		}

		_treasureHuntConfig = GActivityTreasureHuntConfig.getG(funcID);
		if (_treasureHuntConfig == null)
		{
			Ctrl.localLogError("没有该寻宝功能 " + funcID);
			hide();
			return;
		}

		_packFuncId = _treasureHuntConfig.doubleBuffPackFuncId;

		// The countdown uses the activity id of the pack, not that of the treasure hunt.
		var configId = GActivityConfig.getIDByFunctionID(_packFuncId);
		initTime(configId, _model.node_time.transform);
		_model.Text_title.setText(GTextEnum.OperationsActivity4Title);
		_model.Text_content.setText(GTextEnum.Treasure_buff_buy_desc );
		SetConfig();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	protected override void onActivityEnd()
	{
		base.onActivityEnd();
		hide();
	}

	//点击关闭
	private void OnButtonCloseClick()
	{
		hide();
	}
	//点击购买
	private void OnButtonBuyClick()
	{
		if (!hme.hsystem.checkOnline())
		{
			return;
		}

		if (!_clickTimePassData.isOver())
		{
			return;
		}
		_clickTimePassData.reStart();

		// Stays null when SetConfig found no tool, so the press does nothing.
		if (_normalOPConfig == null)
		{
			return;
		}

		_normalOPTool.buyOnce(_normalOPConfig.id);
	}

	private void OnRefreshOperationActivity(object obj)
	{
		// The event payload is a function id; only a change for this pack closes the popup.
		if ((int)obj != _packFuncId)
		{
			return;
		}
		hide();
	}

	private int _limitBuyCount; //限购次数
	private int _rewardId;

	public void SetConfig()
	{
		_normalOPTool = hme.hfunc.getOperationsActivity1Tool(_packFuncId);
		// Without a tool, the price and reward stay unset and _normalOPConfig is cleared, so
		// buy presses do nothing.
		if (_normalOPTool == null)
		{
			_normalOPConfig = null;
			return;
		}

		_normalOPConfig = hme.operationsActivity1.GetSingleConfig(_packFuncId); //优惠礼包的配置

		// Only a positive limit sets the remaining count; e.g. a limit of 3 with 1 bought leaves
		// 2.
		if (_normalOPConfig.limitTimes > 0)
		{
			var normalActivityInfo = _normalOPTool.GetActivityInfoById(_normalOPConfig.id);
			_limitBuyCount = _normalOPConfig.limitTimes - normalActivityInfo.buyTimes;
		}

		Ctrl.localLog(string.Format("礼包信息打印 functionId:{0} ", _packFuncId) + string.Format("layer:{0} id:{1}", _normalOPConfig.layer, _normalOPConfig.id));
		int purchaseTag = _normalOPConfig.productId;

		// The currency type decides whether productId is read from the real-money shop or the coin
		// shop. Either entry gives the reward id, and only the matching currency icon is shown.
		if (_normalOPConfig.shopCurrencyType == (int) ShopCurrencyType.Rmb) //Rmb购买
		{
			GRmbShopConfig rmbShopConfig = GRmbShopConfig.getG(purchaseTag);
			_model.Text_buy.setString(string.Format("{0}", OsUtil.Price(purchaseTag)));
			_rewardId = rmbShopConfig.rewardID;
			_model.Image_coin.setActive(false);
			_model.Image_rmb.setActive(true);
			FbEventLog.Instance.log_view_content(purchaseTag);
		}
		else //金币购买
		{
			GCoinShopConfig rmbShopConfig = GCoinShopConfig.getG(purchaseTag);
			_rewardId = rmbShopConfig.rewardID;

			// The coin price shown is read from costCurrency[1].
			int unitPrice = rmbShopConfig.costCurrency[1];
			_model.Text_buy.setString(unitPrice + "");

			_model.Image_coin.setActive(true);
			_model.Image_rmb.setActive(false);
		}

		var discount = _normalOPConfig.discount; //折扣
		RefreshReward();
	}

	private void RefreshReward()
	{
		RewardConfig rewardConfig = RewardConfig.get(_rewardId);
		
		if (rewardConfig == null)
		{
			Ctrl.localLogError("不存在的奖励配置" + _rewardId);
			return;
		}
		
		// Only the first item of the reward is displayed.
		int itemId = rewardConfig.items[0].key;
		int itemNum = rewardConfig.items[0].value;

		_model.item.prop_Image_item.load(GItemConfig.getG(itemId).icon);

		GItemConfig itemConfig = GItemConfig.getG(itemId);

		int show_time = 0;
		if(itemConfig.isActionType(ItemActionType.TreasureHuntDoubleBuff))
		{
			// Integer division: buff time times item count over 60, e.g. 1800 * 2 / 60 = 60, while
			// 90 * 1 / 60 truncates to 1. Other item types show 0mins.
			show_time = itemConfig.getTreasureHuntDoubleBuffTime() * itemNum / 60;
		}
		_model.Text_limitedTime.setText( show_time + "mins");
	}
}
