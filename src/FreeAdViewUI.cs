/*
 * Renders the remove-ads privilege panel inside a host view. onEnter picks the config for a
 * function id, fills the privilege list and the reward icons, and switches between a purchase
 * layout and an owned layout. The showBuy flag set in onEnter is read by the list renderer and by
 * both button handlers, so onEnter has to run before any of them. Reward item views are kept in
 * the pool itemCommonShowTools: views are created when the pool is short, onExit destroys them,
 * and the next onEnter builds a new pool.
 */
using UnityEngine;
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// freeAdViewUI-免广告界面
/// </summary>
public class FreeAdViewUI
{
	
	
	public HPlayer hme=HGameC.player;
	
	private UIElement_freeAdViewItem model;
	private GPrerogativeGiftConfig config;
	private SList<PrerogativeGiftItemData>  dataList;
	
	private SList<UIElement_itemCommon3> itemCommonShowTools;
	
	private bool isHaveBuy = false;
	
	public FreeAdViewUI(UIElement_freeAdViewItem view)
	{
		// Button handlers and the list render callback are bound here; later calls only change
		// data and visibility.
		SetModel(view);
		
	}
	
	private System.Action goGiftUIFun;
	/// <summary>
	/// The stored callback is what the get button runs in the owned layout (showBuy false); with no
	/// callback that press does nothing.
	/// </summary>
	public void Init(System.Action fun = null)
	{
		goGiftUIFun = fun;
	}
	
	// 构造界面
	public void SetModel(UIElement_freeAdViewItem view)
	{
		this.model = view;
		
		model.moreBtn.click = OpenMoreUI;
		model.helpBtn.click = OpenMoreUI;
		model.getBtn.click = GoGiftUI;
		
		model.viewList.setDataAction(this.OnRenderList);
		
	}

	/// <summary>
	/// 预备开启(在创建后或)
	/// </summary>
	private bool showBuy;
	public void onEnter(int functionId,bool showBuy=true)
	{

		// On a first open, a value of 1 is saved offline under a key formatted with the function
		// id.
		if (Singleton<PrerogativeGiftControl>.Instance.GetIsFirstOpen(functionId))
		{
			HGameC.player.hsystem.saveKeepStringOffLine(string.Format(ConstData.PREROGATIVE_FIRST,functionId),1);
		}
		config = GPrerogativeGiftConfig.getG(functionId);
		// The pool is recreated here after onExit cleared it, because InitItem indexes it without
		// a null check.
		if(itemCommonShowTools == null)
		{
			itemCommonShowTools = new SList<UIElement_itemCommon3>();
		}
		this.showBuy = showBuy;
		// With no config for the id, the panel keeps its previous content and layout.
		if (config != null)
		{
			InitUI();


			// The purchase layout hides the get button and the effective text and moves the more
			// button to y -212; the owned layout puts it at y -132.
			if (showBuy)
			{
				model.getBtn.setActive(false);
				model.efficientText.setActive(false);
				//loyout重置
				model.moreBtn.transform.anchoredPosition = new Vector2(0, -212);
			}
			else
			{
				model.moreBtn.transform.anchoredPosition = new Vector2(0, -132);
				// State 0 shows only the effective text; any other state shows the get button with
				// the reward column and the gold amount.
				if (Singleton<PrerogativeGiftControl>.Instance.GetPrerogativeGiftData(functionId).state == 0)
				{
					model.efficientText.setActive(true);
					model.getBtn.setActive(false);
					model.left.setActive(false);
					model.gold.setActive(false);
				}
				else
				{
					model.efficientText.setActive(false);
					model.getBtn.setActive(true);
					model.left.setActive(true);
					model.gold.setActive(true);
				}
			}
		}
		


	}

	public void InitUI()
	{
		model.efficientText.setString(GTextEnum.RemoveAd_effective);
		model.rightTitleText.setString(GTextEnum.RemoveAd_superPrivileges);
		model.getText.setString(GTextEnum.RemoveAd_get);
		RefreshList();
		InitItem();
	}

	public void InitItem()
	{
		// Rewards come from the shop good: config.goodId selects the shop row, and that row's
		// rewardID selects the reward list.
		SList<ItemData> items = RewardConfig.get(GRmbShopConfig.getG(config.goodId).rewardID).getShowItems();
		//“筹码”项应予剔除
		GCurrencyConfig goldCurrEvertyConfig = GCurrencyConfig.getG(1);
		SList<ItemData> copyItems = new SList<ItemData>();
		ItemData goldData=null;
		// Items whose id equals the item bound to currency 1 are split off as goldData for the
		// gold label; if several match, the last one wins.
		for(int i = 0;i < items.Count;i++){
			if(items[i].id != goldCurrEvertyConfig.bindItemID)
				copyItems.add(items[i]);
			else
				goldData = items[i];
		}

		// Every pooled view is hidden first, so views left over from a longer previous list stay
		// hidden.
		for (int i = 0; i < itemCommonShowTools.Count; i++)
		{
			itemCommonShowTools[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < copyItems.Count; i++)
		{
			// Missing views are cloned from model.itemCommon under model.left; for 3 items and a
			// pool of 2, one clone is added at index 2.
			if (itemCommonShowTools.Count <= i || itemCommonShowTools[i] == null)
			{
				UIElement_itemCommon3 uiElement = new UIElement_itemCommon3();
				var obj = GameObject.Instantiate(model.itemCommon.gameObject, model.left.transform);
				uiElement.init(obj);
				itemCommonShowTools.add(uiElement);
			}

			itemCommonShowTools[i].Image_item.load(copyItems[i].config.icon);
			itemCommonShowTools[i].downText.setText(string.Format("x{0}", GGameUtils.FormatCoinShow(copyItems[i].num)));
			itemCommonShowTools[i].gameObject.SetActive(true);
		}
		if (goldData != null)
		{
			model.after_gold.setString(string.Format("x{0}", GGameUtils.FormatCoinShow(goldData.num)));
		}
		else
		{
			// With no gold entry the label reads 0 without the x prefix.
			model.after_gold.setString(0.ToString());
		}
	}
	
	private void InitFreeAdData()
	{
		dataList = Singleton<PrerogativeGiftControl>.Instance.GetPrerogativeItemList(config.id);
	}
	
	private void RefreshList()
	{
		InitFreeAdData();
		model.viewList.setDataList(dataList);
	}

	// 界面关闭时执行
	public void onExit()
	{
		// The cloned views are destroyed and the pool is dropped; onEnter creates a new one.
		if (itemCommonShowTools != null)
		{
			for (int i = 0; i < itemCommonShowTools.Count; i++)
			{
				GameObject.Destroy(itemCommonShowTools[i].gameObject);
			}
			itemCommonShowTools = null;
		}

	}
	
	
	public void OnRenderList(UIElement_freeAdItem element,object data)
	{
		PrerogativeGiftItemData itemData = data as PrerogativeGiftItemData;
		element.icon.load(itemData.icon);
		
		// Which of the two text styles is shown follows the layout chosen in onEnter.
		if (showBuy)
		{
			element.text.setActive(true);
			element.text_white.setActive(false);
			element.text.setString(itemData.dis);
		}
		else
		{
			element.text.setActive(false);
			element.text_white.setActive(true);
			element.text_white.setString(itemData.dis);
		}
		
	}
		

	
	public void OpenMoreUI()
	{
		// Checkpoint 1 is logged from the purchase layout and checkpoint 2 from the owned layout,
		// before the tip opens with this config's id.
		if(showBuy)
			hme.prerogative.RemoveAdGiftCheckPoint(1);
		else
			hme.prerogative.RemoveAdGiftCheckPoint(2);
		HGameUI.freeAdTip.Open(false, config.id);
	}
	
	
	private void GoGiftUI()
	{
		// In the owned layout the press goes to the Init callback; otherwise the gift pack group
		// opens with a fixed argument.
		if (!showBuy)
		{
			goGiftUIFun?.Invoke();
			return;
		}
		HGameUI.giftPackGroup.Open(false,747);
	}
	
	/// <summary>
	/// 免广告支付逻辑处理
	/// </summary>
	public void Buy()
	{
		// Nothing is logged or bought while offline; otherwise the purchase starts for
		// config.goodId, with config.id also passed as the last string argument.
		if (!hme.hsystem.checkOnline())
			return;  
		hme.prerogative.RemoveAdGiftPurchasePoint(1);
		HGameC.purchase.Purchase(config.goodId, null, config.id,34,"",-1,-1,string.Format("{0}",config.id));
	}
}
