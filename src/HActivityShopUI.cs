/*
 * Shows a shop popup for one function id, filled from GActivityShopConfig entries whose mainFuncId
 * matches, sorted by id. onEnter wraps each child of pack_items as a reusable element, and
 * RefreshList rebuilds those elements. Type 1 entries are ad offers with a daily play count and a
 * cooldown countdown; all other entries are purchases made through the operations-activity tool,
 * priced in real money or coins. A countdown to the next daily time rebuilds the list when it runs
 * out. Timers are started with setInterval and cleared on each rebuild and on exit. Static helpers
 * decide whether the shop button is shown, auto-open the shop once per day near the activity's end
 * and compute the red point. After a completed ad or purchase, buyAction receives the currency
 * type, product or placement, reward id and price.
 */
using System;
using System.Linq;
using GamePlus.manager;
using ShineEngine;
using TriPeaks.Global;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using UnityEngine;

public class HActivityShopUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	UIModel_activityShopUI _model;
	/// <summary>
	/// Maps each config id to the interval id of its ad cooldown countdown, so that RefreshList and
	/// onExit can stop those intervals.
	/// </summary>
	private readonly IntIntMap _idIntervalMap = new IntIntMap();

	private enum BuyStage
	{
		Ad,Coin,Money
	}
	
	private int _functionId;
	/// <summary>
	/// Wraps the enter-level button view; it is released in dispose.
	/// </summary>
	private src.game.view.tool.EnterLevelBtnViewTool _enterLevelBtnViewTool;
	
	protected override UIModel createModel()
	{
		return _model=new UIModel_activityShopUI();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = hide;
		_enterLevelBtnViewTool = new src.game.view.tool.EnterLevelBtnViewTool(_model.enterLevelBtnView,
			OnButtonEnterLevelClick ); 
		// A purchase result arrives through this event and rebuilds the list.
		registPlayerEventListener(PlayerEventKeyType.REFRESH_OPERATION_ACTIVITY_1,OnRefreshOperationActivity);
	}

	protected override void onEnter()
	{
		base.onEnter();

		// The callback is cleared on every entry, so a callback set before onEnter runs is
		// dropped.
		buyAction = null;
		if (_showArgs.Length != 0 && _showArgs[0] is int)
		{
			_functionId = (int)_showArgs[0];
		}
		else
		{
			// If the first show argument is missing or is not an int, the shop hides itself.
			hide();
		}
		_enterLevelBtnViewTool.RefreshLevel();
		RefreshTime();
		_elements.clear();
		// Here i is the child count and i1 the loop index; one element is created per child, and
		// all start hidden.
		for (int i = _model.pack_items.transform.childCount, i1 = 0; i1 < i; i1++)
		{
			var child = _model.pack_items.transform.GetChild(i1);
			var item = new UIElement_activityShopItem();
			item.init(child.gameObject);
			item.setActive(false);
			_elements.add(item);
		}
		RefreshList();
	}
	
	
	protected override void onExit()
	{
		base.onExit();
		buyAction = null;
		_idIntervalMap.forEach((k, v) =>
		{
			if (v > 0)
				clearInterval(v);
		});
		_idIntervalMap.clear();
		
	}

	/// <summary>
	/// Milliseconds left until the next daily time.
	/// </summary>
	private long _currentTime = 0;
	int _timeIndex;
	/** 这里的时间只有24h的可以 目前三方付费也不会要求7*/
	private void RefreshTime()
	{
		// 到下个dailyTime的时间
		var e = TimeUtils.getNextDailyTime();
		// If the next daily time is 5000 ms away, _currentTime starts at 5000 and each tick
		// subtracts the tick's argument from it.
		_currentTime = e - DateControl.getTimeMillis();
		_model.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false));
		ClearTime();
		_timeIndex = setInterval((arg) =>
		{
			_currentTime -= arg;
			if (_currentTime <=0)
			{
				// When it reaches zero, the countdown stops and shows zero, the list is rebuilt,
				// and a new countdown starts toward the following daily time.
				_currentTime = 0;
				
				ClearTime();
				_model.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false));
				RefreshList();
				RefreshTime();
				return;
			}
			_model.Text_time.setString(TimeUtils.getDayOrTimeStringByMillis2(_currentTime, false));
			
		}, 1000);
	}

	private void ClearTime()
	{
		if (_timeIndex > 0) clearInterval(_timeIndex);
		// -1 marks that no interval is running; only ids above 0 are cleared.
		_timeIndex = -1;
	}
	private void RefreshList()
	{
		// Timers, ad callbacks and events all call this method; it does nothing while the UI is
		// not shown.
		if (!isShow) return;
		
		// Stops the previous pass's cooldown intervals, so each element is driven by at most one
		// interval.
		_idIntervalMap.forEach((k, v) =>
		{
			if (v > 0)
				clearInterval(v);
		});
		_idIntervalMap.clear();
		
		_elements.forEachS(ele => ele?.setActive(false));
		var list = Configs;
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
		{
			// Configs beyond the number of child elements are not shown.
			if (i >= _elements.Count) break;
			var element = _elements[i];
			element.setActive(true);
			element.layout_bar.setActive(false);
			element.layout_bar2.setActive(false);
			var item = list[i];
			
			if (item.type == 1)
			{
                // An ad placement that is unavailable by config hides its element.
                if(!HGameC.playerUtil.AdAvalibleByConfig(item.adPlacement)){
	                element.setActive(false);
	                continue;
                }
                
				var adConfig = HGameC.playerUtil.GetAdPlacementData(item.adPlacement);
				var reward = RewardConfig.get(adConfig.rewardId).items;
				// Only the first two reward items are shown, one in each bar.
				if (reward.Length > 0)
				{
					var rewardItem = reward[0];
					element.layout_bar.setActive(true);
					element.Image_bar_icon.load(GItemConfig.getG(rewardItem.key).icon);
					element.Text_bar.setString("x" + NumberUtil.SimplifyNumberLength(rewardItem.value));
				}

				if (reward.Length > 1)
				{
					var rewardItem = reward[1];
					element.layout_bar2.setActive(true);
					element.Image_bar_icon2.load(GItemConfig.getG(rewardItem.key).icon);
					element.Text_bar2.setString("x" + NumberUtil.SimplifyNumberLength(rewardItem.value));
				}
				
				//元素对应的图片 
				element.Image_icon.load( item.icon);

				//广告播放的次数
				var dailyPlayTime = adConfig.dailyPlayTime;
				// The remaining count is the daily limit minus the plays so far: a limit of 5 with
				// 2 plays shows "3/5".
				if (dailyPlayTime > 0)
				{
					element.Text_limit.setActive(true);
					var currentPlayTime=hme.advertise.getHPartData().adPlayTimes.get(item.adPlacement);
					element.Text_limit.setString($"{dailyPlayTime - currentPlayTime}/{dailyPlayTime}");
				}
				else
				{
					element.Text_limit.setString(string.Empty);
				}

				//添加点击看广告和冷却时间的控制
				element.Btn_ad.setActive(true);
				element.Btn_buy.setActive(false);
				
				//看广告购买
				element.Btn_ad.click = () =>
				{
					if(HGameC.playerUtil.AdAvalible(item.adPlacement, false)){
						// The ad result is not inspected. buyAction gets currency type 0, the
						// placement, the reward id and a price of 0, and then the list is rebuilt.
						SdkMnager.AdsSup.ShowAd(item.adPlacement, (result) =>{
								buyAction?.Invoke(0, item.adPlacement, adConfig.rewardId, 0);
								RefreshList();
						});
					}
				};
				
				element.Text_ad.setString(GTextEnum.Free);

				// Three states: the daily maximum has been reached (grayed), a cooldown is running
				// (grayed with a countdown), or the ad is available (enabled).
				if(hme.advertise.isReachMaxPlay(item.adPlacement))
				{
					GGameUtils.setGrayButton(element.Btn_ad,true, false);
				}
				else if (!HGameC.playerUtil.AdAvalible(item.adPlacement, false))
				{
					GGameUtils.setGrayButton(element.Btn_ad, true, false);

					var c = DateControl.getTimeSeconds();
					var c2 = HGameC.player.advertise.GetAdCool(item.adPlacement);
					// Both the cooldown end and the current time are in seconds; when the cooldown
					// has already passed, the button is re-enabled right away.
					var coolTime = (c2 - c);
					if (coolTime <= 0)
					{
						element.Text_ad.setString(GTextEnum.Free);
						GGameUtils.setGrayButton(element.Btn_ad, false, true);
					}
					else
					{
						element.Text_ad.setString(TimeUtils.getTimeStringBySecond((int)coolTime, false, false));

						var id = setInterval(t =>
						{
							// Counts down one per tick. At zero the button is re-enabled, but the
							// interval keeps running until the next RefreshList or onExit clears
							// it.
							coolTime --;
							element.Text_ad.setString(TimeUtils.getTimeStringBySecond((int) coolTime, false, false));
							if (coolTime <= 0)
							{
								element.Text_ad.setString(GTextEnum.Free);
								GGameUtils.setGrayButton(element.Btn_ad, false, true);
							}
						}, 1000);
						_idIntervalMap.put(item.id, id);
					}
				}
				else
				{
					GGameUtils.setGrayButton(element.Btn_ad, false, true);
				}
			}
			else
			{
				element.Btn_ad.setActive(false);
				element.Btn_buy.setActive(true);
				GOperationsActivity1Config op1 = hme.operationsActivity1.GetSingleConfig(item.funcId);
				// An entry without an operations-activity config is hidden.
				if (op1 == null) 
					element.setActive(false);
				else
				{
					int productId = op1.productId;
					int reward;
					//不同商品类型
					float price = 0;
					// Currency type 2 shows the dollar icon and a price from OsUtil.Price and
					// takes its reward from the rmb shop config. Any other type uses the coin shop
					// config, with costCurrency[1] as the coin price.
					if (op1.shopCurrencyType == 2)
					{
						//展示价格真实数值
						element.Image_buy.setActive(true);
						element.Image_buy.load(GGlobal.dollar_Icon);
						GRmbShopConfig rmbShopConfig = GRmbShopConfig.getG(productId);
						//设置potting真实的价格
						price = OsUtil.Price(productId);
						element.Text_buy.setString($"{price}");
						reward = rmbShopConfig.rewardID;
						FbEventLog.Instance.log_view_content(productId);
					}
					else
					{
						GCoinShopConfig coinConfig = GCoinShopConfig.getG(productId);
						reward = coinConfig.rewardID;
						//这个商品商店的价格
						int tePrice = coinConfig.costCurrency[1];
						// A coin price of zero or less shows the claim text instead of a price and
						// hides the currency icon.
						if (tePrice > 0)
						{
							price = tePrice;
							element.Image_buy.setActive(true);
							element.Image_buy.load(GGlobal.gold_Icon);
							element.Text_buy.setString($"{tePrice}");
						}
						else
						{
							element.Image_buy.setActive(false);
							element.Text_buy.setString(GTextEnum.Text_claim);
						}
					}

					var rewardItems = RewardConfig.get(reward).items;
					if (rewardItems.Length > 0)
					{
						var rewardItem = rewardItems[0];
						element.layout_bar.setActive(true);
						element.Image_bar_icon.load(GItemConfig.getG(rewardItem.key).icon);
						ItemData itemData = hme.hbag.createItem(rewardItem.key, rewardItem.value);
						int coefficient = hme.operationsActivity1.getNumCoefficient(op1, itemData);
						// The shown amount is the reward value multiplied by the activity
						// coefficient: a value of 100 with a coefficient of 2 shows "x200" before
						// SimplifyNumberLength formats it.
						element.Text_bar.setString("x" + NumberUtil.SimplifyNumberLength(rewardItem.value * coefficient));
					}

					if (rewardItems.Length > 1)
					{
						var rewardItem = rewardItems[1];
						element.layout_bar2.setActive(true);
						element.Image_bar_icon2.load(GItemConfig.getG(rewardItem.key).icon);
						ItemData itemData = hme.hbag.createItem(rewardItem.key, rewardItem.value);
						int coefficient = hme.operationsActivity1.getNumCoefficient(op1, itemData);
						element.Text_bar2.setString("x" + NumberUtil.SimplifyNumberLength(rewardItem.value * coefficient));
					}

					element.Image_icon.load(item.icon);

					OperationsActivity1Tool tool = hme.hfunc.getOperationsActivity1Tool(item.funcId);
					OperationsActivity1ChildToolData infoById = tool.GetActivityInfoById(op1.id);
					int limitTimes = op1.limitTimes;
					int buyTimes = infoById.buyTimes;
					// A limit of zero or less counts as unlimited and leaves the text blank;
					// otherwise the text shows remaining purchases over the limit.
					element.Text_limit.setString((limitTimes <= 0 ? string.Empty : string.Format("{0}/{1}", limitTimes - buyTimes, limitTimes)));
					
					//价钱
					bool isEnough = (limitTimes > 0 && buyTimes >= limitTimes);
					GGameUtils.setGrayButton(element.Btn_buy, isEnough, !isEnough);
					element.Btn_buy.click = (() =>
					{
						// Clicks are ignored until _passData reports its 1000 window has passed,
						// and each accepted click restarts that window.
						if (_passData.isOver()==false)
							return;
						_passData.reStart();
						if (hme.hsystem.checkOnline(true) == false)
						{
							return;
						}
						// buyAction is invoked only from buyOnce's completion callback, with the
						// values captured for this element.
						tool.buyOnce(op1.id, () => 
						{ 
							buyAction?.Invoke(op1.shopCurrencyType, productId, reward, price); 
						});
					});
				}
			}
		}
	}

	private readonly TimePassData _passData = TimePassData.createForOver(1000);

	private SList<UIElement_activityShopItem> _elements = new SList<UIElement_activityShopItem>();
	
	
	private void OnRefreshOperationActivity(object obj)
	{
		RefreshList();
		if (obj is int i)
		{
			// Purchase logging happens only when the shop's function id is 921, using the config
			// for the id carried by the event.
			if (_functionId == 921)
				hme.activityBox.LogBuyKey(_functionId, hme.operationsActivity1.GetSingleConfig(i), FuncOpenType.BLIND_BOX_QUEST);
		}
	}

	private SList<GActivityShopConfig> Configs
	{
		get
		{
			// A function id of zero or less gives null, so RefreshList shows no entries.
			if (_functionId<= 0) return null;
			SList<GActivityShopConfig> list = new SList<GActivityShopConfig>();
			// Null entries are dropped and the rest are ordered by id, which decides which child
			// element shows which config.
			foreach (var config in GActivityShopConfig.getGDic().Where(delegate(GActivityShopConfig c) 
			{
				return c != null;
			}).OrderBy(delegate(GActivityShopConfig c)
			{
				return c.id;
			}))
			{
				if (config.mainFuncId == _functionId) list.add(config);
			}
			return list;
		}
	}
	public static bool HasActivityShop(int functionId)
	{
		return GActivityShopConfig.getGDic().Any((GActivityShopConfig c) => c.mainFuncId == functionId);
	}
	
	//活动商店的点击
	public static void ClickShopButton(int funcId, System.Action afterHide = null)
	{
		if (funcId <= 0) return;
		// The after-hide callback is registered before show is called.
		HGameUI.activityShop.addHideOverCall( afterHide);
		HGameUI.activityShop.show(funcId);
	}
	
	Action<int, int, int, float> buyAction;

	public void SetBuyFunc(Action<int, int, int, float> buyFuc = null)
	{
		buyAction = buyFuc;
	}
	
	/** 有活动商店 */
	public static void CheckShopButton(int funcId, UIElement_btnActivityShop button, bool isEnterAutoOpen = true)
	{
		if (button == null) return;
		button.setActive(false);

		if (funcId <= 0) return;

		bool hasShop = false;
		int dayAutoShow = 0;
		// When several matching entries set dayAutoShow, the last positive value seen wins.
		foreach(var c in GActivityShopConfig.getGDic().Where(c => c.mainFuncId == funcId))
		{
			hasShop = true;
			if (c.dayAutoShow > 0) dayAutoShow = c.dayAutoShow;
		}

		if (!hasShop) return;
		button.setActive(true);

		if (!isEnterAutoOpen) return;

		var activityId = GActivityConfig.getIDByFunctionID(funcId);
		if (activityId <= 0) return;
		var gActivity = GActivityConfig.getG(activityId);
		if (gActivity == null) return;

		var remainTime = gActivity.endTimeT.getNextTime() - HGameC.player.getTimeMillis();
		// The shop auto-opens only when the activity's end is within dayAutoShow days: a value of
		// 2 means within 172,800,000 ms. With 0, it opens only once the end time has passed.
		if (remainTime > (long)dayAutoShow * 24 * 60 * 60 * 1000) return;

		//检查是否已经打开过
		var lastDay = 0L;
		// The stored timestamp limits auto-opening to once per day. It is rewritten every time
		// this point is reached, whether or not the shop opened.
		if (HGameC.playerSave.hasString(ConstData.ACTIVITY_SHOP_OPEN_TIME + activityId))
			long.TryParse(HGameC.playerSave.getString(ConstData.ACTIVITY_SHOP_OPEN_TIME + activityId), out lastDay);
		if (!TimeUtils.isSameDay(HGameC.player.getTimeMillis(), lastDay)) 
			ClickShopButton(funcId);

		HGameC.playerSave.setString(ConstData.ACTIVITY_SHOP_OPEN_TIME + activityId, $"{HGameC.player.getTimeMillis()}");
	}
	
	/** 有红点 */
	public static bool CheckRedPoint(int funcId)
	{
		foreach (var fconfig in GActivityShopConfig.getGDic().Where(c => c.mainFuncId == funcId))
		{
			// An entry counts only while the player lacks the redPointMax currency amount. An ad
			// entry then gives a red point if its ad is available; any other entry gives one if it
			// is unlimited or still under its purchase limit.
			if (fconfig.redPointMax != null && !HGameC.player.hrole.hasCurrency(fconfig.redPointMax.key, fconfig.redPointMax.value))
			{
				//广告
				if (fconfig.type == 1)
				{
					if (!HGameC.playerUtil.AdAvalible(fconfig.adPlacement, false))
						continue;
					else
						return true;
				}

				GOperationsActivity1Config op1Config = HGameC.player.operationsActivity1.GetSingleConfig(fconfig.funcId);
				if (op1Config != null)
				{
					OperationsActivity1ChildToolData infoById = HGameC.player.hfunc
						.getOperationsActivity1Tool(fconfig.funcId).GetActivityInfoById(op1Config.id);
					int limitTimes = op1Config.limitTimes;
					int buyTimes = infoById.buyTimes;
					if (limitTimes <= 0 || buyTimes < limitTimes)
						return true;
				}
			}
		}
		return false;
	}
	
	private void OnButtonEnterLevelClick()
	{
		// Hides the shop before entering the main level.
		hide();
		hme.hrole.enterMainLevel();
	}

	protected override void dispose()
	{
		base.dispose();
		_enterLevelBtnViewTool?.Dispose();
		_enterLevelBtnViewTool = null;
	}
}
