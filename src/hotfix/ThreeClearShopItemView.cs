/*
 * Shows one shop offer. Init clones the prefab element beside it. SetConfig binds a
 * GMiniGameShopConfig to its operations-activity pack and fills in the price, remaining count,
 * discount badge and rewards. A buy click logs the purchase according to the game type and then
 * calls buyOnce. Offers whose useType equals joinUIGiftUseType show every reward item across three
 * slots, while other offers show only the first reward item in a single slot. The handler from
 * RegisterListen gets the shop config id and pack config id, and only from the buyOnce callback.
 */
using System;
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Utils;
using UnityEngine;

namespace hotfix
{
	public class ThreeClearShopItemView
	{
	    public HPlayer hme = HGameC.player;
	    private UIElement_threeClearShopItem _uiElement;

		private Action<int, int> _clickHandler;
		/// <summary>
		/// Throttles buy clicks. A click is dropped until isOver reports true, and each accepted
		/// click restarts the timer.
		/// </summary>
		private TimePassData _clickTimePassData = TimePassData.createForOver(100);

		private GMiniGameShopConfig _config;

		private int _joinUIGiftUseType;

	    private OperationsActivity1Tool _normalOPTool;
		
	    private GOperationsActivity1Config _normalOPConfig;
		
		private int _limitBuyCount;


	    /// <summary>
	    /// Reward id taken from the pack's RMB or coin shop config in SetConfig, and read by the
	    /// reward display and the purchase logs.
	    /// </summary>
	    private int _rewardId;
	    private int _functionId;

	    public void Init(UIElement_threeClearShopItem prefab)
		{
	        GameObject originalObj = prefab.gameObject;
	        // The copy is created under the prefab's own parent, so the prefab acts as a template
	        // and each view owns its instance.
	        GameObject newObj = GameObject.Instantiate(originalObj, originalObj.transform.parent);
	        _uiElement = new UIElement_threeClearShopItem();
	        _uiElement.init(newObj);
	        _uiElement.setActive(true);
	        _uiElement.Button_buy.click = OnButtonBuyClick;
			// These three slots are filled by SetPackItem in index order. The list's field
			// initializer has already run, so it exists here.
			_reward3ItemElements.add(_uiElement.itemCommon3_1);
	        _reward3ItemElements.add(_uiElement.itemCommon3_2);
	        _reward3ItemElements.add(_uiElement.itemCommon3_3);
	    }


		public void Dispose()
		{
			if (_uiElement.gameObject != null)
			{
				GameObject.Destroy(_uiElement.gameObject);
			}
	        _uiElement.doDispose();
		}

		public void Close()
		{
	        
	    }

		public void RegisterListen(Action<int, int> clickHandler)
		{
			_clickHandler = clickHandler;
		}

		private void OnButtonBuyClick()
		{
			// The checks run in this order: online, then throttle, then config. An offline click
			// does not touch the throttle, but a click that passes the throttle restarts it even
			// when there is no pack config.
			if (!hme.hsystem.checkOnline(true))
			{
				return;
			}
			if (!_clickTimePassData.isOver())
			{
				return;
			}
			_clickTimePassData.reStart();
			// Without a pack config there is nothing to buy. Otherwise at most one log call runs:
			// the gift-pack log for the join use type, or else the first of the mini game, dice PK
			// or multi core tables that knows _functionId.
			if (_normalOPConfig == null)
			{
				return;
			}

	        //日志打印
	        if (_config.useType == _joinUIGiftUseType)
			{
	            hme.threeClear.Log_sheep_gift_buy(_rewardId, _functionId, _normalOPConfig);
	        }
	        else if (GMiniGameMainConfig.getG(_functionId) != null)
	        {
	            int itemId = GMiniGameMainConfig.GetPropItemId(_functionId, _config.useType);
	            int coinLv = hme.miniGame.getCurLevel(_functionId);
	            hme.threeClear.Log_sheep_prop(itemId, _rewardId, _functionId, coinLv, _normalOPConfig);
	        }
	        else if (GDicePkMainConfig.getG(_functionId) != null)
	        {
	            hme.dicePK.Log_dicePK_itemPack(_functionId, 0, GetPrice());
	        }
	        else if (GMultiCoreMainConfig.getG(_functionId) != null)
	        {
	            GMultiCoreMainConfig multiCoreMain = GMultiCoreMainConfig.getG(_functionId);
	            if (multiCoreMain != null && multiCoreMain.gameItems != null)
	            {
	                for (int i = 0; i < multiCoreMain.gameItems.Length; i++)
	                {
	                    // Looks up the item id for this offer's use type, the same way as the prop
	                    // button's multi-core lookup.
	                    if (multiCoreMain.gameItems[i].key == _config.useType)
	                    {
	                        int itemId = multiCoreMain.gameItems[i].value;
	                        int coinLv = hme.multiCore.getNormalLeveLevel();
	                        hme.multiCore.LogProp(itemId,_rewardId,coinLv,_normalOPConfig);
	                        break;
	                    }
	                }
	            }
	        }

	        // The registered handler fires only from buyOnce's callback, not on the click itself.
	        _normalOPTool.buyOnce(_normalOPConfig.id, ()=>
			{
				_clickHandler?.Invoke(_config.id, _normalOPConfig.id);
			});
		}

		private string GetPrice()
	    {
			int productId = _normalOPConfig.productId;
	        // Currency type 2 is priced through OsUtil.Price on the product id. Any other type
	        // reads index 1 of the coin shop config's costCurrency as the amount.
	        if (_normalOPConfig.shopCurrencyType == 2)
	        {
		        return $"{OsUtil.Price(productId)}";
	        }
	        GCoinShopConfig config = GCoinShopConfig.getG(productId);
			_rewardId = config.rewardID;
			int price = config.costCurrency[1];
	        return price.ToString();
	    }

		public void SetActive(bool active)
		{
			_uiElement.setActive(active);
		}

	    public void SetConfig(int functionId, GMiniGameShopConfig config, int joinUIGiftUseType)
		{
	        _functionId = functionId;
	        _config = config;
			_joinUIGiftUseType = joinUIGiftUseType;
			// Visibility is reset first, so a reused view does not keep a previous offer's
			// sold-out or count labels.
			_uiElement.Button_buy.setActive(true);
			_uiElement.Text_buyCount.setActive(false);
			_uiElement.Text_sellOut.setActive(false);

	        _normalOPTool = hme.hfunc.getOperationsActivity1Tool(_config.packFunctionId);
	        // Without an activity tool the method stops here. The pack config, price and rewards
	        // are then not updated.
	        if(_normalOPTool == null)
	        {
	            return;
	        }
	        _normalOPConfig = hme.operationsActivity1.GetSingleConfig(config.packFunctionId);
	        if (_normalOPConfig.limitTimes > 0)
	        {
	            // For example, limitTimes 5 with buyTimes 3 gives 2 and shows the remaining count,
	            // while buyTimes 5 gives 0 and replaces the button with sold-out text. With
	            // limitTimes 0 neither label is shown.
	            _limitBuyCount = _normalOPConfig.limitTimes - _normalOPTool.GetActivityInfoById(_normalOPConfig.id).buyTimes;
	            if (_limitBuyCount <= 0)
	            {
					_uiElement.Button_buy.setActive(false);
					_uiElement.Text_sellOut.setActive(true);
					_uiElement.Text_sellOut.setText(GTextEnum.ThreeClear_soldout);
	            }
	            else
	            {
					_uiElement.Text_buyCount.setActive(true);
					_uiElement.Text_buyCount.setText(GTextEnum.ThreeClear_remaining + " " + _limitBuyCount);
	            }
	        }
			Ctrl.localLog($"礼包信息打印 functionId:{config.packFunctionId} " + $"layer:{_normalOPConfig.layer} id:{_normalOPConfig.id}");
			int productId = _normalOPConfig.productId;
			if (_normalOPConfig.shopCurrencyType == 2)
			{
				GRmbShopConfig rmbconfig = GRmbShopConfig.getG(productId);
	            _uiElement.Button_buy.setTextString($"{OsUtil.Price(productId)}");
	            _rewardId = rmbconfig.rewardID;
	            _uiElement.Image_icon.setActive(false);
	            _uiElement.Image_rmb.setActive(true);
				FbEventLog.Instance.log_view_content(productId);
			}
			else
			{
	            GCoinShopConfig cointconfig = GCoinShopConfig.getG(productId);
				_rewardId = cointconfig.rewardID;
	            int price = cointconfig.costCurrency[1];
	            _uiElement.Button_buy.setTextString(price.ToString() ?? "");
				_uiElement.Image_icon.setActive(true);
				_uiElement.Image_rmb.setActive(false);
	        }

	        _uiElement.reward_1.setActive(false);
	        _uiElement.reward_3.setActive(false);
			if (_normalOPConfig.discount > 0)
			{
				_uiElement.Text_extra.transform.parent.gameObject.SetActive(true);
				// Turns the discount into a bonus percentage. For a discount of 0.5: 1/0.5 = 2,
				// minus 1 gives 1, and times 100 gives "100%". The int cast truncates any
				// fraction.
				int discountNum = (int)((1 / (1 - _normalOPConfig.discount) - 1) * 100);
	            _uiElement.Text_extra.setText(discountNum + "%");
	        }
			else
			{
				_uiElement.Text_extra.transform.parent.gameObject.SetActive(false);
			}
			// The join use type decides the layout: several reward items in reward_3, or one item
			// in reward_1.
			if (_config.useType == _joinUIGiftUseType)
	        {
	            _uiElement.reward_3.setActive(true);
	            SetPackItem();

	        }
			else
			{
	            _uiElement.reward_1.setActive(true);
	            SetPropItem();
			}
	        
	    }


	    private SList<UIElement_itemCommon2> _reward3ItemElements = new SList<UIElement_itemCommon2>();
	    private void SetPropItem()
		{
	        // Shows only config.items[0], in the itemCommon1_1 slot. The three pack slots are
	        // hidden first.
	        RewardConfig config = RewardConfig.get(_rewardId);
	        for(int i = 0;i < _reward3ItemElements.Count;i++)
	        {
	            _reward3ItemElements[i].setActive(false);
	        }

	        int key = config.items[0].key;
	        int value = config.items[0].value;
	        UIElement_itemCommon2 uiItem = _uiElement.itemCommon1_1;
	        ItemData itemDataCommon = ((Player)hme).bag.createItem(key, value);
	        ItemCommonShowTool itemCommonTool = new ItemCommonShowTool(uiItem, CommonTextPosition.DOWN, true, true, true);

	        // The count shown is scaled by the coefficient that operationsActivity1 gives for this
	        // pack and item.
	        int coefficient = hme.operationsActivity1.getNumCoefficient(_normalOPConfig, itemDataCommon);
	        itemCommonTool.itemDataCoefficient(itemDataCommon, coefficient);
	        itemCommonTool.setActive(true);
	    }

	    private void SetPackItem()
	    {
	        RewardConfig config = RewardConfig.get(_rewardId);
	        for (int i = 0; i < _reward3ItemElements.Count; i++)
	        {
	            _reward3ItemElements[i].setActive(false);
	        }
	        // Reward item i goes into pack slot i.
	        for (int i = 0; i < config.items.Length; i++)
	        {
	            int key = config.items[i].key;
	            int value = config.items[i].value;
	            UIElement_itemCommon2 uiItem = _reward3ItemElements.get(i);
	            ItemData itemDataCommon = ((Player)hme).bag.createItem(key, value);
	            ItemCommonShowTool itemCommonTool = new ItemCommonShowTool(uiItem, CommonTextPosition.DOWN, true, true, true);
	            int coefficient = hme.operationsActivity1.getNumCoefficient(_normalOPConfig, itemDataCommon);
	            itemCommonTool.itemDataCoefficient(itemDataCommon, coefficient);
	            itemCommonTool.setActive(true);
	        }
	    }
	}
}
