/*
 * Shows a chain of small-amount gift packs in a locked, scroll-free list where only the first
 * remaining card can be bought. onEnter builds the list through RefreshData, and OnDataAction
 * fills each card and binds its buttons. A buy click passes through OnClickBuy to buyOnce, with
 * BuyInterval as the callback that logs the reward and starts a 30 s gate. The awesomeItemClose
 * event then either closes the window or runs PlayAni, which shrinks the bought card, slides the
 * list one step and unlocks the next card. The gate reopens on a charge result or when that unlock
 * animation ends.
 */
using DG.Tweening;
using GamePlus.Analysis;
using GamePlus.manager;
using GamePlus.utils;
using ShineEngine;
using src.game.view.tool;
using src.hotfix.logUtils;
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;

public class HSmallAmountMainUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_smallAmountMainUI _model=null;
	private SList<GSmallAmountPackMainConfig> rewards=new SList<GSmallAmountPackMainConfig>();
	/// <summary>
	/// Card of the last accepted buy click; PlayAni shrinks it and later restores its scale.
	/// </summary>
	private UIElement_smallAmountMainItem curElement;
	private SList<GSmallAmountPackMainConfig> rewardConfigs=new SList<GSmallAmountPackMainConfig>();
	/// <summary>
	/// Position in the full sorted rewardConfigs of the next pack the player may buy, as reported
	/// by CheckSmallAmountGiftPack.
	/// </summary>
	private int buyIndex;
	/// <summary>
	/// Debounce of 1 s between buy clicks.
	/// </summary>
	private TimePassData btnPassData=TimePassData.createForOver(1000);
	/// <summary>
	/// Gate that blocks a new purchase for up to 30 s after buyOnce's callback runs; OnChargeResult
	/// and the end of PlayAni open it early.
	/// </summary>
	private TimePassData buyPassData=TimePassData.createForOver(30000);
	/// <summary>
	/// Display index of the card last accepted for purchase; PlayAni unlocks the card at this index
	/// plus one.
	/// </summary>
	private int elementIndex;
	private int activityId;
	/// <summary>
	/// Values captured on the buy click and sent later by GetRewardLog; packType is 1 for a priced
	/// pack and 0 for a free one.
	/// </summary>
	private int packId;
	private int packType;
	private int rewardId;
	/// <summary>
	/// Cards by display index, filled as OnDataAction binds them, so PlayAni can find the next
	/// card.
	/// </summary>
	private IntObjectMap<UIElement_smallAmountMainItem> itemMap=new IntObjectMap<UIElement_smallAmountMainItem>();
	public ChargeResultData result;
	private float _price;
	/// <summary>
	/// Number of steps the list has been slid by PlayAni since the last RefreshData.
	/// </summary>
	private int moveIndex;
	private const string ROOT_BG_PATH="uiTexture/shop/xiaoeduobi_ui_bg02.png";
	private const string ROOT_BG_PATH_FREE= "uiTexture/shop/xiaoeduobi_ui_bg01.png";
	protected override ShineEngine.UIModel createModel()
	{
		return _model=new UIModel_smallAmountMainUI();
	}

	public HSmallAmountMainUI()
	{

	}
	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		_model.Button_close.click=Close;

		registPlayerEventListener(EventName.awesomeItemClose, OnAwesomeItemClose);
		registPlayerEventListener(EventName.hx_chargeResult, OnChargeResult);

		// Keeps every main config sorted by sortId; indexes returned by CheckSmallAmountGiftPack
		// are read against this sorted order.
		rewardConfigs=GSmallAmountPackMainConfig.getGDic().getValueList();
		rewardConfigs.sort(SortIndex);

		_model.rewards.gridForEach((UIElement_smallAmountMainItem grid) =>
		{
			grid.button_buy.clickCDTime(500);
		});
		
	}
	protected override void dispose()
	{
		base.dispose();
		itemMap.clear();
		rewards.clear();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// The list is moved only from code through MoveTo, so user scrolling and bounce are
		// switched off.
		_model.rewards.scrollView.NeedBack=false;
		_model.rewards.scrollView.lockScroll=true;
		activityId=GActivityConfig.getIDByFunctionID(efq); 
		initTime(activityId,_model.node_time.transform);
		RefreshData();
		RefreshRedPoint();
		OpenLog();
		FbEventLog.Instance.Log_fb_event(ZFacebookLogType.openSmallAmountUI,"","");
	}
	

	private int SortIndex(GSmallAmountPackMainConfig x,GSmallAmountPackMainConfig y)
	{
		return x.sortId.CompareTo(y.sortId);
	}
	protected override void onExit()
	{
		base.onExit();
	}
	private void RefreshData()
	{
		moveIndex=0;
		rewards.clear();
		itemMap.clear();
		// Example: with buyIndex 2, sorted positions 0 and 1 are skipped and every later config
		// whose packMainFuctionId equals efq is shown.
		buyIndex=hme.operationsActivity1.CheckSmallAmountGiftPack(efq);
		GSmallAmountPackMainConfig rewardInfo=null;
		for(var i=0;i<rewardConfigs.Count;i++)
		{
			rewardInfo=rewardConfigs[i];
			if(rewardInfo.packMainFuctionId==efq&&buyIndex<=i)
			{
				rewards.add(rewardInfo);
			}
		}
		// Jumps straight back to the first card before the new data is bound, matching the reset
		// of moveIndex.
		_model.rewards.MoveTo(0,0);
		_model.rewards.setDataActionWithIndex(OnDataAction);
		_model.rewards.setDataList(rewards);
	}
	
	private void OnDataAction(UIElement_smallAmountMainItem element,int index)
	{
		var config=rewards[index];
		var activity1Tool=hme.hfunc.getOperationsActivity1Tool(config.id);
		var activityData=activity1Tool.GetActivityData();
		if(activityData==null)
		{
			return;
		}
		// An index is recorded only the first time it is bound, so the first element seen for each
		// index stays in the map.
		if(!itemMap.contains(index))
		{
			itemMap.put(index,element);
		}

		// Only the first shown card starts unlocked; OnClickBuy uses the visible lock to refuse
		// clicks on the others.
		element.spine_lock.setActive(index!=0);
		element.liuguang.setActive(index==0);
		element.setActive(true);
		element.button_buy.transform.GetComponent<Image>().raycastTarget=true;
		// Each shown op config rewrites the same card widgets and click handler, so with several
		// ids the values of the last one stay.
		foreach(var opconfigId in activityData.showIDList)
		{
			int rewardId=0;
			float price=0;
			var opConfig=GOperationsActivity1Config.getG(opconfigId);
			// Coin-shop packs take their price from costCurrency[1], while cash-shop packs use
			// androidPrice; a price of 0 or below shows the free text and free background.
			if(opConfig.shopCurrencyType==OperationsActivityType.type1)
			{
				var itemConfig=GCoinShopConfig.getG(opConfig.productId);
				rewardId=itemConfig.rewardID;
				price=itemConfig.costCurrency[1];
			}else if(opConfig.shopCurrencyType==OperationsActivityType.type2)
			{
				var itemConfig=GRmbShopConfig.getG(opConfig.productId);
				rewardId=itemConfig.rewardID;
                FbEventLog.Instance.log_view_content(opConfig.productId);
                price=itemConfig.androidPrice;
			}
			element.Image_rmb_left.setActive(price>0);
			element.button_txt.setString(price<=0 ? GTextEnum.SubsectionBundle_free : price.ToString());
			element.root.load(price<=0 ? ROOT_BG_PATH_FREE : ROOT_BG_PATH);
			// The lambda captures this pass's price and rewardId, so a click stores the values of
			// the card that was tapped.
			element.button_buy.click=()=>
			{
				packId=config.id;
				packType=price>0 ? 1 : 0;
				this.rewardId=rewardId;
				_price=price;
				OnClickBuy(opConfig.id,activity1Tool,index,config,element);
			};
			// With no box icon the rewards are drawn inline in up to four slots; otherwise a box
			// button shows them in a tip.
			if(string.IsNullOrWhiteSpace(config.boxIcon))
			{
				element.button_box.setActive(false);
				element.items.setActive(true);
				var _rewardItems=RewardConfig.get(rewardId).getShowItems();
				var itemCommons=new SList<UIElement_itemCommon2>();
				itemCommons.add(element.itemCommon1);
				itemCommons.add(element.itemCommon2);
				itemCommons.add(element.itemCommon3);
				itemCommons.add(element.itemCommon4);
				// Scale 0.42 with top alignment for three or more items, middle alignment for one
				// or two, and scale 0.8 for a single item.
				element.top.transform.localScale=0.42f*Vector3.one;
				if(_rewardItems.Count<=2)
				{
					element.top.transform.GetComponent<HorizontalLayoutGroup>().childAlignment=TextAnchor.MiddleCenter;
					if(_rewardItems.Count==1)
					{
						element.top.transform.localScale=0.8f*Vector3.one;
					}
				}else
				{
					element.top.transform.GetComponent<HorizontalLayoutGroup>().childAlignment=TextAnchor.UpperCenter;
				}
				for(int i=0;i<itemCommons.Count;i++)
				{
					itemCommons[i].setActive(false);
					if(i<_rewardItems.Count&&_rewardItems[i]!=null)
					{
						UIElement_itemCommon2 itemCommon2=new UIElement_itemCommon2();
						itemCommon2.init(itemCommons[i].gameObject);
						itemCommon2.setParent(element.items);
						ItemCommonShowTool itemCommonShowTool=new ItemCommonShowTool(itemCommon2,CommonTextPosition.DOWN,true,true,true);
						// Each shown count is scaled by the coefficient the player's activity data
						// gives for this op config and item.
						var _num=hme.operationsActivity1.getNumCoefficient(opConfig,_rewardItems[i]);
						itemCommonShowTool.itemDataCoefficient(_rewardItems[i],_num);
						itemCommonShowTool.setActive(true);
					}
				}
			}else
			{
				element.items.setActive(false);
				element.button_box.setActive(true);
				element.button_box.transform.GetComponent<ImageLoader>().load(config.boxIcon);
				element.button_box.transform.GetComponent<Image>().raycastTarget=true;
				element.button_box.click=()=>
				{
					OnBoxClick(opConfig,rewardId,element.button_box.gameObject);
				};
			}
		}
	}
	private void OnBoxClick(GOperationsActivity1Config opConfig,int rewardId,GameObject go)
	{
		// Builds tip items whose counts are the configured number times the same coefficient used
		// on the cards.
		var items6=RewardConfig.get(rewardId).getShowItems() as SList<ItemData>;
		var showItems=new SList<ItemData>();
		foreach(var itemdata in items6)
		{
			var _num=hme.operationsActivity1.getNumCoefficient(opConfig,itemdata);
			showItems.add(me.bag.createItem(itemdata.id,_num*itemdata.num));
		}
		HGameUI.itemTips.showTips(this,showItems,go);
	}
	private void OnClickBuy(int opConfigId,OperationsActivity1Tool activity1Tool,int index,GSmallAmountPackMainConfig config,UIElement_smallAmountMainItem element)
	{
		if(!btnPassData.isOver())
		{
			return;
		}
		// Restarting here means a rejected click still blocks further clicks for 1 s.
		btnPassData.reStart();
		if(!hme.activity.checkCanJoinActivity(activityId))
		{
			Close();
			return;
		}
		if(element.spine_lock.gameObject.activeSelf)
		{
			HGameUI.getTips().showText(GTextEnum.SmallAmountGiftPack_unlockTips,new Vector3(),1200);
			return;
		}
		// Reads the current buy position again, so a card left on screen after the chain has moved
		// cannot be bought.
		buyIndex=hme.operationsActivity1.CheckSmallAmountGiftPack(efq);
		if(config.id!=rewardConfigs[buyIndex].id)
		{
			return;
		}
		// Stored before the 30 s gate check, so a click blocked by the gate still changes which
		// card PlayAni animates.
		elementIndex=index;
		curElement=element;

		if(!buyPassData.isOver())
		{
			return;
		}
		activity1Tool.buyOnce(opConfigId,BuyInterval);
	}
	private void OnAwesomeItemClose()
	{
		// When the whole chain is finished the window closes; otherwise the next card is unlocked
		// and an ad-start event is logged for each cash-shop item of the next pack.
		if(hme.operationsActivity1.CheckSmallAmountGiftPackFinish())
		{
			Close();
		}else
		{
			PlayAni();
			// 是否有更多礼包 
			int buyIndex=hme.operationsActivity1.CheckSmallAmountGiftPack(efq);
			if(rewardConfigs.length()>buyIndex&&buyIndex>=0)
			{
				GSmallAmountPackMainConfig rewardinfo=rewardConfigs[buyIndex];
				var activity1Tool=hme.hfunc.getOperationsActivity1Tool(rewardinfo.id);
				OperationsActivity1ToolData activityData=activity1Tool.GetActivityData();
				if(activityData==null)
				{
					return;
				}
				foreach(var opconfigId in activityData.showIDList)
				{
					var opConfig=GOperationsActivity1Config.getG(opconfigId);
					if(opConfig.shopCurrencyType==OperationsActivityType.type2)
					{
						var itemConfig=GRmbShopConfig.getG(opConfig.productId);
						FbEventLog.Instance.Log_fb_event(ZFacebookLogType.buyWindowAD_start, "", itemConfig.id.ToString());
                    }
				}
			}
		}
	}
	private void OnChargeResult()
	{
		buyPassData.setOver();
	}
	private void PlayAni()
	{
		if(curElement==null)
		{
			return;
		}
		// Touch is blocked for up to 30 s while the card shrinks over 0.3 s and the list slides
		// one card over 0.5 s.
		var dt=DOTween.Sequence();
		dt.AppendCallback(()=>
		{
			GUIControl.setTouchEnabled(false,30000);
		});
		dt.Append(curElement.root.transform.DOScale(0,0.3f));
		dt.Append(_model.rewards.MoveTo(++moveIndex,0.5f));
		dt.AppendCallback(()=>
		{
			// Assumes the card at elementIndex plus one was bound by OnDataAction; that card's
			// lock plays "open" once.
			UIElement_smallAmountMainItem gridTran=itemMap.get(elementIndex+1);
			PlaySoundByID(222);
			// On completion the lock is hidden and reset, the shrunken card is restored, the buy
			// gate opens and touch is enabled again.
			gridTran.spine_lock.skeleton.AnimationState.SetAnimation(0,"open",false).Complete+=(entry)=>
			{
				gridTran.spine_lock.setActive(false);
				gridTran.spine_lock.skeleton.Initialize(true);
				curElement.root.transform.localScale=Vector3.one;
				gridTran.liuguang.setActive(true);
				buyPassData.setOver();
				GUIControl.setTouchEnabled(true,30000);
			};
		});
	}
	private void RefreshRedPoint()
	{
		GActivityConfig config=GActivityConfig.getG(activityId);
		// The saved value is compared with the activity's next end time; only when they differ is
		// it stored and the SMALLAMOUNTBOX red point refreshed.
		if(HGameC.playerSave.getStringLong(TriPeaks.Global.ConstData.SmallAmountGiftPackOpenTime)!=config.endTimeT.getNextTime())
		{
			HGameC.playerSave.setStringLong(TriPeaks.Global.ConstData.SmallAmountGiftPackOpenTime,config.endTimeT.getNextTime());
			HGameC.redPoint.refreshOne(RedPointTag.SMALLAMOUNTBOX);
		}
	}
	private void Close()
	{
		HGameUI.gameOuter.RefreshRightGroup();
		hide();
	}
	private void OpenLog()
	{
		EventTracker.Instance().LogEvent("smallamountpack_open");
	}
	private void GetRewardLog()
	{
		EventTracker.Instance().Add("pack_id",packId)
			.Add("pack_type",packType)
			.Add("reward_id",rewardId)
			.LogEvent("smallamountpack_reward");

		// Free packs also log their shown reward items with a cost of 0.
		if(_price<=0)
		{
			var showItems=RewardConfig.get(rewardId).getShowItems();
			GamePlusLog.Instance.LogReward(showItems,"smallamountpack_reward",0);
		}
	}
	private void BuyInterval()
	{
		GetRewardLog();
		// Starts the 30 s purchase gate checked in OnClickBuy.
		buyPassData.reStart();
	}
	protected override void onActivityEnd()
	{
		base.onActivityEnd();
		HGameUI.alert2.showAlert1("",GTextEnum.Activity_end,GTextEnum.Okay,hide,null,"",false);
	}
}
