/*
 * Shows a shop screen for the battle pass activity tied to this screen's function id, offering
 * three pass tiers keyed by the flags 1, 2 and 15. Tiers the player already owns are hidden, and
 * each remaining tier shows its layer price and the price of its current pack. onEnter resolves
 * the activity id and main config, then RefreshUI sets every item and points each nested
 * BattlePassProPassBuy at a pack. A buy click records the pack id and price. A later
 * OPERATION_ACTIVITY_REFRESH event for that same pack updates pass data, closes the screen and, in
 * scene 3, may resume play with extra cards.
 */
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

///<summary>
///bpp礼包和pass解锁界面
///</summary>
public class HBattlePassProShopUI:HGameUIBase
{
	private UIModel_battlePassProShopUI _model;
	
	/// <summary>
	/// Read once, when the screen object is constructed, rather than on each entry.
	/// </summary>
	public HPlayer hme=HGameC.player;
	
	private int _activityId;
	private GBattlePassProMainConfig _mainConfig;

	private BattlePassProPassBuy _goldPassBuy;
	private BattlePassProPassBuy _diamondPassBuy;
	private BattlePassProPassBuy _royalBuy;
	/// <summary>
	/// Pack id and price of the last accepted buy click, reset on every entry.
	/// </summary>
	private int _buyPackFuncId;
	private float _price;
	
	protected override UIModel createModel()
	{
		return _model=new UIModel_battlePassProShopUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	/// <summary>
	/// Shared by all three buy buttons: a click is ignored until this reports over, and each
	/// accepted click restarts it.
	/// </summary>
	private TimePassData _passData = TimePassData.createForOver(500);	//默认连点

	protected override void init()
	{
		base.init();
		_model.Button_close.click=hide;

		// Flags 1, 2 and 15 must match those handled by hasVip, GetNormalPrice and
		// GetPassBuyByVipFlag.
		_model.goldPassItem.Button_buy.click = () => { OnClickButtonBuy(1); };
		_model.diamondPassItem.Button_buy.click = () => { OnClickButtonBuy(2); };
		_model.royalPassItem.Button_buy.click =() => { OnClickButtonBuy(15); };
		
		_model.goldPassItem.Button_help.click = () => { OnClickPassHelp(1); };
		_model.diamondPassItem.Button_help.click = () => { OnClickPassHelp(2); };
		_model.royalPassItem.Button_help.click =() => { OnClickPassHelp(15); };
		
		registPlayerEventListener(PlayerEvent.OPERATION_ACTIVITY_REFRESH,OnRefreshOperationActivity);
		registPlayerEventListener(PlayerEvent.ACTIVITY_CLOSE,OnActivityClose);
		
		// Each buyer writes its pack price into its button's label.
		_goldPassBuy=new BattlePassProPassBuy(_model.goldPassItem.Button_buy.getText());
		_diamondPassBuy=new BattlePassProPassBuy(_model.diamondPassItem.Button_buy.getText());
		_royalBuy=new BattlePassProPassBuy(_model.royalPassItem.Button_buy.getText());
	}

	protected override void dispose()
	{
		base.dispose();
		_mainConfig=null;
		// The ?. lets dispose run even if init never created the buyers.
		_goldPassBuy?.Dispose();_goldPassBuy=null;
		_diamondPassBuy?.Dispose();_diamondPassBuy=null;
		_royalBuy?.Dispose();_royalBuy=null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		_activityId=GActivityConfig.getIDByFunctionID(_functionID);
		_mainConfig=GBattlePassProMainConfig.getG(_functionID);
		// Clearing the pending pack means a refresh event can only match a purchase started in
		// this visit.
		_buyPackFuncId=0;
		_price=0;
		RefreshUI();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void RefreshUI()
	{
		RefreshText();
		bool hasGoldVip=hme.battlePassPro.hasVip(_functionID, 1);
		bool hasDiamondVip=hme.battlePassPro.hasVip(_functionID,2);
		// True only when neither gold nor diamond is owned, so owning either one hides both of
		// those items.
		bool hasSilverNormal=!hasGoldVip && !hasDiamondVip;
		//没有金pass就显示普通金pass购买项
		_model.goldPassItem.setActive(hasSilverNormal);
		if (hasSilverNormal)
		{
			//金pass涨价	
			GBattlePassProLayerConfig goldLayerConfig=hme.battlePassPro.getLayerConfig(_functionID);	
			_model.goldPassItem.Text_price.setString(GetNormalPrice(1,goldLayerConfig));
			LayoutRebuilder.ForceRebuildLayoutImmediate(_model.goldPassItem.Text_price.transform);
			_goldPassBuy.RefreshPack(_mainConfig.vip1PackId);
		}
		//没有钻pass是否显示普通钻pass购买项
		_model.diamondPassItem.setActive(hasSilverNormal);
		if (hasSilverNormal)
		{
			//钻pass涨价	
			GBattlePassProLayerConfig goldLayerConfig=hme.battlePassPro.getLayerConfig(_functionID);	
			_model.diamondPassItem.Text_price.setString(GetNormalPrice(2,goldLayerConfig));
			LayoutRebuilder.ForceRebuildLayoutImmediate(_model.diamondPassItem.Text_price.transform);
			_diamondPassBuy.RefreshPack(_mainConfig.vip2PackId);
		}
		//没有王者pass显示王者pass购买项
		bool hasRoyal=hme.battlePassPro.hasVip(_functionID, 15);
		_model.royalPassItem.setActive(!hasRoyal);
		if (!hasRoyal)
		{
			//王者pass涨价
			GBattlePassProLayerConfig royalLayerConfig=hme.battlePassPro.getLayerConfig(_functionID);
			_model.royalPassItem.Text_price.setString(GetNormalPrice(15,royalLayerConfig));
			LayoutRebuilder.ForceRebuildLayoutImmediate(_model.royalPassItem.Text_price.transform);
			int royalPackId;
			// Gold is checked first: a player owning gold gets vip1to3PackId, diamond only gets
			// vip2to3PackId, and owning neither gets the full vip3PackId.
			if (hasGoldVip)
			{
				royalPackId = _mainConfig.vip1to3PackId;
			}
			else if (hasDiamondVip)
			{
				royalPackId = _mainConfig.vip2to3PackId;
			}
			else
			{
				royalPackId = _mainConfig.vip3PackId;
			}
			_royalBuy.RefreshPack(royalPackId);
			// The best badge appears only when gold or diamond is owned, which leaves royal as the
			// only item shown.
			_model.royalPassItem.Image_best.setActive(!hasSilverNormal);
		}

		// The add-5 badge needs both scene 3 and the tier's config flag.
		bool inSceneGame=HGameC.scene.isSceneID(3, false);
		//金pass默认显示增加5张牌功能
		_model.goldPassItem.Image_add5.setActive(inSceneGame && _mainConfig.vip1HasAddCard);
		//钻pass默认显示增加5张牌功能
		_model.diamondPassItem.Image_add5.setActive(inSceneGame && _mainConfig.vip2HasAddCard);
		//王者pass默认显示增加5张牌功能
		_model.royalPassItem.Image_add5.setActive(inSceneGame && _mainConfig.vip3HasAddCard);
	}

	/// <summary>
	/// Returns an empty string with no layer config, and any flag other than 15 or 2 falls back to
	/// the vip1 price.
	/// </summary>
	private string GetNormalPrice(int vipFlag,GBattlePassProLayerConfig layerConfig)
	{
		if(layerConfig==null)
		{
			return "";
		}
		if(vipFlag==15)
		{
			return layerConfig.vip3Price;
		}
		if(vipFlag==2)
		{
			return layerConfig.vip2Price;
		}
		return layerConfig.vip1Price;
	}

	private void RefreshText()
	{
		_model.Text_prompt.setString(GTextEnum.Newbattlepass_buytips);
        _model.goldPassItem.Text1.setString(GTextEnum.Newbattlepass_rewardtips01);
        _model.goldPassItem.Text2.setString(GTextEnum.Newbattlepass_rewardtips02);
        _model.diamondPassItem.Text1.setString(GTextEnum.Newbattlepass_rewardtips03);
        _model.diamondPassItem.Text2.setString(GTextEnum.Newbattlepass_rewardtips04);
        // The variation switch picks the royal item's box layout (Image_pass, boxRoot, Text_box)
        // over its harvest layout, which fills in vip3harvestNum.
        bool variation=hme.hfunc.isFunctionOpen(FunctionConfig.FUNCTION_ID_946_BATTLE_PASS_PRO_VARIATION);
        _model.royalPassItem.Text1.setString(GTextEnum.Newbattlepass_rewardtips05);
        _model.royalPassItem.Image_pass.setActive(variation); 
        _model.royalPassItem.Image_passBox.setActive(!variation);
        _model.royalPassItem.boxRoot.setActive(variation);
        _model.royalPassItem.harvestRoot.setActive(!variation);
        if(!variation)
        {
	        _model.royalPassItem.Text_harvest.setString(string.Format(GTextEnum.Newbattlepass_rewardtips06,_mainConfig.vip3harvestNum));
        }
        else
        {
	        _model.royalPassItem.Text_box.setString(GTextEnum.Newbattlepass_rewardtips04);
        }
        
        _model.royalPassItem.Text3.setString(GTextEnum.Newbattlepass_rewardtips07);
	}
	
	/// <summary>
	/// Any unrecognised flag yields the gold buyer.
	/// </summary>
	private BattlePassProPassBuy GetPassBuyByVipFlag(int vipFlag)
	{
		if(vipFlag==15)
		{
			return _royalBuy;
		}
		if(vipFlag==2)
		{
			return _diamondPassBuy;
		}
		return _goldPassBuy;
	}

	/// <summary>
	/// Buy does nothing until RefreshPack has loaded a config, and each refresh replaces the tool
	/// and config without disposing the old tool.
	/// </summary>
	private class BattlePassProPassBuy
	{
		private Text _text;
		public int PackId;
		private OperationsActivity1Tool _packOPTool;
		private GOperationsActivity1Config _packOPConfig;
		public float Price;

		public BattlePassProPassBuy(Text text)
		{
			_text=text;
		}

		public void RefreshPack(int packId)
		{
			PackId=packId;
			_packOPTool=HGameC.player.hfunc.getOperationsActivity1Tool(PackId);
			_packOPConfig=HGameC.player.operationsActivity1.GetSingleConfig(PackId);
			int coinShopProductId=_packOPConfig.productId;
			int shopCurrency=_packOPConfig.shopCurrencyType;
			// For example, with currency type 2 the label shows OsUtil.Price(productId). Otherwise
			// it shows costCurrency[1] of the coin shop entry.
			if(shopCurrency==2)//源生货币付费
			{
				Price=OsUtil.Price(coinShopProductId);
				_text.text=string.Format("{0}",Price);
			}
			else//金币付费
			{
				int sourcePrice=GCoinShopConfig.getG(coinShopProductId).costCurrency[1];
				Price=sourcePrice;
				_text.text=string.Format("{0}",Price);
			}
		}

		public void Buy()
		{
			if(_packOPConfig==null)
			{
				return;
			}
			// The outcome is not returned here; it arrives through the player event handled by
			// OnRefreshOperationActivity.
			_packOPTool.buyOnce(_packOPConfig.id,null);
		}

		public void Dispose()
		{
			_text=null;
			_packOPTool?.dispose();_packOPTool=null;
			_packOPConfig=null;
		}
	}
	
	//--click--//

	private void OnClickButtonBuy(int vipFlag)
	{
		if(!_passData.isOver())
		{
			return;
		}
		
		_passData.reStart();
		// The throttle is restarted before this check, so an offline click still uses up the wait.
		if(!hme.hsystem.checkOnline(true)) return;
		BattlePassProPassBuy passBuy=GetPassBuyByVipFlag(vipFlag);
		// Recorded before Buy so the refresh handler can tell whether the event belongs to this
		// purchase.
		_buyPackFuncId=passBuy.PackId;
		_price=passBuy.Price;
		passBuy.Buy();
	}

	private void OnRefreshOperationActivity(object obj)
	{
		// The payload is unboxed directly as an int pack id.
		int packId=(int)obj;
		//packId不对 本购买项不执行
		if(_buyPackFuncId!=packId)
		{
			return;
		}
		bool inSceneGame=HGameC.scene.isSceneID(3, false);
		//刷新数据
		hme.battlePassPro.onBuyPickSuccess(_functionID,packId,inSceneGame,_price);
		//关界面
		hide();
		// Outside scene 3 the purchase ends once data is updated and the screen is hidden.
		if(!inSceneGame)
		{
			return;
		}
		//加牌功能
		bool hasAddCard=false;
		// Upgrade packs to royal take the royal tier's add-card flag.
		if(packId==_mainConfig.vip1PackId)
		{
			//金pass
			hasAddCard=_mainConfig.vip1HasAddCard;
		}else if(packId==_mainConfig.vip2PackId)
		{
			//钻pass
			hasAddCard=_mainConfig.vip2HasAddCard;
		}else if(packId==_mainConfig.vip3PackId || packId==_mainConfig.vip1to3PackId || packId==_mainConfig.vip2to3PackId)
		{
			//王者pass
			hasAddCard=_mainConfig.vip3HasAddCard;
		}
		// The end screen is hidden and the target part's end state is reset before prop 111 is
		// used, and bottomLogic is then told with false.
		if(hasAddCard)
		{
			//加牌功能
			HGameUI.endGame.hide();
			
			HGameC.card.GetCardSceneBase().GetGameTargetPart().ResetEndState();
			
			//开加牌
			HGameC.card.GetCardSceneBase().GetGamePropPart().useOneProp(111);
			HGameUI.gameInner.bottomLogic.OnMoreCardAvailable(false);
		}
	}
	
	private void OnActivityClose(object obj)
	{
		// The payload is compared with the activity id resolved in onEnter, not with _functionID.
		int functionId=(int)obj;
		if(functionId==_activityId)
		{
			hide();
		}
	}
	
	private void OnClickPassHelp(int vipFlag)
	{
		// Opens the details screen for this function id and tier flag.
		HGameUI.battlePassProDetails.show(_functionID,vipFlag);
	}
}
