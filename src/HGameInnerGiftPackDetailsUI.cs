/*
 * Shows the details popup for the in-game gift pack of operations activity 544: onEnter reads the
 * activity's first shown config and fills the price, reward icon and count, and the card-limit
 * text. While the card scene's gift-pack countdown runs, its ticks update the timer; when it ends,
 * the timer fades and the buy button turns gray. Purchases go through the activity tool, and
 * player event 450 for activity 544 updates the scene and closes the popup. The countdown
 * subscriptions made in onEnter are removed in onExit.
 */
using DG.Tweening;
using ShineEngine;
using Tripeaks.Framework.Utility;
using UnityEngine;

public class HGameInnerGiftPackDetailsUI:HGameUIBase
{
	private UIModel_gameInnerGiftPackDetailsUI _model;

	public HPlayer hme=HGameC.player;

	private OperationsActivity1Tool _activity1Tool;
	
	private GOperationsActivity1Config _operationsActivity1Config;
	
	/// <summary>
	/// Stays −1 until onEnter reads it from the RMB or coin shop config.
	/// </summary>
	private int _rewardID = -1;
	
	// 是否有领取的金币或者皮肤
	private bool _hasReward;

	private CardSceneBase _scene;
	
	/// <summary>
	/// Throttles buy clicks; a click is ignored until this is over, and each accepted click
	/// restarts it.
	/// </summary>
	private ShineEngine.TimePassData _clickTimePassData=ShineEngine.TimePassData.createForOver(100);
	
	protected override UIModel createModel()
	{
		return _model=new UIModel_gameInnerGiftPackDetailsUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		// Event 450 carries an activity id; only 544 counts as this pack's purchase result.
		registPlayerEventListener(450, OnRefreshOperationActivity);
		_scene = HGameC.card.GetCardSceneBase();
		_gpCdCanvasGroup = _model.imgCD.gameObject.GetComponent<CanvasGroup>();
		_model.btnClose.click = OnBtnCloseClick;
		_model.btnBuy.click = OnBtnBuyClick;

	}

	protected override void dispose()
	{
		
		base.dispose();
	}

	CanvasGroup _gpCdCanvasGroup;

	protected override void onEnter()
	{
		base.onEnter();

		_activity1Tool = (OperationsActivity1Tool) hme.hfunc.getOperationsActivity1Tool(544);
		var activityData = _activity1Tool.GetActivityData();
		if (activityData != null)
		{
			if (activityData.showIDList.Count > 0)
			{
				_operationsActivity1Config = GOperationsActivity1Config.getG(activityData.showIDList[0]);
			}
		}

		// Without a config the popup stays blank and no countdown is registered.
		if (_operationsActivity1Config == null)
		{
			return;
		}

		var productId = _operationsActivity1Config.productId;
		if (_operationsActivity1Config.shopCurrencyType == 2)
		{
			// Rmb
			var rmb = GRmbShopConfig.getG(productId);
			_model.txtCostNum.setString($"{Tripeaks.Utils.OsUtil.Price(productId)}");
			_rewardID = rmb.rewardID;
			FbEventLog.Instance.log_view_content(productId);
		}
		else
		{
			var coin = GCoinShopConfig.getG(productId);
			_rewardID = coin.rewardID;
			// Element 1 of costCurrency is shown as the coin price.
			var key = coin.costCurrency[1];
			var str = key + "";
			_model.txtCostNum.setString(str);
		}

		_model.txtTitle.setString(GTextEnum.GameInner_GiftPackTitle);

		var reward = RewardConfig.get(_rewardID);
		// Only the reward's first item is displayed.
		var itemData = GItemConfig.getG(reward.items[0].key);
		_model.imgItem.load(itemData.icon);

		var count = reward.items[0].value;
		// Dynamic packs scale the count, e.g. 100 × a coefficient of 3 shows 300.
		if (_operationsActivity1Config.needDynamicCoin)
		{
			int temp = hme.bundle.getNumCoefficient();
			count = reward.items[0].value * temp;
		}

		var rewardStr = NumberUtil.SimplifyNumberLength(count, 4);
		_model.txtItemNum.setString("x" + rewardStr);

		_model.txtContent.setString(GTextEnum.GameInner_GiftPackExtraFree);

		// 倒计时结束后不再显示，也不再可以购买
		if (!_scene.GetIsGiftPackCountDownEnd())
		{
			// Paired with the removals in onExit so callbacks stop once the popup leaves.
			_scene.RegisterGiftPackCountDown(OnGiftPackCountDown);
			_scene.GiftPackCountDownEndHandler += OnGiftPackCountDownEnd;
			_model.imgCD.setActive(true);
			_gpCdCanvasGroup.alpha = 1;
			GGameUtils.setGrayButton(_model.btnBuy, false);
		}
		else
		{
			_model.imgCD.setActive(false);
			GGameUtils.setGrayButton(_model.btnBuy, true);
		}

		_hasReward = false;
		
		// 增加符卡上限
		RefreshAddCardNumPortal();
		
		
	}

	protected override void onExit()
	{
		_scene.RemoveGiftPackCountDown(OnGiftPackCountDown);
		_scene.GiftPackCountDownEndHandler -= OnGiftPackCountDownEnd;
		base.onExit();
	}


	private void OnRefreshOperationActivity(object obj)
	{
		var actID = (int) obj;

		if (actID == 544)
		{
			
			_scene.SetGiftPackTriggerState();
			_hasReward = true;
			_scene.SetRefreshGiftPackProp(_rewardID);

			hide();
		}
	}

	/// <summary>
	/// The countdown value is multiplied by 1000 before formatting, which takes milliseconds.
	/// </summary>
	private void OnGiftPackCountDown(int obj)
	{
		_model.txtCD.setString(TimeUtils.getDayOrTimeStringByMillis2(obj * 1000));
	}

	private void OnGiftPackCountDownEnd()
	{
		DG.Tweening.DOTweenModuleUI.DOFade(_gpCdCanvasGroup, 0, 0.5f);
		GGameUtils.setGrayButton(_model.btnBuy, true);
	}

	
	
	private void OnBtnCloseClick()
	{
		hide();
	}

	/// <summary>
	/// The click is throttled first, then needs a config and a running countdown before the
	/// purchase is requested.
	/// </summary>
	private void OnBtnBuyClick()
	{
		if (!_clickTimePassData.isOver())
		{
			return;
		}
		
		_clickTimePassData.reStart();

		if (_operationsActivity1Config == null)
		{
			return;
		}

		if (_scene.GetIsGiftPackCountDownEnd())
		{
			HGameUI.getTips().showText(GTextEnum.GameInner_GiftPackEnd);
			return;
		}
		
		_activity1Tool.buyOnce(_operationsActivity1Config.id,null);
		
		
	}
	
	
	// 刷新 增加符卡上限内容

	private void RefreshAddCardNumPortal()
	{
		// Shows +5 unless the role has the add-card portal, which supplies its own count.
		var addCardNum = 5;
		if (hme.hrole.HasAddCardNumPortal)
		{
			addCardNum = hme.hrole.AddCardNumPortalCardNum;
		}

		_model.Text_addCardNum.setText("+" + addCardNum);
	}
	
	
	
}
