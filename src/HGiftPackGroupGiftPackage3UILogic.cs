/*
 * Drives a panel that shows up to two purchasable gift packages for one activity function, placed
 * inside the gift-pack group view. On enter it takes the function id from the show arguments,
 * collects that activity's package configs sorted by sortIndex, logs entry analytics, then fills
 * the two slots, the coin count and the close countdown. Each slot shows its price, its first
 * reward item, its purchase count against the limit and any buy cooldown. Slots in cooldown are
 * tracked in packageIndex and updated by one shared interval until they unlock. Help buttons open
 * a tip built from pooled reward icons, and a timer throttles buy clicks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Base;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using Facebook.MiniJSON;
using Firebase.Analytics;
using GamePlus.Analysis;
using ShineEngine;
using Spine.Unity;
using src.game.view.tool;
using src.utils.analysts;
using TriPeaks.Common;
using TriPeaks.Config;
using Tripeaks.Framework.Utility;
using TriPeaks.UI;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/** 型Z界面*/
public class HGiftPackGroupGiftPackage3UILogic:HGameUILogicBase
{
	/** 自己 */
	public HPlayer hme=HGameC.player;
	
	/** 显示model */
	private UIModel_giftPackGroupGiftPackage3UILogic _model;
	
	/// <summary>
	/// Throttles buy clicks: a click goes through only after this timer reports over, and each
	/// accepted click restarts it.
	/// </summary>
	private TimePassData _passData = TimePassData.createForOver(1000);
	/// <summary>
	/// Slots currently in buy cooldown, keyed by package config id; TickTime updates their
	/// countdown text and drops entries whose cooldown has ended, and onExit clears the map.
	/// </summary>
	Dictionary<int, UIElement_giftPackage3Item> packageIndex = new Dictionary<int, UIElement_giftPackage3Item>();
	
	/// <summary>
	/// Save key for the last activity start time already reported; init appends the player id so
	/// each player on the device keeps a separate value.
	/// </summary>
	string LocalActivity3OpenTime = "LocalActivity3OpenTime";
	public static HGiftPackGroupGiftPackage3UILogic create()
	{
		HGiftPackGroupGiftPackage3UILogic logic=new HGiftPackGroupGiftPackage3UILogic();
		logic.construct(44);
		return logic;
	}

	protected override UIModel createModel()
	{
		_model = new UIModel_giftPackGroupGiftPackage3UILogic();
		return _model;
	}

	protected override void initModelObject()
	{
		_modelObject.transform.SetParent(HGameUI.giftPackGroup.getModel().giftPackage3.transform, false);
		_modelObject.transform.localPosition = Vector3.zero;
		base.initModelObject();
	}
	ShineEngine.SList<GOperationsActivity1Config> activity1Configs;
	/// <summary>
	/// Used when onEnter gets empty show arguments; otherwise the first show argument replaces it.
	/// </summary>
	private int m_functionType = 58;
	protected override void init()
	{
		base.init();
		// Reflash acts only when the event payload equals m_functionType; ReflashCoin updates the
		// coin label.
		registPlayerEventListener(450, Reflash);
		registPlayerEventListener(7, ReflashCoin);
		_model.item_giftPackage3Item.Button_help.click = OnClickTips;
		_model.item_giftPackage3Item2.Button_help.click = OnClickTips1;
		_model.tips_tips_bg.click = OnCloseTips;
		_model.Node_gold_Button_gold.click = BtnGold;
		LocalActivity3OpenTime = "LocalActivity3OpenTime" + ((Player)hme).role.playerID.ToString();
	}

	protected override void dispose()
	{
		base.dispose();
		m_unUseGiftPool.Clear();
		m_giftPool.Clear();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// _showArgs must be an object array, and its first element must be a boxed int or the cast
		// throws.
		if (((object[])_showArgs).Length != 0)
		{
			m_functionType = (int)((object[])_showArgs)[0];
		}
		this.activityScope = PlayerUtil.EventType(m_functionType);
		OperationsActivity1ToolData operationsActivity1ToolData = HGameC.player.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityData();
		// Without activity data nothing is filled and activity1Configs keeps its previous value,
		// which is null on the first entry, so Reflash then returns early.
		if (operationsActivity1ToolData == null)
		{
			Ctrl.errorLog(new object[]
			{
				"找不到GiftPackage3数据1",
				m_functionType
			});
		}
		else
		{
			operationsActivity1ToolData.showIDList.toNatureList();
			this.activity1Configs = new ShineEngine.SList<GOperationsActivity1Config>(operationsActivity1ToolData.showIDList.Count);
			string itemIds = string.Empty;
			for (int i = 0; i < operationsActivity1ToolData.showIDList.Count; i++)
			{
				// Builds an id string with a leading separator, for example ids 12 and 34 give
				// "_12_34", which is sent with recommend_payment.
				itemIds = itemIds + "_" + operationsActivity1ToolData.showIDList[i];
				this.activity1Configs.add(GOperationsActivity1Config.getG(operationsActivity1ToolData.showIDList[i]));
			}
			// sortActivity puts the higher sortIndex first, so the first slot gets the highest
			// one.
			this.activity1Configs.sort(new Comparison<GOperationsActivity1Config>(this.sortActivity));
			this._model.tips.setActive(false);

			// 事件 
			EventTracker.Instance().Add("functionid", this.m_functionType).Add("showIDList", Json.Serialize(operationsActivity1ToolData.showIDList)).LogEvent("enter_package");
			HGameC.playerUtil.EnterFunction(m_functionType);
			// Every activity config with this function id logs enter_function; recommend_payment
			// is logged only when the saved start time differs from the config's next start time,
			// and that value is then saved, so it fires once per start time for each player.
			GActivityConfig.getGDic().forEachValueS(g =>
			{
				if (g.functionID == m_functionType)
				{
					EventTracker.Instance().Add("activity_scope", this.activityScope).Add("functionid", this.m_functionType).Add("secondary_ID", g.id).LogEvent("enter_function");
					long targetTime = HGameC.playerSave.getStringLong(LocalActivity3OpenTime);
					long nextTime = g.startTimeT.getNextTime();
					if (targetTime != nextTime)
					{
						//发送recommend_payment
						EventTracker.Instance().Add("activity_config_id", g.id).Add("activity_scope", this.activityScope).Add("ItemId", itemIds).LogEvent("recommend_payment");

						HGameC.playerSave.setStringLong(LocalActivity3OpenTime, nextTime);
					}
				}
			});
			//inita
			InitUI();
			//更新货币
			ReflashCoin();
			// 更新关闭时间
			RefreshCloseTime();
		}
	}

	protected override void onExit()
	{
		base.onExit();
		// Stops both intervals and forgets cooldown slots, so the next entry rebuilds tracking
		// from scratch.
		ClearTick();
		ClearCloseTick();
		packageIndex.Clear();
	}
	
	/// <summary>
	/// Returns -1 when the first config has the larger sortIndex and 1 otherwise, including ties.
	/// </summary>
	int sortActivity(GOperationsActivity1Config config0,GOperationsActivity1Config config1)
	{
		if (config0.sortIndex>config1.sortIndex)
		{
			return -1;
		}
		return 1;
	}

	void BtnGold()
	{
		HGameUI.shop.Open2(true);
	}

	long closeTime;
	private int m_closeTickIndex = - 1;
	
	/// <summary>
	/// 更新关闭时间
	/// </summary>
	void RefreshCloseTime()
	{
		 // When function event data exists, the remaining time comes from the event group;
		 // otherwise it is the matching activity's end time minus now.
		 if (hme.funEventGroup.getFunData(m_functionType, -1) != null)
        {
            closeTime = hme.funEventGroup.getEventLastTime(m_functionType);

            GFunctionConfig function_7_BackGroundResGround = GFunctionConfig.getG(m_functionType);
            if (function_7_BackGroundResGround.backGroundTex != null)
            {
                _model.Image_bg.load(function_7_BackGroundResGround.backGroundTex);
            }
            else
            {
                Ctrl.warnLog($"FunEventDetail {function_7_BackGroundResGround.id} backGroundTex 没有配置！");
            }
        }
        else
        {
            GActivityConfig gActivity = null;
            // The return only leaves the lambda, so iteration goes on and gActivity ends as the
            // last matching config.
            GActivityConfig.getGDic().forEach((id, activtyConfig) =>
            {
                if (activtyConfig.functionID == m_functionType)
                {
                    gActivity = activtyConfig;
                    return;
                }
            });

            if (gActivity == null)
            {
                // With no matching activity the background and the time text are left unchanged.
                return;
            }

            _model.Image_bg.load(gActivity.backGroundTex);

            closeTime = gActivity.endTimeT.getNextTime() - DateControl.getTimeMillis();
        }

        // Any earlier countdown is stopped first so refreshing never runs two intervals.
        ClearCloseTick();

        // A negative remaining time shows the finished text and is clamped to zero with no
        // countdown.
        if (closeTime < 0)
        {
            _model.Text_time.setString(GTextEnum.Millionaire_package_finished);
            closeTime = 0;
        }
        else
        {
            _model.Text_time.setString(TimeUtil.formateDay(closeTime));
            // /86400000天数
            if (closeTime / (1 * 1000 * 60 * 60 * 24) > 2)
            {
                return;
            }

            // Each tick subtracts the elapsed time passed in; at zero it stops, clamps, and shows
            // an alert whose confirm dispatches event 559.
            m_closeTickIndex = setInterval(time =>
            {
                closeTime -= time;

                if (closeTime <= 0)
                {
                    closeTime = 0;
                    ClearCloseTick();

                    HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, "Confirm", () =>
                        {
                            me.dispatch(559, null);
                        }
                        , null);
                }

                _model.Text_time.setString(TimeUtil.formateDay(closeTime));
            }, 1000);
        }
	}
	/// <summary>
	/// -1 marks that no close countdown is running.
	/// </summary>
	void ClearCloseTick()
        {
            if (m_closeTickIndex >= 0)
            {
                clearInterval(m_closeTickIndex);
                m_closeTickIndex = -1;
            }
        }
	/// <summary>
	/// Repeats InitUI's layout and slot fill but leaves the buy click handlers as InitUI set them.
	/// </summary>
	void Reflash(object idobj)
	{
		if (this.activity1Configs == null)
		{
			return;
		}
		if ((int) idobj == this.m_functionType)
		{
			this.ReflashCoin();
			_model.item_giftPackage3Item.setActive(this.activity1Configs.Count > 0);
			_model.item_giftPackage3Item2.setActive(this.activity1Configs.Count > 1);
			if (this.activity1Configs.Count > 1)
			{
				this._model.Image_green.gameObject.SetActive(true);
				// With two slots the yellow image sits at x -265 and the green one at x 265, both
				// at green's y; with one slot yellow is centered and green hidden.
				this._model.Image_yeller.transform.localPosition = new Vector3(-265f, this._model.Image_green.transform.localPosition.y, 0f);
				this._model.Image_green.transform.localPosition = new Vector3(265f, this._model.Image_green.transform.localPosition.y, 0f);
			}
			else
			{
				this._model.Image_yeller.transform.localPosition = new Vector3(0f, this._model.Image_green.transform.localPosition.y, 0f);
				this._model.Image_green.gameObject.SetActive(false);
			}
			if (this.activity1Configs.Count > 0)
			{
				this.InitPackage(this._model.item_giftPackage3Item, this.activity1Configs[0]);
			}
			if (this.activity1Configs.Count > 1)
			{
				this.InitPackage(this._model.item_giftPackage3Item2, this.activity1Configs[1]);
			}
		}
	}

	void InitUI()
	{
		_model.item_giftPackage3Item.setActive(this.activity1Configs.Count > 0);
		_model.item_giftPackage3Item2.setActive(this.activity1Configs.Count > 1);
		if (this.activity1Configs.Count>1)
		{
			this._model.Image_green.gameObject.SetActive(true);
			this._model.Image_yeller.transform.localPosition=new Vector3(-265f, this._model.Image_green.transform.localPosition.y, 0f);
			this._model.Image_green.transform.localPosition=new Vector3(265f, this._model.Image_green.transform.localPosition.y, 0f);
		}
		else
		{
			this._model.Image_yeller.transform.localPosition=new Vector3(0f, this._model.Image_green.transform.localPosition.y, 0f);
			this._model.Image_green.gameObject.SetActive(false);

		}

		if (this.activity1Configs.Count > 0)
		{
			// Buy handlers are bound only here, and only for slots that have a config.
			_model.item_giftPackage3Item.Button_Button.click = BtnBuyPackage0;
			this.InitPackage(this._model.item_giftPackage3Item, this.activity1Configs[0]);
		}
		if (this.activity1Configs.Count > 1)
		{
			_model.item_giftPackage3Item2.Button_Button.click = BtnBuyPackage1;
			this.InitPackage(this._model.item_giftPackage3Item2, this.activity1Configs[1]);
		}
	}
	void BtnBuyPackage0()
	{
		// Ignores the click while the throttle is still running.
		if (!_passData.isOver())
		{
			return;
		}
		_passData.reStart();
		Buy(activity1Configs[0].id);
	}
	void BtnBuyPackage1()
	{
		if (!_passData.isOver())
		{
			return;
		}
		_passData.reStart();
		this.Buy(this.activity1Configs[1].id);
	}
	void OnCloseTips()
	{
		// Shrinks the tip to zero over 0.3 seconds and hides it at the end; SetTips reverses this
		// by starting at zero scale.
		_model.tips.transform.DOScale(new Vector3(0, 0, 0), 0.3f).OnComplete(() =>
		{
			_model.tips.setActive(false);
		});
	}
	void OnClickTips()
	{
		// Converts the help button's world position into the animator's local space, where the tip
		// is positioned.
		var po = _model.animator.transform.InverseTransformPoint(_model.item_giftPackage3Item.Button_help.transform
			.position);
		SetTips(po, activity1Configs[0]);
	}
	void OnClickTips1()
	{
		var po = _model.animator.transform.InverseTransformPoint(_model.item_giftPackage3Item2.Button_help.transform
			.position);
		SetTips(po, activity1Configs[1]);
	}
	
	void SetTips(Vector3 pos,GOperationsActivity1Config activity1Config)
	{
		int rewardID = 0;
		// Currency type 1 reads the coin shop config; any other value reads the rmb shop config
		// and also logs a view-content event.
		if(activity1Config.shopCurrencyType==1)
		{
			rewardID = GCoinShopConfig.getG(activity1Config.productId).rewardID;
		}
		else
		{
			rewardID = GRmbShopConfig.getG(activity1Config.productId).rewardID;
			FbEventLog.Instance.log_view_content(activity1Config.productId);
		}
        RewardConfig rewardConfig = RewardConfig.get(rewardID);
        List<DIntData> igList = new List<DIntData>();
        // The tip lists the fixed reward items followed by the random list's showItems, when that
        // list exists.
        igList.AddRange(rewardConfig.items);
        RandomItemListConfig randomItemListConfig = RandomItemListConfig.get(rewardConfig.randomListID);
        if (randomItemListConfig != null)
        {
	        igList.AddRange(randomItemListConfig.showItems);
        }
        SetTipContent(igList);
        int maxH = igList.Count / maxNum;
        if (igList.Count % maxNum > 0)
        {
	        maxH += 1;
        }
		// Places the tip 30 units below the help button, then pops it open from zero scale.
		_model.tips.transform.localPosition = pos-Vector3.up*30;
		_model.tips.transform.localScale = Vector3.zero;
		_model.tips.setActive(true);

        _model.tips.transform.DOScale(new Vector3(1f,1f,1f), 0.3f);
	}
	/// <summary>
	/// Hidden icon transforms ready for reuse; m_giftPool holds the icons currently shown.
	/// </summary>
	Queue<Transform> m_unUseGiftPool = new Queue<Transform>();
	List<Transform> m_giftPool = new List<Transform>();
        /// <summary>
        /// Number of icons per row in the tip grid.
        /// </summary>
        int maxNum = 3;
	void SetTipContent(List<DIntData> items)
        {
            // Rows are rounded up: 7 items give 7/3 = 2 plus 1 for the remainder, 3 rows; width is
            // min(7,3)*130+75 = 465, background height 156+2*130 = 416, item area height 139+260 =
            // 399.
            int maxH = items.Count / maxNum;
            if (items.Count % maxNum > 0)
            {
                maxH += 1;
            }

            var width = Mathf.Min(items.Count, maxNum) * 130 + 75;
            _model.tips_tips_Image_bg.transform.sizeDelta = new Vector2(width, 156 + (maxH - 1) * 130);
            _model.tips_tips_item.transform.sizeDelta = new Vector2(width, 130 + 9 + (maxH - 1) * 130);
            // All icons shown before are hidden and returned to the pool before new ones are
            // taken.
            this.SetGiftPoolUnUse();
            for (int i = 0; i < items.Count; i++)
            {
                var config = ItemConfig.get(items[i].key);
                string icom = config.icon;
                int value = items[i].value;
                var giftTtasform = this.GetGiftTransform(icom, value);
            }
        }

	Transform GetGiftTransform(string icon, int value)
        {
            Transform trans = null;
            // Reuses a pooled transform if one exists, otherwise clones the template under the
            // item area.
            if (this.m_unUseGiftPool.Count > 0)
            {
                trans = this.m_unUseGiftPool.Dequeue();
            }

            if (trans == null)
            {
                trans = GameObject.Instantiate(this._model.tips_tips_item_template.gameObject).transform;
                trans.SetParent(this._model.tips_tips_item.transform, false);
            }
            this.m_giftPool.Add(trans);

            // The template needs children named Image_item with an ImageLoader and Text_num with a
            // Text, or Find returns null and these calls throw.
            trans.Find("Image_item").GetComponent<ImageLoader>().load(icon);
            trans.Find("Text_num").gameObject.SetActive(true);
            trans.Find("Text_num").GetComponent<Text>().text = "x" + value;
            trans.gameObject.SetActive(true);

            return trans;
        }

	void SetGiftPoolUnUse()
        {
            // Moves every shown icon to the unused queue, hidden, and empties the shown list.
            for (int i = 0; i < this.m_giftPool.Count; i++)
            {
                this.m_giftPool[i].gameObject.SetActive(false);
                this.m_unUseGiftPool.Enqueue(this.m_giftPool[i]);
            }
            this.m_giftPool.Clear();
        }
	void Buy(int id)
	{
		// No callback is passed, so any slot update after buying has to come through the
		// registered player events.
		this.hme.hfunc.getOperationsActivity1Tool(this.m_functionType).buyOnce(id, null);
	}
	
	void InitPackage(UIElement_giftPackage3Item itemUI,GOperationsActivity1Config elementData)
	{
		// Type 1 shows the coin button with costCurrency[1] as the price and type 2 shows the rmb
		// button with the platform price; in both cases only the first reward item is shown.
		if (elementData.shopCurrencyType == 1)
		{
			GCoinShopConfig config = GCoinShopConfig.getG(elementData.productId);
			int rewardID = config.rewardID;
			itemUI.Button_coin.setActive(true);
			itemUI.Button_rmb.setActive(false);
			
			var rewardConfig = RewardConfig.get(rewardID);
			if (rewardConfig.items.Length > 0)
			{
				new ItemCommonShowTool(itemUI.itemCommon2, CommonTextPosition.UP,true,true).itemData(me.bag
					.createItem(rewardConfig.items[0].key, rewardConfig.items[0].value));
				itemUI.Text_item_num.setText("");
			}
			itemUI.Button_Text.setString(GGameUtils.FormatCoinShow(config.costCurrency[1]));
		}
		else if (elementData.shopCurrencyType == 2)
		{
			itemUI.Button_coin.setActive(false);
			itemUI.Button_rmb.setActive(true);
			GRmbShopConfig shopConfig = GRmbShopConfig.getG(elementData.productId);
			RewardConfig rewardConfig = RewardConfig.get(shopConfig.rewardID);
			if (rewardConfig.items.Length > 0)
			{
				new ItemCommonShowTool(itemUI.itemCommon2, CommonTextPosition.UP,true,true).itemData(me.bag
					.createItem(rewardConfig.items[0].key, rewardConfig.items[0].value));
				itemUI.Text_item_num.setText("");
			}

			itemUI.Button_Text.setString(Tripeaks.Utils.OsUtil.Price(shopConfig.id).ToString());
		}
		
		OperationsActivity1ChildToolData dataId = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityInfoById(elementData.id);

		// InitDymic then sets the count text, the button state and any cooldown.
		itemUI.Button.setActive(true);
		this.InitDymic(itemUI,elementData);
	}
	
	void ReflashCoin()
	{
		_model.Node_gold_Text_num.setString(((Player)hme).role.getCurrency(1).ToString());
	}

	void InitDymic(UIElement_giftPackage3Item element,GOperationsActivity1Config elementData)
	{
		OperationsActivity1ChildToolData childToolData = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityInfoById(elementData.id);
		if (elementData.needDailyReset)
		{
			// needDailyReset only chooses which text template formats buyTimes and limitTimes.
			element.Text_mast.setString(string.Format(GTextEnum.Activity_package1, childToolData.buyTimes, elementData.limitTimes));
		}
		else
		{
			element.Text_mast.setString(string.Format(GTextEnum.Activity_package, childToolData.buyTimes, elementData.limitTimes));
		}
		_model.Node_gold_Text_num.setString(((Player)hme).role.getCurrency(1).ToString());
		// A limit of -1 means no purchase limit: the count text is hidden and only the cooldown
		// decides the button state.
		if (elementData.limitTimes == -1)
		{
			element.Text_mast.setActive(false);
			CheckCD(childToolData,elementData,element);
			return;
		}
		element.Text_mast.setActive(true);
		// Once buyTimes reaches the limit the slot shows the sold-out text and a greyed button,
		// and no cooldown is checked.
		if (childToolData.buyTimes >= elementData.limitTimes)
		{
			SetButtonStatus(false,elementData,element);
			element.Text_num.setString(GTextEnum.Activity_package2);
			GGameUtils.turnGray(element.Button_Button.button.image,null);
		}
		else
		{
			CheckCD(childToolData, elementData, element);
		}
	}
	
	void CheckCD(OperationsActivity1ChildToolData toolData,GOperationsActivity1Config elementData,UIElement_giftPackage3Item element)
	{
		// A buyCD of -1 means no cooldown and values below -1 always count as in cooldown;
		// otherwise the slot waits while lastBuyTime plus buyCD seconds is at or after now, so
		// lastBuyTime 1,000,000 ms with buyCD 60 blocks until 1,060,000 ms and at 1,030,000 ms
		// shows 30,000 ms left.
		if (elementData.buyCD != -1 && (elementData.buyCD < -1 || (toolData.lastBuyTime + TimeUtils.secondToMillisecond(elementData.buyCD) >= DateControl.getTimeMillis())))
		{
			SetButtonStatus(false,elementData,element);
			GGameUtils.turnGray(element.Button_Button.button.image,null);
			long num2 = toolData.lastBuyTime + TimeUtils.secondToMillisecond(elementData.buyCD) - DateControl.getTimeMillis();
			element.Text_num.setString(TimeUtils.getTimeStringByMillis(num2, false, true));
			// One shared interval serves every slot; it starts the first time a slot enters
			// cooldown and stops only in ClearTick.
			if (m_globalTickIndex < 0)
			{
				this.m_globalTickIndex = setInterval(TickTime, 1000);
			}
			if (!packageIndex.ContainsKey(elementData.id))
			{
				packageIndex.Add(elementData.id, element);
			}
		}
		else
		{
			SetButtonStatus(true,elementData,element);
			GGameUtils.removeMaterial(element.Button_Button.button.image);
		}
	}
	
	/// <summary>
	/// Recomputes each tracked slot's remaining cooldown; a slot at zero is rebuilt with
	/// InitPackage to re-enable its button, and keys are removed after the loop because the
	/// dictionary cannot change while it is enumerated.
	/// </summary>
	void TickTime(int time)
	{
		// The interval keeps running when no slot is tracked; each tick then returns here.
		if (packageIndex.Count == 0)
		{
			return;
		}
		List<int> list = new List<int>();
		foreach (KeyValuePair<int,UIElement_giftPackage3Item> dictionary in packageIndex)
		{
			GOperationsActivity1Config package5 = GOperationsActivity1Config.getG(dictionary.Key);
			long num = hme.hfunc.getOperationsActivity1Tool(m_functionType).GetActivityInfoById(package5.id).lastBuyTime + TimeUtils.secondToMillisecond(package5.buyCD) - DateControl.getTimeMillis();
			if (num <= 0L)
			{
				num = 0L;
				list.Add(dictionary.Key);
				InitPackage(dictionary.Value, package5);
			}
			dictionary.Value.Text_num.setString(TimeUtils.getTimeStringByMillis(num, false, true));
		}
		for (int i = 0; i < list.Count; i++)
		{
			packageIndex.Remove(list[i]);
		}
		list.Clear();
	}
	
	void ClearTick()
	{
		if (m_globalTickIndex >= 0)
		{
			clearInterval(m_globalTickIndex);
			m_globalTickIndex = -1;
		}
	}
	
		/// <summary>
		/// 按钮状态
		/// </summary>
		/// <param name="flag"></param>
		/// <param name="elementData"></param>
		/// <param name="element"></param>
		void SetButtonStatus(bool flag, GOperationsActivity1Config elementData, UIElement_giftPackage3Item element)
		{
			// true shows the price text and currency button and hides Text_num; false hides them
			// and shows Text_num for a countdown or the sold-out text.
			element.Button_Text.setActive(flag);
			if (elementData.shopCurrencyType == 1)
			{
				element.Button_coin.setActive(flag);
			}
			else
			{
				element.Button_rmb.setActive(flag);
			}
			element.Text_num.setActive(!flag);
		}
	//事件打点
	private string activityScope = "";
	/// <summary>
	/// -1 marks that the cooldown interval is not running.
	/// </summary>
	int m_globalTickIndex = - 1;
}
