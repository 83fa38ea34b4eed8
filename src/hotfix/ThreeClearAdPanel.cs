/*
 * Shows a panel that offers a mini-game prop in return for watching an ad. Open picks the shop
 * config for the function and use type, then fills in the texts and the title. It shows the reward
 * item only when the ad placement passes its availability, play-limit and cooldown checks. The buy
 * button, wired in the constructor, plays the ad; on success it closes the panel and the prop
 * shop, and on failure it shows a tip. Open must run first, because the click reads the stored
 * shop config.
 */
using ShineEngine;
using src.game.view.tool;
using UnityEngine;
using HotUI;
using GameLib;
using GamePlus;
using GamePlus.manager;

namespace hotfix
{
	public class ThreeClearAdPanel
	{
		public HPlayer hme = HGameC.player;

		private UIElement_threeClearAdPanel _uiElement;

		private int _functionId;

		private GMiniGameShopConfig _shopConfig;

		public ThreeClearAdPanel(UIElement_threeClearAdPanel uiElement)
		{
			_uiElement = uiElement;

			_uiElement.Button_buy.click = OnButtonBuyClick;
		}

		public void Dispose()
		{

		}

		public void Open(int functionId, int useType)
		{
			_functionId = functionId;
			var shopConfig = GMiniGameShopConfig.GetAdItemDic(_functionId).get(useType);
			_shopConfig = shopConfig;

			_uiElement.setActive(true);
			_uiElement.Text_buyCount.setText(GTextEnum.ThreeClear_watchad);
			_uiElement.Text_content.setText(GTextEnum.ThreeClear_ad);

			RefreshTitle(useType);

			// Each early return below leaves the panel open with its texts but skips the entrance
			// log and the reward item.
			if (!HGameC.playerUtil.AdAvalibleByConfig(shopConfig.adPlacement))
			{
				return;
			}

			var adPlacementData = HGameC.playerUtil.GetAdPlacementData(shopConfig.adPlacement);

			if (HGameC.player.advertise.isReachMaxPlay(shopConfig.adPlacement))
			{
				return;
			}

			// For example, with a stored cool time of 1000 and a current time of 990, the panel
			// returns here; from 1000 on, it goes ahead.
			long currentTime = DateControl.getTimeSeconds();
			long showTime = HGameC.player.advertise.GetAdCool(shopConfig.adPlacement);
			if (currentTime < showTime)
			{
				return;
			}

			SdkMnager.AdsSup.LogEntrance(shopConfig.adPlacement); // 广告入口观察

			SetRewardShow(adPlacementData.rewardId);
		}

		private void RefreshTitle(int useType)
		{
			var title = hme.miniGame.GetPropTitle(_functionId, useType);
			_uiElement.Text_title.setText(title);
		}

		private void SetRewardShow(int rewardId)
		{
			RewardConfig rewardConfig = RewardConfig.get(rewardId);
			if (rewardConfig == null)
			{
				Ctrl.localLogError("不存在的奖励配置：" + rewardId);
				return;
			}

			// Only the reward's first item is shown.
			if (rewardConfig.items.Length == 0)
			{
				Ctrl.localLogError("没有配置奖励项的奖励配置：" + rewardId);
				return;
			}

			var itemId = rewardConfig.items[0].key;
			var count = rewardConfig.items[0].value;
			UIElement_itemCommon2 _itemCommon2 = _uiElement.itemCommon2_1;
			var item = hme.bag.createItem(itemId,count);
			ItemCommonShowTool _itemCommon = new ItemCommonShowTool(_itemCommon2,CommonTextPosition.DOWN,true,true,true);
			_itemCommon.itemDataCoefficient(item, 1);
			_itemCommon.setActive(true);
		}

		public void Close()
		{
			_uiElement.setActive(false);

		}

		private void OnButtonCloseClick()
		{
			Close();
		}

		private void OnButtonBuyClick()
		{
			// When this check fails, the click does nothing.
			if (HGameC.playerUtil.AdAvalible(_shopConfig.adPlacement))
			{
				SdkMnager.AdsSup.ShowAd(_shopConfig.adPlacement, result =>
				{
					Debug.Log("羊了个羊水滴播放结果 " + result);
					if (result)
					{
						Close();

						// The item-pack log is written only for function ids that have a dice PK
						// main config.
						var dicePKMainConfig = GDicePkMainConfig.getG(_functionId);
						if (dicePKMainConfig != null)
						{
							hme.dicePK.Log_dicePK_itemPack(_functionId, 1, "-1");
						}

						if (HGameUI.miniGamePropShop.isShow)
						{
							HGameUI.miniGamePropShop.hide();
						}
					}
					else
					{
						HGameUI.getTips().showText(GTextEnum.Klondike_buy_no_ad);
					}
				});
			}
		}
	}
}
