/*
 * Shows a purchase-success screen for either a given item list or a charge result. onEnter reads
 * the show arguments and fills a reward card with the first item's big icon and count. For charge
 * results it also shows a compensation row when the charge asks for one. It then enables either
 * fireworks or ribbons. The button hides the screen, and language refreshes reload the localized
 * title images.
 */
using ShineEngine;
using UnityEngine;

/** purchaseSuccessUI(购买成功界面) */
public class HPurchaseSuccessUI:HGameUIBase
{
	private UIModel_purchaseSuccessUI _model;
	
	/** 场景特效 */
	private GameObject _effect;

	private int propId;
	
	/** 玩家数据 */
	public HPlayer hme=HGameC.player;

	/** 是否展示烟花 */
	bool showYanhua;

	public HPurchaseSuccessUI()
	{
		
	}

	protected override ShineEngine.UIModel createModel()
	{
		return _model=new UIModel_purchaseSuccessUI();
	}
	
	protected override void registLogics()
	{
		
	}

	protected override void init()
	{
		base.init();

		// Wired once here, so each later entry reuses the same close handler.
		_model.Button.click=Close;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		GMainC.audio.playSoundByID(4, true);

		_model.Button.setTextString(GTextEnum.Text_claim);  //设置领取文本

		// Reset on every entry, so an open without a third argument shows ribbons rather than the
		// previous choice.
		showYanhua = false;

		//显示实物奖励
		bool showItem = false;
		// Argument layout: [0] is the payload, optional [1] picks an item list over a
		// ChargeResultData, and optional [2] enables fireworks.
		if(_showArgs.Length > 1)
		{
			showItem = (bool)_showArgs [1];

			if(_showArgs.Length > 2)
			{
				showYanhua = (bool)_showArgs[2];
			}
		}

		if(showItem)
		{
			SList<ItemData> items = (SList<ItemData>)_showArgs [0];


			// Only the first item is displayed, and an empty list throws here.
			this.propId = items [0].id ;
			GItemConfig itemConfig = GItemConfig.getG(propId);


			_model.Text_detail.setString("");
			_model.item_card_Text.setString("x" + items[0].num.ToString());
			_model.item_card_Image_card1.load(itemConfig.iconBig);
			_model.item_card_Image_card2.load(itemConfig.iconBig);

			_model.item_prop.setActive(false);
		}
		else
		{
			ChargeResultData chargeData=(ChargeResultData)_showArgs[0];

			// An invalid charge returns before the card, compensation row or effects are set.
			if(!chargeData.isValid)
				return;

			// The shown items come from the reward of the shop entry matching goodId.
			SList<ItemData> items= RewardConfig.get(GRmbShopConfig.getG(chargeData.goodId).rewardID).getShowItems();

			this.propId = items [0].id ;
			GItemConfig itemConfig = GItemConfig.getG(propId);


			_model.Text_detail.setString("");
			_model.item_card_Text.setString(("x" + items[0].num.ToString()));
			_model.item_card_Image_card1.load(itemConfig.iconBig);
			_model.item_card_Image_card2.load(itemConfig.iconBig);

			//显示补偿物品
			if(chargeData.compensate)
			{
				_model.item_prop.setActive(true);
				// Key is the item id and value its count, so a value of 5 displays "x5".
				DIntData compensateData = GGlobal.compensation;
				GItemConfig propItemConfig = GItemConfig.getG(compensateData.key);
				_model.item_prop_Image_item.load(propItemConfig.iconBig);
				_model.item_prop_Text.setString(("x"+compensateData.value.ToString()));
			}
			else
			{
				_model.item_prop.setActive(false);
			}
		}
		//播放烟花
		_model.texiao.transform.Find("yanhua").gameObject.SetActive(showYanhua);
		//播放彩带
		_model.texiao.transform.Find("caidai").gameObject.SetActive(!showYanhua);

		
	}

	protected override void onRefreshLanguage()
	{
		base.onRefreshLanguage();


		string successTitle = InternationalResourceConfig.getText("chargeSucTitle");
		// The localized string is used as the name of the image to load.
		_model.title_purchase.load(successTitle);

		string compensateTitle = InternationalResourceConfig.getText("chargeConpensate");
		_model.item_prop_Image_title.load(compensateTitle);
	}

	private void Close()
	{
		hide();
	}
	
	protected override void onExit()
	{
		base.onExit();
	}

	protected override void onResize()
	{
		base.onResize();
	}

}
