/*
 * Shows the current function's flower orders in a recycled scroll, picks one order to feature,
 * lists the flowers it needs and any repair cost, and sends complete or refresh requests. Player
 * events for bag changes, completed orders and refreshed orders re-read the order list and redraw.
 * onEnter resolves the function id, activity id and main config before OpenMain, because the
 * display callbacks read them. RefreshOrder must fill _orderList before anything indexes it.
 * _curSelectIndex and the _showItems buffer are shared by the list rows, the detail panel and the
 * reward fly-out.
 */
using hgame;
using ShineEngine;
using src.game.view.tool;
using src.game.view.uielement;
using System.Collections.Generic;
using Tripeaks.Utils;
using UnityEngine;

namespace hotfix
{
	public class HDreamFloristOrderUI : HGameUIBase
	{
		public HPlayer hme = HGameC.player;

		private UIModel_dreamFloristOrderUI _model;
		private ResourceColumnShowTool _resourceColumnShowTool;

		private int _functionId;
		/// <summary>
		/// Read only in onEnter, which caches it in _functionId for every later config and data
		/// lookup.
		/// </summary>
		private int DreamFloristFunctionId => efq;
		private int _activityId;
		private GDreamFloristMainConfig _mainConfig;
		private DreamFloristRefreshView _refreshView;
		
		private SList<DreamFloristOrderData> _orderList;
		private UIElement_dreamFloristOrder _curSelectOrderItem;
		/// <summary>
		/// Position in _orderList of the order shown in the detail panel; -1 means none.
		/// CheckAndRefreshCurOrder and RefreshCurOrder set it, and OnButtonCompleteClick uses it as
		/// the order index in the request.
		/// </summary>
		private int _curSelectIndex;
		/// <summary>
		/// Throttle for the complete button: clicks are ignored until the interval given to
		/// createForOver has passed, then the timer restarts.
		/// </summary>
		private TimePassData _clickTimePassData = TimePassData.createForOver(100);
		
		private List<DreamFloristOrderItemView> _orderItemViews = new List<DreamFloristOrderItemView>();// orderview 
		private SList<DIntData> _needFlowerList = new SList<DIntData>();
		private List<DropRewardItem> _dropRewardItems = new List<DropRewardItem>();
		/// <summary>
		/// Scratch list reused by row display, the quick-reward click handlers and
		/// RewardFlayByOrderId; each user clears and rebuilds it before reading, since another user
		/// may have overwritten it.
		/// </summary>
		private SList<ItemData> _showItems = new SList<ItemData>();

		protected override UIModel createModel()
		{
			_model = new UIModel_dreamFloristOrderUI();
			return _model;
		}

		protected override void registLogics()
		{
			base.registLogics();
		}

		protected override void init()
		{
			base.init();
			_resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
			// Only the first currency column gets a click handler, which opens the shop.
			_resourceColumnShowTool.AddResourceByCurrencyType(1, OnClickBtnNodeCoin);
			_resourceColumnShowTool.AddResourceByCurrencyType(10, null);
			
			registPlayerEventListener(70, OnMainBagItemChange);
			registPlayerEventListener(725, OnDreamFloristCompleteOrder);
			registPlayerEventListener(724, OnDreamFloristOrderRefresh);
			_refreshView = new DreamFloristRefreshView(_model.refreshView);
			
			// The data action must be set before setDataList, or rows would be filled with no
			// callback.
			_model.sScroll.setDataAction(OnOrderDataDisplay);
			_model.Button_close.click = OnButtonCloseClick;
			_model.Button_complete.click = OnButtonCompleteClick;
			_model.Button_refresh.click = OnButtonRefreshClick;
			// The currency item is a hidden template that CreateDropRewardCurrencyItem clones for
			// each flying reward.
			_model.currencyItem.gameObject.SetActive(false);
		}

		protected override void dispose()
		{
			base.dispose();
			
			// orderview类
			if (_orderItemViews != null)
			{
				for (var i = 0; i < _orderItemViews.Count; i++)
				{
					_orderItemViews[i].Dispose();
				}

				_orderItemViews.Clear();
			}
			// Neither field is null-checked here, so dispose expects init to have run.
			_resourceColumnShowTool.Dispose();
			_resourceColumnShowTool = null;
			_refreshView.Dispose();
			_refreshView = null;
			// rewardView
			if (_dropRewardItems != null)
			{
				for (var i = 0; i < _dropRewardItems.Count; i++)
				{
					_dropRewardItems[i].Dispose();
				}
				_dropRewardItems.Clear();
			}
		}

		protected override void onEnter()
		{
			base.onEnter();
			// Offline players get the screen closed before any function state is resolved.
			if (!hme.hsystem.checkOnline(true))
			{
				hide();
				return;
			}
			
			_functionId = DreamFloristFunctionId;
			_activityId = GActivityConfig.getIDByFunctionID(_functionId);
			_mainConfig = GDreamFloristMainConfig.getG(_functionId);
			
			OpenMain();
			// The tutorial locks list scrolling; Log_dinnermerge_newbee unlocks it again from step
			// 8.
			if (HGameC.tutorial.isTutorial())
			{
				_model.sScroll.scrollView.lockScroll = true;
			}
			else
			{
				_model.sScroll.scrollView.lockScroll = false;
			}
		}

		/// <summary>
		/// Order item views are only closed here, which stops their countdowns, and are kept for
		/// reuse until dispose. Reward fly items are disposed because each is created per reward.
		/// </summary>
		protected override void onExit()
		{
			base.onExit();
			//orderview
			if (_orderItemViews != null)
			{
				for (var i = 0; i < _orderItemViews.Count; i++)
				{
					_orderItemViews[i].Close();
				}
			}
			_refreshView.Close();
			// rewardView
			if (_dropRewardItems != null)
			{
				for (var i = 0; i < _dropRewardItems.Count; i++)
				{
					_dropRewardItems[i].Dispose();
				}
				_dropRewardItems.Clear();
			}
		}

		protected override void onActivityEnd()
		{
			HGameUI.getTips().showText(GTextEnum.Activity_end, Vector3.zero, 1200);
			hide();
		}

		private void SetScreenClickActive(bool active)
		{
			GGameC.touch.SetBuildingAndUITouchEnable(active);
		}

		private void OnClickBtnNodeCoin()
		{
			if (!hme.hsystem.checkOnline(true))
			{
				return;
			}

			var isRemoveSideExp = WinManager.Instance.HaveFloatWindow();
			HGameUI.shop.Open(isRemoveSideExp, 1);
		}

		private void OnButtonCloseClick()
		{
			hide();
		}

		private void OnButtonRefreshClick()
		{
			if (!hme.hsystem.checkOnline(true))
			{
				return;
			}
			
			OpenConfirmView();
		}

		/// <summary>
		/// The throttle check comes before the online check, so even a click made offline restarts
		/// the timer.
		/// </summary>
		private void OnButtonCompleteClick()
		{
			// 优化 一键修复和完成订单冲突
			if (!_clickTimePassData.isOver())
			{
				return;
			}
			_clickTimePassData.reStart();
			
			if (!hme.hsystem.checkOnline(true))
			{
				return;
			}
			
			// With no selection there is no order to submit.
			if (_curSelectIndex < 0) return;

			var orderData = _orderList[_curSelectIndex];
			var canComplete = hme.dreamFlorist.CheckOrderIsCanComplete(_functionId, orderData);
			if (!canComplete)
			{
				// An order that cannot be completed yet may be finished by paying a repair cost.
				// The result is a currency key plus an amount, and the request is blocked if the
				// player lacks it.
				var needMoneys = hme.dreamFlorist.CheckOrderNeedRepairCurrent(_functionId, orderData);
				if (!me.role.hasCurrency(needMoneys.key, needMoneys.value))
				{
					HGameUI.getTips().showText(GTextEnum.Dreamflorist_not_enough_money, Vector3.zero, 1200);
					return;
				}
			}

			// The last argument tells the request whether it pays the repair cost (true) or
			// completes normally (false).
			hme.dreamFlorist.CompleteOrderRequest(_functionId, _curSelectIndex , !canComplete);
		}

		/// <summary>
		/// The event argument is the completed order's id, boxed as an int. Rewards fly first, then
		/// the list reloads and a new order is auto-selected.
		/// </summary>
		private void OnDreamFloristCompleteOrder(object obj)
		{
			var orderId = (int) obj;
			RewardFlayByOrderId(orderId);

			RefreshOrder(true);
			GameC.guide.triggerEvent(GuideTriggerType.DREAM_FLORIST_ORDER_UI_1240);
			// For type 3 orders, touch is enabled for 2000 ticks of setTimeOut, then disabled
			// again before the next guide step fires.
			if (GDreamFloristOrderConfig.getG(_functionId, orderId).orderType == 3)
			{
				GGameC.touch.SetBuildingAndUITouchEnable(true);
				setTimeOut(() =>
				{
					GGameC.touch.SetBuildingAndUITouchEnable(false);
					GameC.guide.triggerEvent(GuideTriggerType.DREAM_FLORIST_ORDER_UI_1241);
				}, 2000);
			}
		}

		private void OnDreamFloristOrderRefresh(object obj)
		{
			// The default argument reselects, because the previously selected order may have been
			// replaced.
			RefreshOrder();
			CloseConfirmView();
			hme.dreamFlorist.RefreshOrderCacheData(_functionId);
			// Open item tips may show the rewards of an order that has just been replaced.
			if (HGameUI.itemTips.isShow)
			{
				HGameUI.itemTips.hide();
			}
		}

		private void OnMainBagItemChange(object args)
		{
			var itemId = (int) args;
			// The item change matters only if the item id is one of this function's flower items.
			// forEach has no early exit, so the whole list is always scanned.
			var flowerIds = GDreamFloristFlowerConfig.funcConfigMap.get(_functionId);
			var hasFlower = false;
			flowerIds.forEach((flowerConfig) =>
			{
				if (flowerConfig.flowerItem == itemId)
				{
					hasFlower = true;
				}
			});
			
			if (hasFlower)
			{
				// Reloads without reselecting, so the player's chosen order stays put while its
				// counts and repair cost update.
				RefreshOrder(false);
				if (_curSelectIndex > -1)
				{
					RefreshCurOrder(_curSelectIndex);
				}
				else
				{
					CheckAndRefreshCurOrder();
				}
				GameC.redPoint.refreshOne(99);
			}
		}

		private void OpenMain()
		{
			RefreshOrder();
			// Must follow RefreshOrder, which picks the _curSelectIndex this uses.
			SetOrderScrollProgress();
			CloseConfirmView();
			// text 显示
			_model.Text_tltle.setText(GTextEnum.Dreamflorist_order);
			_model.Text_noOrder.setText(GTextEnum.Dreamflorist_noorders);
			// 设置界面可点击状态
			SetScreenClickActive(false);
			setTimeOut(() =>
			{
				SetScreenClickActive(true);
				CheckGuide();
			}, 300);

			hme.dreamFlorist.RefreshOrderCacheData(_functionId);
		}

		private void RefreshOrder(bool checkCurOrder=true)
		{
			var functionData = hme.dreamFlorist.GetDreamFloristData(_functionId);
			_orderList = functionData.orderList;
			if (checkCurOrder)
			{
				CheckAndRefreshCurOrder();
			}
			_model.sScroll.setDataList(_orderList);
		}

		private void SetOrderScrollProgress()
		{
			// scroll移动到当前UI最后一个
			var moveHeight = 0.0f;
			var height = -_model.sScroll.scrollView.getGridCoverHeight();

			// Scrolls up by one grid height for each full group of three orders before the
			// selection, which is floor(index / 3) steps. Index 7 loops at i=3 and i=6, giving -2
			// heights. Indices 0–2 and -1 give 0.
			for(int i = 3 ; i < _curSelectIndex + 1; i += 3)
			{
				moveHeight += height;
			}
			_model.sScroll.scrollView.setScrollPosion(moveHeight);
		}
		
		/// <summary>
		/// index is the recycled grid slot and dataIndex is the position in _orderList. Every
		/// toggle and the click handler are reset first, because a slot may still hold the state of
		/// another order.
		/// </summary>
		private void OnOrderDataDisplay(int index, int dataIndex)
		{
			//订单数据
			var order = _orderList[dataIndex];
			var uiElement = _model.sScroll.getGrid(index);
			uiElement.normalReward.setActive(false);
			uiElement.quickReward.setActive(false);
			uiElement.noOrder.setActive(false);
			uiElement.Image_tips.setActive(false);
			
			// Item views are keyed by grid slot, so one countdown view follows each recycled grid.
			var view = GetOrderItemView(index);
			uiElement.Button_item.click = null;
			SetSelectState(uiElement, false);
			// Slots with orderId 0 are empty. They show a countdown to nextRefreshOrderTime, get
			// no click handler and cannot be selected.
			if (order.orderId == 0) // 没有订单增加一个空白框
			{
				uiElement.noOrder.setActive(true);
				var curTime = DateControl.getTimeMillis();
				var nextFreshTime = order.nextRefreshOrderTime;

				uiElement.head.load(_mainConfig.noOrderPlayerIcon);
				view.SetInterval(uiElement.Text_noCountDown, nextFreshTime - curTime);
				return;
			}

			// ui 选框
			if (dataIndex == _curSelectIndex)
			{
				_curSelectOrderItem = uiElement;
				SetSelectState(uiElement, true);
			}

			// ui按钮点击 
			uiElement.Button_item.click = () =>
			{
				if(_curSelectOrderItem != null)
				{
					SetSelectState(_curSelectOrderItem, false);
				}
				_curSelectOrderItem = uiElement;
				SetSelectState(_curSelectOrderItem, true);
				RefreshCurOrder(dataIndex);
				GameC.guide.triggerEvent(GuideTriggerType.DREAM_FLORIST_ORDER_UI_1239);
			};
			
			// 可提交提示图标
			if (hme.dreamFlorist.CheckOrderIsCanComplete(_functionId, order))
			{
				uiElement.Image_tips.setActive(true);
			}

			var oConfig = GDreamFloristOrderConfig.getG(_functionId, order.orderId);
			var rConfig = GRobotRankConfig.getG(oConfig.robotRankId);
			uiElement.head.load(rConfig.avatar);
			
			//rewards显示
			var rewardConfig = RewardConfig.get(oConfig.reward);
			_showItems.clear();
			for (int i = 0; i < rewardConfig.getShowItems().Count; ++i)
			{
				_showItems.add(rewardConfig.getShowItems()[i]);
			}
			// A positive order score is shown as one more reward item of the main config's score
			// item type.
			if(oConfig.score > 0)
			{
				_showItems.add(BaseC.logic.createItem(new DIntData { key = _mainConfig.orderScoureItem, value = oConfig.score }));
			}
			
			// Type 1 shows rewards inline. GetRewardUIElement has only two slots, so from the
			// third item on the loop stops.
			if (oConfig.orderType == 1)
			{
				uiElement.normalReward.setActive(true);
				uiElement.dreamFloristItem1.setActive(false);
				uiElement.dreamFloristItem2.setActive(false);
				for (var i = 0; i < _showItems.Count; i++)
				{
					var item = _showItems[i];
					var itemConfig = item.config;
					var rItemUI = GetRewardUIElement(uiElement, i);
					if (rItemUI == null) break;
					rItemUI.setActive(true);
					rItemUI.icon.load(itemConfig.icon);
					rItemUI.text.setText("x" + item.num);
				}
			}else if (oConfig.orderType == 2)
			{
				uiElement.quickReward.setActive(true);
				uiElement.Button_quick.transform.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
				uiElement.Button_quick.click = () =>
				{
					// Rebuilt on click because later row draws reuse _showItems.
					_showItems.clear();
					for (int i = 0; i < rewardConfig.getShowItems().Count; ++i)
					{
						_showItems.add(rewardConfig.getShowItems()[i]);
					}
					if(oConfig.score > 0)
					{
						_showItems.add(BaseC.logic.createItem(new DIntData { key = _mainConfig.orderScoureItem, value = oConfig.score }));
					}
					HGameUI.itemTips.showTips(this,_showItems,uiElement.Button_quick.gameObject);
				};
				uiElement.Text_countDown.transform.parent.gameObject.SetActive(true);
				var curTime = DateControl.getTimeMillis();
				var stopTime = order.orderFinalTime;
				view.SetInterval(uiElement.Text_countDown, stopTime - curTime);
			}else if (oConfig.orderType == 3)
			{
				uiElement.quickReward.setActive(true);
				uiElement.Button_quick.transform.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
				uiElement.Button_quick.click = () =>
				{
					_showItems.clear();
					for (int i = 0; i < rewardConfig.getShowItems().Count; ++i)
					{
						_showItems.add(rewardConfig.getShowItems()[i]);
					}
					if(oConfig.score > 0)
					{
						_showItems.add(BaseC.logic.createItem(new DIntData { key = _mainConfig.orderScoureItem, value = oConfig.score }));
					}
					HGameUI.itemTips.showTips(this,_showItems,uiElement.Button_quick.gameObject);
				};
				uiElement.Text_countDown.transform.parent.gameObject.SetActive(false);
			}
		}

		private void SetSelectState(UIElement_dreamFloristOrder uiElement, bool state)
		{
			uiElement.Image_select.setActive(state);
		}

		/// <summary>
		/// Grows the list lazily until the slot exists. For example, with 2 views and slot 4, three
		/// new views are added.
		/// </summary>
		private DreamFloristOrderItemView GetOrderItemView(int dataIndex)
		{
			DreamFloristOrderItemView view = null;
			if (_orderItemViews.Count <= dataIndex)
			{
				while (_orderItemViews.Count <= dataIndex)
				{
					view = new DreamFloristOrderItemView();
					_orderItemViews.Add(view);
				}
			}

			return _orderItemViews[dataIndex];
		}

		private UIElement_dreamFloristItem GetRewardUIElement(UIElement_dreamFloristOrder uiElement, int index)
		{
			if (index == 0)
			{
				return uiElement.dreamFloristItem1;
			}else if (index == 1)
			{
				return uiElement.dreamFloristItem2;
			}

			return null;
		}

		private void CheckGuide()
		{
			GameC.guide.triggerEvent(GuideTriggerType.DREAM_FLORIST_ORDER_UI_1238);
		}

		/// <summary>
		/// Called from outside the class for a guide step: state 1 forces the complete button to
		/// show the dispatch text. Any other state restores the panel for the real selection.
		/// </summary>
		public void DreamFloristOrderGuide(int state)
		{
			if (!isShow)
			{
				return;
			}

			if (state == 1)
			{
				_model.Button_complete.setActive(true);
				_model.Button_complete.setTextString(GTextEnum.Dreamflorist_dispatch);
			}
			else
			{
				if (_curSelectIndex > -1)
				{
					RefreshCurOrder(_curSelectIndex);
				}
				else
				{
					CheckAndRefreshCurOrder();
				}
			}
		}

		/// <summary>
		/// First looks for the first order that can be completed. If it finds none (-1) or finds
		/// index 0, a second pass takes the first slot with orderId &gt; 0. If no slot has a
		/// positive id, the first pass's result stands.
		/// </summary>
		private void CheckAndRefreshCurOrder()
		{
			_curSelectIndex = -1;
			for (var i = 0; i < _orderList.Count; i++)
			{
				if (hme.dreamFlorist.CheckOrderIsCanComplete(_functionId, _orderList[i]))
				{
					_curSelectIndex = i;
					break;
				}
			}

			if (_curSelectIndex <= 0)
			{
				for (var i = 0; i < _orderList.Count; i++)
				{
					if (_orderList[i].orderId > 0)
					{
						_curSelectIndex = i;
						break;
					}
				}
			}
			RefreshCurOrder(_curSelectIndex);
		}

		/// <summary>
		/// Every detail widget is hidden first, so a -1 index leaves only the no-order text
		/// showing.
		/// </summary>
		private void RefreshCurOrder(int index)
		{
			_curSelectIndex = index;
			_model.Text_noOrder.setActive(false);
			_model.Button_complete.setActive(false);
			_model.needScroll.setActive(false);
			_model.repairItem.setActive(false);
			if (_curSelectIndex > -1)
			{
				_model.Button_complete.setActive(true);
				_model.needScroll.setActive(true);
				var data = _orderList[index];
				
				var canComplete = hme.dreamFlorist.CheckOrderIsCanComplete(_functionId, data);
				// Orders missing flowers show the repair cost, and the button switches to the add
				// label that OnButtonCompleteClick treats as a paid completion.
				if (!canComplete)
				{
					_model.repairItem.setActive(true);
					RefreshRepairItem(data);
					_model.Button_complete.setTextString(GTextEnum.Dreamflorist_add);
				}
				else
				{
					_model.Button_complete.setTextString(GTextEnum.Dreamflorist_dispatch);
				}
				RefreshNeedFlower(data.orderId);
				_model.Button_complete.setActive(true);
			}
			else
			{
				_model.Text_noOrder.setActive(true);
			}
		}

		private void RefreshNeedFlower(int orderId)
		{
			var config = GDreamFloristOrderConfig.getG(_functionId, orderId);
			// Each needFlower entry pairs a flower item id (key) with the required count (value).
			_needFlowerList.clear();
			// flower展示
			for (var i = 0; i < config.needFlower.Length; i++)
			{
				var intD = config.needFlower[i];
				_needFlowerList.add(intD);
			}

			// The display action is set again on every refresh, before the data list.
			_model.needScroll.setDataAction(OnNeedFlowerDisplay);
			_model.needScroll.setDataList(_needFlowerList);
		}

		private void OnNeedFlowerDisplay(int index, int dataIndex)
		{
			var uiElement = _model.needScroll.getGrid(index);
			var intD = _needFlowerList[dataIndex];
			
			var flowerItem = GItemConfig.getG(intD.key);
			uiElement.icon.load(flowerItem.icon);
			// Shows what the bag holds against the requirement; 3 held of 5 needed reads "3/5".
			var cuurNum = hme.hbag.getContainer().getItemNum(intD.key);
			uiElement.text.setText(cuurNum.ToString() + "/"+ intD.value);
		}

		private void RefreshRepairItem(DreamFloristOrderData orderData)
		{
			var paid = hme.dreamFlorist.CheckOrderNeedRepairCurrent(_functionId, orderData);
			var currencyConfig = GCurrencyConfig.getG(paid.key);
			// The icon is always the fixed gold path, whatever currency the repair key names.
			_model.repairItem.icon.load(TriPeaks.Global.ConstData.PATH_GOLD);
			_model.repairItem.text.setText("x" + paid.value);
		}

		/**
		 * 刷新订单
		 */
		private void OpenConfirmView()
		{
			_refreshView.Open(_functionId);
		}

		private void CloseConfirmView()
		{
			_refreshView.Close();
		}

		/**
		 * 根据完成的orderId 获取对应的reward
		 * 播放英雄飞行奖励
		 */
		private void RewardFlayByOrderId(int orderId)
		{
			var oConfig = GDreamFloristOrderConfig.getG(_functionId, orderId);
			
			var rewardConfig = RewardConfig.get(oConfig.reward);
			_showItems.clear();
			for (int i = 0; i < rewardConfig.getShowItems().Count; ++i)
			{
				_showItems.add(rewardConfig.getShowItems()[i]);
			}
			if(oConfig.score > 0)
			{
				_showItems.add(BaseC.logic.createItem(new DIntData { key = _mainConfig.orderScoureItem, value = oConfig.score }));
			}
			
			// Rewards fly 500 ticks apart: three items play at 0, 500 and 1000. itemData and
			// iConfig are declared inside the loop, so each delayed callback keeps its own item.
			var index = 0;
			for (var i = 0; i < _showItems.Count; i++)
			{
				var itemData = _showItems[i];
				var iConfig = itemData.config;
				if (index == 0)
				{
					RewardPlay(iConfig.icon, "x" + itemData.num);
				}
				else
				{
					setTimeOut(() =>
					{
						RewardPlay(iConfig.icon, "x" + itemData.num);
					}, index);
				}
				index += 500;
			}
		}

		// 飞行奖励
		private void RewardPlay(string icon, string text)
		{
			var rewardItem = CreateDropRewardCurrencyItem(icon);
			rewardItem.SetText(text);
			rewardItem.FlyTopAni();
		}

		private DropRewardItem CreateDropRewardCurrencyItem(string icon)
		{
			// Each clone is tracked so that onExit and dispose can dispose it.
			var rewardItem = new DropRewardItem(_model.currencyItem.gameObject,_model.currencyItem.transform.parent,icon);
			_dropRewardItems.Add(rewardItem);
			return rewardItem;
		}
		
		public void Log_dinnermerge_newbee(int step)
		{
			// Undoes the scroll lock that onEnter applies during the tutorial.
			if (step >= 8)
			{
				_model.sScroll.scrollView.lockScroll = false;
			}
		}
	}
}
