/*
 * Runs a shop panel that hands out water drops for an activity, either for watching an ad or for
 * paying in-game currency. On entry it resolves the function and activity ids and loads the main
 * config, and OpenMain draws the water column and builds one WaterShopItem per shop config, each
 * cloned from a hidden template. Buy clicks from the items come back to OnWaterShopBuy. That
 * method either plays an ad and logs the purchase on success, using values cached beforehand, or
 * checks the currency and sends a buy request. Player events and a one-second interval keep the
 * drop count and recovery countdown current.
 */
using System;
using System.Text;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 梦想花店商店
/// </summary>
public class HDreamFloristWaterShopUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	private UIModel_dreamFloristWaterShopUI _model;

	//资源栏
	private src.game.view.tool.ResourceColumnShowTool _resourceColumnShowTool;

	private int _functionId;
	/// <summary>
	/// Read once in onEnter into _functionId; everything else uses the stored copy.
	/// </summary>
	private int openFunctionId => efq;
	private int _activityId;

	/// <summary>
	/// Set in onEnter and needed by every water-column method for the drop item id, the recovery
	/// cap and the recovery time in seconds.
	/// </summary>
	private GDreamFloristMainConfig _mainConfig;

	private GDreamFloristShopConfig _tempShopConfig;
	/// <summary>
	/// Milliseconds left until the next drop recovers; the column interval decrements it and it may
	/// go negative.
	/// </summary>
	private long _curWaterTime;
	/// <summary>
	/// Shared gate for buy clicks: a click is dropped unless the window has passed, and each
	/// accepted click restarts it.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(100);
	/// <summary>
	/// Keyed by shop config id so items are reused, not re-cloned, each time InitWaterShopItem
	/// runs.
	/// </summary>
	private IntObjectMap<WaterShopItem> _waterShopItems = new IntObjectMap<WaterShopItem>();
	/// <summary>
	/// One shared instance: CacheLog fills it before an ad, and the ad result callback reads it
	/// later through LogWaterGet.
	/// </summary>
	private CacheShopLogItem _cacheShopLogItem = new CacheShopLogItem();


	protected override ShineEngine.UIModel createModel()
	{
		return this._model = new UIModel_dreamFloristWaterShopUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		// The bag-change handler receives an item id and refreshes only for the water drop item.
		this.registPlayerEventListener(70, this.OnMainBagItemChange);
		this.registPlayerEventListener(438, this.OnDaily);
		this.registPlayerEventListener(558, this.OnAwesomeItemClose);

		_resourceColumnShowTool = new src.game.view.tool.ResourceColumnShowTool(this._model.commonResourceColumn.gameObject);
		// Currency type 1 gets a click handler that opens the shop; type 10 is display only.
		_resourceColumnShowTool.AddResourceByCurrencyType(1, this.OnClickBtnNodeCoin);
		_resourceColumnShowTool.AddResourceByCurrencyType(10);
		this._model.Button_close.click = this.OnButtonCloseClick;
	}

	protected override void dispose()
	{
		base.dispose();

		// Items destroy their cloned objects; clearing the map keeps disposed items from being
		// reused.
		if (_waterShopItems != null)
		{
			this._waterShopItems.forEachValue((WaterShopItem item) =>
			{
				item.Dispose();
			});
			this._waterShopItems.clear();
		}

		this._resourceColumnShowTool.Dispose();
		this._resourceColumnShowTool = null;
	}

	protected override void onEnter()
	{
		base.onEnter();

		// Offline players get the panel hidden before any config is read.
		if (!hme.hsystem.checkOnline(true))
		{
			this.hide();
			return;
		}

		this._functionId = openFunctionId;
		this._activityId = GActivityConfig.getIDByFunctionID(_functionId);

		_mainConfig = GDreamFloristMainConfig.getG(_functionId);

		// OpenMain depends on _mainConfig and _activityId having been set just above.
		OpenMain();
	}

	protected override void onExit()
	{
		base.onExit();

		if (_waterShopItems != null)
		{
			// Close only stops each item's ad cooldown timer; items stay in the map for the next
			// entry.
			this._waterShopItems.forEachValue((WaterShopItem item) =>
			{
				item.Close();
			});
		}
	}

	protected override void onActivityEnd()
	{
		HGameUI.getTips().showText(GTextEnum.Activity_end, Vector3.zero);
		this.hide();
	}

	#region UI事件
	private void OnClickBtnNodeCoin()
	{
		if (!hme.hsystem.checkOnline(true))
			return;

		bool isFloat = Tripeaks.Utils.WinManager.Instance.HaveFloatWindow();
		HGameUI.shop.Open(isFloat, 1);
	}

	/// <summary>
	/// 关闭按钮点击
	/// </summary>
	private void OnButtonCloseClick()
	{
		this.hide();
	}
	#endregion

	#region 事件监听

	private void OnDaily()
	{
		// Re-running SetConfig on every item re-evaluates ad availability and play limits.
		InitWaterShopItem();
	}

	private void OnMainBagItemChange(object args)
	{
		var itemId = (int) args;
		if (_mainConfig.waterDropItemId == itemId)
		{
			RefreshWaterColumn();
		}
	}

	private void OnAwesomeItemClose(object data)
	{
		// Both refresh because whatever closed may have changed drop counts and ad state.
		RefreshWaterColumn();
		InitWaterShopItem();
	}

	#endregion

	#region 界面表现


	private void OpenMain()
	{
		// 初始化
		InitWaterColumn();

		RefreshWaterColumn();
		InitWaterShopItem();

		// The activity end timer runs last, after the column and item list are drawn.
		InitTime(_model.node_time.transform);
	}

	private void InitTime(RectTransform transform)
	{
		var activityConfig = GActivityConfig.getG(this._activityId);
		if (activityConfig == null)
			return;

		var nowT = DateControl.getTimeMillis();
		var endT = activityConfig.endTimeT.getNextTime();
		// Milliseconds to the activity end; e.g. end at now + 10,000 passes 10,000 to initTime,
		// while 0 or less shows an alert whose OK button hides the panel.
		var endLeftT = endT - nowT;

		if (endLeftT <= 0)
		{
			HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, this.hide);
		}
		else
		{
			this.initTime(transform, endLeftT);
		}
	}

	#endregion

	#region 功能

	/// <summary>
	/// 初始化水滴商品(右侧商品列表)
	/// </summary>
	private void InitWaterShopItem()
	{
		// The template stays hidden; only clones made in WaterShopItem.Init are shown.
		_model.dreamFloristWaterShop.setActive(false);
		var itemIndex = 0;
		GDreamFloristShopConfig.GetList.forEach((config) =>
		{
			WaterShopItem item;
			// Existing items are reused by config id; new ones are cloned, wired to OnWaterShopBuy
			// and stored before SetConfig redraws them.
			if (_waterShopItems.contains(config.id))
			{
				item = _waterShopItems.get(config.id);
			}
			else
			{
				item = new WaterShopItem();
				item.Init(_model.dreamFloristWaterShop);
				item.RegisterListen(OnWaterShopBuy);
				_waterShopItems.put(config.id, item);
			}

			itemIndex++;
			item.SetConfig(config);
		});
	}

	/// <summary>
	/// Valid only after CacheLog has filled the shared cache.
	/// </summary>
	public void LogWaterGet()
	{
		HGameC.player.dreamFlorist.Log_plant_flower_waterget(_cacheShopLogItem.type, _cacheShopLogItem.costType, _cacheShopLogItem.costNum, _cacheShopLogItem.waterNum);
	}

	private void OnWaterShopBuy(int waterShopId)
	{
		if (!_clickTimePassData.isOver())
			return;

		_clickTimePassData.reStart();

		if (!hme.hsystem.checkOnline(true))
			return;

		GDreamFloristShopConfig config = GDreamFloristShopConfig.getG(waterShopId);

		// A positive ad placement selects the ad path; otherwise the item is bought through the
		// coin shop config.
		if (config.adPlacement > 0)
		{
			if (HGameC.playerUtil.AdAvalible(config.adPlacement, false)) //免广告为 false
			{
				// The log values are copied before the ad starts because the result callback runs
				// later and reads the shared cache, not the item.
				_waterShopItems.get(waterShopId).CacheLog(_cacheShopLogItem);
				GamePlus.manager.SdkMnager.AdsSup.ShowAd(config.adPlacement, result =>
				{
					Ctrl.log("梦想花店水滴播放结果 " + result);
					if (result)
					{
						if (_cacheShopLogItem != null)
						{
							LogWaterGet();
						}
					}
					else
					{
						HGameUI.getTips().showText(GTextEnum.Klondike_buy_no_ad, Vector3.zero);
					}
				});
			}
		}
		else
		{
			// costCurrency holds the currency type at index 0 and the amount at index 1.
			var costCfg = GCoinShopConfig.getG(config.coinShopId);
			if (!((Player)me).role.hasCurrency(costCfg.costCurrency[0], costCfg.costCurrency[1]))
			{
				HGameUI.getTips().showText(GTextEnum.Dreamflorist_not_enough_money, Vector3.zero);
				return;
			}

			// The purchase is logged before the request is sent, once the currency check has
			// passed.
			_waterShopItems.get(waterShopId).LogWaterGet();
			((GameRequest)BuyShopItemArgsRequest.create(11, config.id, -1, -1)).send();
		}
	}

	#endregion

	/// <summary>
	/// -1 marks that no column interval is running.
	/// </summary>
	private int _waterIntervalTimeKey = -1;

	private void ClearWaterInterval()
	{
		if (_waterIntervalTimeKey > 0)
		{
			this.clearInterval(_waterIntervalTimeKey);
			_waterIntervalTimeKey = -1;
		}
	}

	private void InitWaterColumn()
	{
		var dropItemConfig = GItemConfig.getG(_mainConfig.waterDropItemId);
		var dropIconPath = dropItemConfig.icon;
		_model.waterResourceColumnItem.Image_icon.load(dropIconPath);
	}

	private void RefreshWaterColumn()
	{
		var cur = hme.hbag.getContainer().getItemNum(_mainConfig.waterDropItemId);

		// Stopping the old interval first keeps only one countdown ticking.
		ClearWaterInterval();
		// At or below the cap the drops are recovering. E.g. a recovery time of 300 s, with the
		// last recovery 100,000 ms ago, gives 300,000 − 100,000 = 200,000 ms left.
		if (cur <= _mainConfig.waterDropRecoverMax)
		{
			var dreamFloristData = hme.dreamFlorist.GetDreamFloristData(_functionId);
			var now = DateControl.getTimeMillis();
			_curWaterTime = dreamFloristData.lastRecoverWaterDropTime + _mainConfig.waterDropRecoverTime * 1000 - now;
			// With no drops the column shows the countdown instead of the count.
			if (cur <= 0)
			{
				RefreshWaterTurnTime(_curWaterTime);
			}
			else
			{
				RefreshWaterNum(cur);
			}

			_waterIntervalTimeKey = this.setInterval((delay) =>
			{
				_curWaterTime -= delay;
				// Once the countdown is half a second past due, the recovery time is stamped
				// locally and the whole column is recomputed, re-reading the bag count.
				if (_curWaterTime <= -500)
				{
					now = DateControl.getTimeMillis();
					dreamFloristData.lastRecoverWaterDropTime = now;
					ClearWaterInterval();
					RefreshWaterColumn();
				}

				if (cur <= 0)
				{
					RefreshWaterTurnTime(_curWaterTime);
				}
				else
				{
					RefreshWaterNum(cur);
				}
			}, 1000);
		}
		else
		{
			// Above the cap no timer runs; the text reads like "12/10".
			RefreshWaterNum(cur);
		}
	}

	private void RefreshWaterNum(int num)
	{
		_model.waterResourceColumnItem.Text_num.setString(num.ToString() + "/" + this._mainConfig.waterDropRecoverMax.ToString());
	}

	private StringBuilder _waterTimeSB = new StringBuilder();

	private void RefreshWaterTurnTime(long time)
	{
		// Negative remaining time is shown as zero.
		if (time <= 0)
		{
			time = 0;
		}

		_waterTimeSB.Clear();
		_waterTimeSB.Append(TimeUtils.getDayOrTimeStringByMillis2(time));
		_model.waterResourceColumnItem.Text_num.setString(_waterTimeSB.ToString());
	}

	/// <summary>
	/// 商品item
	/// </summary>
	public class WaterShopItem
	{
		private UIElement_dreamFloristWaterShopItem _uiElement;
		private System.Action<int> _clickHandler;
		private GDreamFloristShopConfig _config;

		/// <summary>
		/// _waterNum, _costType and _costNum are captured while the item is drawn so the purchase
		/// log can read them later.
		/// </summary>
		private int _waterNum;
		private int _costType;
		private int _costNum;
		private long _curAdTime;

		public void Init(UIElement_dreamFloristWaterShopItem prefab)
		{
			// The clone is placed under the template's parent, so it lands in the same list.
			GameObject buyItem = UnityEngine.Object.Instantiate(prefab.gameObject, prefab.gameObject.transform.parent);
			this._uiElement = new UIElement_dreamFloristWaterShopItem();
			_uiElement.init(buyItem);
			_uiElement.setActive(true);
			this._uiElement.Button_buy.click = this.OnButtonBuyClick;
		}

		public void Dispose()
		{
			// The cloned object is destroyed before its UI element is disposed.
			if (_uiElement.gameObject != null)
			{
				UnityEngine.Object.Destroy(_uiElement.gameObject);
			}

			_uiElement.doDispose();
		}

		public void Close()
		{
			this.ClearAdIntervalTimeKey();
		}

		public void RegisterListen(System.Action<int> clickHandler)
		{
			this._clickHandler = clickHandler;
		}

		private void OnButtonBuyClick()
		{
			_clickHandler?.Invoke(_config.id);
		}

		public void SetConfig(GDreamFloristShopConfig config)
		{
			// The ad badge and buy button are reset on every call, because the same item can
			// switch between the ad and currency branches.
			this._uiElement.setActive(true);
			this._config = config;
			this._uiElement.Image_item.load(config.icon);

			this._uiElement.Image_ad.setActive(false);
			_uiElement.Button_buy.setActive(true);
			if (config.adPlacement > 0)
			{
				this.CheckAd();
			}
			else
			{
				this.CheckCoinShop();
			}
		}

		private void CheckCoinShop()
		{
			this._uiElement.countDown.setActive(false);
			this._uiElement.Image_currencyIcon.setActive(true);
			var cfg = GCoinShopConfig.getG(_config.coinShopId);
			var currencyCfg = GCurrencyConfig.getG(cfg.costCurrency[0]);
			this._uiElement.Image_currencyIcon.load(currencyCfg.icon);

			var cost = cfg.costCurrency[1];
			this._uiElement.Text_buy.setString(cost.ToString());
			// Kept for the purchase log: currency type and amount.
			_costType = cfg.costCurrency[0];
			_costNum = cfg.costCurrency[1];

			SetRewardShow(cfg.rewardID);
		}

		private void SetRewardShow(int rewardId)
		{
			var rewardCfg = RewardConfig.get(rewardId);
			var itemCfg = GItemConfig.getG(rewardCfg.items[0].key);
			this._uiElement.dreamFloristItem.icon.load(itemCfg.icon);
			// Only the first reward entry is shown, and its count becomes the water amount.
			_waterNum = rewardCfg.items[0].value;
			this._uiElement.dreamFloristItem.text.setText("x" + _waterNum.ToString());
		}

		private void CheckAd()
		{
			this._uiElement.Image_ad.setActive(true);

			// The whole item is hidden when the ad is unavailable by config or the play limit has
			// been reached.
			if (!HGameC.playerUtil.AdAvalibleByConfig(_config.adPlacement))
			{
				this._uiElement.setActive(false);
				return;
			}

			this._uiElement.Image_currencyIcon.setActive(false);
			this._uiElement.Text_buy.setString(GTextEnum.Dreamflorist_ad);
			AdPlacementData adData = HGameC.playerUtil.GetAdPlacementData(_config.adPlacement);
			if (HGameC.player.advertise.isReachMaxPlay(_config.adPlacement))
			{
				this._uiElement.setActive(false);
				return;
			}

			var nowT = DateControl.getTimeSeconds();
			var obj = HGameC.player.advertise.GetAdCool(_config.adPlacement);
			// The cooldown end and now are in seconds; e.g. a cooldown end of now + 90 gives 90 ×
			// 1000 = 90,000 ms.
			var isInCoolDown = nowT < obj;

			//只有收到广告返回才会刷新   可能出现计时没走满

			this._curAdTime = obj - nowT;
			this._curAdTime *= 1000;

			if (isInCoolDown)
			{
				Ctrl.log($"广告正在冷却 {_config.adPlacement} now：{nowT} coolDown：{obj}");

				this._uiElement.Button_buy.setActive(false);
				this._uiElement.countDown.setActive(true);

				this.ClearAdIntervalTimeKey();
				RefreshAdTime(_curAdTime);
				// Runs on the global TimeDriver and is stopped by Close. When it expires it calls
				// CheckAd again, which may start a new interval.
				this._adIntervalTimeKey = TimeDriver.instance.setInterval((delay) =>
				{
					_curAdTime -= delay;
					if (_curAdTime < 0)
					{
						ClearAdIntervalTimeKey();
						CheckAd();
					}

					RefreshAdTime(_curAdTime);
				}, 1000);
			}
			else
			{
				this._uiElement.Button_buy.setActive(true);
				this._uiElement.countDown.setActive(false);
			}

			// Ad purchases log cost type -1 and amount 0.
			_costType = -1;
			_costNum = 0;

			if (adData.rewardId > 0)
			{
				SetRewardShow(adData.rewardId);
			}
		}

		private void RefreshAdTime(long time)
		{
			if (time <= 0)
			{
				time = 0;
			}

			_uiElement.Text_countDown.setString(TimeUtils.getDayOrTimeStringByMillis2(time).ToString());
		}

		private int _adIntervalTimeKey = -1;

		private void ClearAdIntervalTimeKey()
		{
			if (_adIntervalTimeKey > 0)
			{
				TimeDriver.instance.clearInterval(_adIntervalTimeKey);
				_adIntervalTimeKey = -1;
			}
		}

		public void CacheLog(CacheShopLogItem cacheShopLogItem)
		{
			// Config type 1 logs as 0; every other type logs as 1.
			var type = _config.type == 1 ? 0 : 1;
			cacheShopLogItem.type = type;
			cacheShopLogItem.costType = _costType;
			cacheShopLogItem.costNum = _costNum;
			cacheShopLogItem.waterNum = _waterNum;
		}

		public void LogWaterGet()
		{
			var type = _config.type == 1 ? 0 : 1;
			HGameC.player.dreamFlorist.Log_plant_flower_waterget(type, _costType, _costNum, _waterNum);
		}
	}
	/// <summary>
	/// Plain holder for one pending ad purchase log.
	/// </summary>
	public class CacheShopLogItem
	{
		public int type;
		public int costType;
		public int costNum;
		public int waterNum;
	}
}
