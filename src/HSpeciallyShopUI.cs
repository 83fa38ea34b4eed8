/*
 * Shows a scrolling list of festival offer packs whose function id matches efq, each with a coin
 * total, up to three other reward items, a discount tag, a purchase limit and a buy button that is
 * paid or free through an ad. onEnter fills the list, starts a countdown to the next daily reset
 * and sends open logs, with a start log listing every shown op config on first open. OnDataAction
 * binds each grid and its click to OnBuyClick. OnBuyClick gates on a 100 ms debounce, the online
 * state and whether the activity can be joined before buying or showing an ad. Operation-activity
 * refresh and daily events rebind the visible grids.
 */
using GamePlus.manager;
using ShineEngine;
using src.game.view.tool;
using src.hotfix.logUtils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZFLog;

public class HSpeciallyShopUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_speciallyShopUI _model=null;
	private SList<GFestivalPackMainConfig> rewards=new SList<GFestivalPackMainConfig>();
	private SList<GFestivalPackMainConfig> rewardConfigs=new SList<GFestivalPackMainConfig>();
	private int activityId;
	/// <summary>
	/// Debounce of 100 ms shared by buy clicks and the buyOnce callback.
	/// </summary>
	private TimePassData _clickTimePassData=TimePassData.createForOver(100);
	protected override ShineEngine.UIModel createModel()
	{
		return _model=new UIModel_speciallyShopUI();
	}

	public HSpeciallyShopUI()
	{
		
	}
	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		registPlayerEventListener(EventName.refreshOperationActivity,OnRefreshOperationActivity);
        registPlayerEventListener(EventName.dailyFree, OnZoneDaily);
		rewardConfigs=GFestivalPackMainConfig.getGDic().getValueList();
		rewardConfigs.sort(SortIndex);
		_model.Button_close.click=hide;

		_model.sScrollView.setDataActionWithIndex(OnDataAction);
	}
	

	private int SortIndex(GFestivalPackMainConfig x,GFestivalPackMainConfig y)
	{
		return x.sortId.CompareTo(y.sortId);
	}
	/// <summary>
	/// The argument is read as an activity id; grids are rebound only when it names a festival pack
	/// config.
	/// </summary>
	private void OnRefreshOperationActivity(object obj)
	{
		if(GFestivalPackMainConfig.getG((int)obj)!=null)
		{
			_model.sScrollView.refreshGridDatas();
		}
	}
	private void OnZoneDaily()
	{
		_model.sScrollView.refreshGridDatas();
	}
	private void RefreshData()
	{
		rewards.clear();
		GFestivalPackMainConfig rewardInfo=null;
		for(var i=0;i<rewardConfigs.Count;i++)
		{
			rewardInfo=rewardConfigs[i];
			if(rewardInfo.fuctionId==efq)
			{
				rewards.add(rewardInfo);
			}
		}
		_model.sScrollView.setDataList(rewards);
	}
	private void OnDataAction(UIElement_speciallyShopLink element,int index)
	{
		var config=rewards[index];
		var activity1Tool=hme.hfunc.getOperationsActivity1Tool(config.id);
		var activityData=activity1Tool.GetActivityData();
		if(activityData==null)
		{
			return;
		}
		int _id=-1;
		bool isFree=false;
		foreach(var opconfigId in activityData.showIDList)
		{
			int rewardId=0;
			float price=0;
			var opConfig=GOperationsActivity1Config.getG(opconfigId);
			_id=opConfig.id;
			if(opConfig.shopCurrencyType==OperationsActivityType.type1)
			{
				var itemConfig=GCoinShopConfig.getG(opConfig.productId);
				rewardId=itemConfig.rewardID;
			}else if(opConfig.shopCurrencyType==OperationsActivityType.type2)
			{
				var itemConfig=GRmbShopConfig.getG(opConfig.productId);
				rewardId=itemConfig.rewardID;
                FbEventLog.Instance.log_view_content(opConfig.productId);
                price=itemConfig.androidPrice;
			}
			
			var items=new SList<UIObject>();
			items.add(element.item1);
			items.add(element.item2);
			items.add(element.item3);
			// Coin entries are pulled out of the reward list into _gold, and every other item
			// fills up to three slots in order.
			var _rewardItem=getShowItems(index,rewardId);
			var _rewardItems=new SList<ItemData>();
			var _gold=0;
			for(int i=0;i<_rewardItem.Count;i++)
			{
				if(_rewardItem[i].id==(int)ItemId.Coin)
				{
					_gold=_rewardItem[i].num;
				}else
				{
					_rewardItems.add(_rewardItem[i]);
				}
			}
			if(opConfig.needDynamicCoin)
			{
				// When the op config asks for it, the coin total is scaled by the bundle
				// coefficient.
				_gold=hme.bundle.getNumCoefficient()*_gold;
			}
			element.after_gold.setString(GGameUtils.ToCurrency(_gold));
			for(int i=0;i<items.Count;i++)
			{
				var area=items[i];
				if(i>=_rewardItems.Count)
				{
					area.setActive(false);
				}else
				{
					var value=_rewardItems[i];
					if(value==null)
					{
						area.setActive(false);
					}else
					{
						var config3=GItemConfig.getG(value.id);
						HGameC.tutorial.AddItemDialogClick(area.transform.GetChild(0).gameObject,config3);
						area.transform.GetChild(0).GetComponent<ImageLoader>().load(value.config.iconT);
						area.transform.GetChild(1).GetComponent<Text>().text=string.Format("x{0}",value.num);
						area.setActive(true);
					}
				}
			}
			var showDiscount=opConfig.discount>0;
			element.tag.setActive(showDiscount);
			// Example: a discount of 0.75 shows "25%\noff"; a discount of 0 or less hides the tag.
			element.Text_tag.setString(showDiscount ? ((1-opConfig.discount)*100).ToString()+"%\noff" : "");
			// _unLimited is true when limitTimes is not -1, meaning a purchase cap exists;
			// _buyCount is the cap minus what was already bought.
			var _unLimited=opConfig.limitTimes!=-1;
			var _buyCount=opConfig.limitTimes-activity1Tool.GetActivityInfoById(opconfigId).buyTimes;
			// Example: limitTimes 3 with 3 buys leaves 0, so the grid shows sold out with a gray
			// button; -1 never reaches this branch.
			if(_unLimited&&_buyCount==0)
			{
				element.money.setActive(true);
				element.ad.setActive(false);
				element.moneyIcon.setActive(false);
				element.moneyText.setString(GTextEnum.SpeciallyShop_sellOut);
				element.des.setString(_unLimited ? string.Format(GTextEnum.SpeciallyShop_purchaseLimits,_buyCount.ToString()) : GTextEnum.SpeciallyShop_unlimited);
				element._effect.setActive(false);
				GGameUtils.setGrayButton(element.Button,true,false);
			}else
			{
				isFree=price<=0;
				element.des.setString(_unLimited ? string.Format(GTextEnum.SpeciallyShop_purchaseLimits,_buyCount.ToString()) : GTextEnum.SpeciallyShop_unlimited);
				if(isFree)
				{
					// A free pack is bought by watching an ad, so its button is grayed when no ad
					// is available.
					var adShow=HGameC.playerUtil.AdAvalible(WatchAdPointType.FestivalSpecialOffersPack);
					GGameUtils.setGrayButton(element.Button,!adShow,true);

				}
				else
				{
					GGameUtils.setGrayButton(element.Button,false,true);
				}
				element.money.setActive(!isFree);
				element._effect.setActive(!isFree);
				element.ad.setActive(isFree);
				if(isFree)
				{
					element.admoneyText.setString(GTextEnum.SpeciallyShop_free);
				}else
				{
					element.moneyIcon.setActive(true);
					element.moneyText.setString(price.ToString());
				}
			}
		}
		// _id holds the last shown op config; with no valid id no click handler is bound.
		if(_id<=0)
		{
			return;
		}
		// Removes listeners attached to the Unity button by earlier binds of this reused grid
		// before the new click is set.
		element.Button.button.onClick.RemoveAllListeners();
		element.Button.click=()=>
		{
			OnBuyClick(_id,activity1Tool,isFree);
		};
		LayoutRebuilder.ForceRebuildLayoutImmediate(element.reward.gameObject.GetComponent<RectTransform>());
		
	}
	private SList<ItemData> getShowItems(int index,int rewardId)
	{
		var showIems=new SList<ItemData>();
		var tempData=RewardConfig.get(rewardId);
		foreach(var info in tempData.items)
		{
			showIems.add(BaseC.logic.createItem(info));
		}
		return showIems;
	}
	private void OnBuyClick(int opConfigId,OperationsActivity1Tool activity1Tool,bool isFree)
	{
		if(!_clickTimePassData.isOver())
		{
			return;
		}
		_clickTimePassData.reStart();
		if(!hme.hsystem.checkOnline())
		{
			hide();
			return;
		}
		
		if(!hme.activity.checkCanJoinActivity(activityId))
		{
			hide();
			return;
		}
		
		if(isFree)
		{
			// A free pack is checked with CheckCanBuy first and then needs an available ad; the op
			// config id travels in the ad arguments.
			if(!activity1Tool.CheckCanBuy(opConfigId))
			{
				return;
			}
			var adShow=HGameC.playerUtil.AdAvalible(WatchAdPointType.FestivalSpecialOffersPack);
			if(!adShow)
			{
				Ctrl.log("节日特惠礼包广告,没有可看的广告");
				HGameUI.getTips().showText(GTextEnum.Klondike_buy_no_ad,new Vector3(),1200);
				return;
			}
			var argsData=new WatchAdArgsFestivalData();
			argsData.opConfigId=opConfigId;
            ((HAdsSupUtils)(object)SdkMnager.AdsSup.Utils).ShowAd(WatchAdPointType.FestivalSpecialOffersPack,null,null,argsData);
		}
		else
		{
			buyOnceLog(opConfigId);
			activity1Tool.buyOnce(opConfigId,BuyInterval);
		}
		
	}
	private void BuyInterval()
	{
		// Restarts the 100 ms debounce when the purchase callback runs.
		_clickTimePassData.reStart();
	}

	protected override void dispose()
	{
		base.dispose();
		ClearTime();
	}

	protected override void onEnter()
	{
		base.onEnter();
		activityId=GActivityConfig.getIDByFunctionID(efq); 
		initTime(activityId,_model.node_time.transform);
		RefreshData();
		intervalTime();
		// On first open, every shown op config id is logged once with entry type 1. A pack without
		// activity data is skipped, and both logs are still sent.
		if(hme.hactivity.CheckIsFirstOpen(activityId))
		{
			hme.hactivity.SetIsFirstOpen(activityId);
			var _list=new List<int>();
			for(var i=0;i<rewards.Count;i++)
			{
				var config=rewards[i];
				var activity1Tool=hme.hfunc.getOperationsActivity1Tool(config.id);
				OperationsActivity1ToolData activityData=activity1Tool.GetActivityData();
				if(activityData==null)
				{
					continue;
				}
				foreach(var opconfigId in activityData.showIDList)
				{
					var opConfig=GOperationsActivity1Config.getG(opconfigId);
					_list.Add(opConfig.id);
				}
			}
			StartLog(_list);
			OpenLog(1);
			
		}else
		{
			// When the UI is not being opened for the first time, an open with more than one show
			// argument logs entry type 1 and any other open logs 2.
			if(_showArgs.Length>1)
			{
				OpenLog(1);
			}
			else
			{
				OpenLog(2);
			}
			
		}
		

	}
	private void intervalTime()
	{
		ClearTime();
		// Milliseconds left until the next daily reset; under 1 s no timer is started.
		var _currentTime=TimeUtils.getNextDailyTime()-hme.getTimeMillis();
		_model.Text_resetTime.setString(string.Format(GTextEnum.SpeciallyShop_replenishment,TimeUtils.getTimeStringByMillis(_currentTime,false,true)));
		if(_currentTime<1000)
		{
			return;
		}
		_intervalTimeKey=setInterval((_index)=>
		{
			// Counts down 1000 ms per tick; at zero it calls intervalTime again, which clears this
			// interval and starts over from the new daily reset.
			_currentTime-=1000;
			if(_currentTime<=0)
			{
				_currentTime=0;
				intervalTime();
			}
			_model.Text_resetTime.setString(string.Format(GTextEnum.SpeciallyShop_replenishment,TimeUtils.getTimeStringByMillis(_currentTime,false,true)));
		},1000);
	}

	private void ClearTime()
	{
		// Only a key above 0 is cleared, and it is then set to -1 so a second call does nothing.
		if(_intervalTimeKey>0)
		{
			clearInterval(_intervalTimeKey);
			_intervalTimeKey=-1;
		}
	}
	
	private int _intervalTimeKey=-1;

	private void StartLog(List<int> _list)
	{
		GamePlus.Analysis.EventTracker.Instance()
			.Add("package_list",_list)
			.LogEvent("festival_package_start");
	}
	
	private void OpenLog(int entry_type)
	{
		GamePlus.Analysis.EventTracker.Instance()
			.Add("entry_type", entry_type)
			.LogEvent("festival_package_open");
	}

	private void buyOnceLog(int package_id)
	{
		GamePlus.Analysis.EventTracker.Instance()
			.Add("buy_package_id", package_id)
			.LogEvent("festival_package_buy");
	}
	protected override void onExit()
	{
		base.onExit();
	}
	
}
