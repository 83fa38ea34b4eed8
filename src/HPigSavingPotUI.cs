/*
 * Runs the savings-pot screen. Entry checks that the player is online and has pot data, records
 * open-time bookkeeping, plays a one-shot Spine intro, then tweens the gold bar from the locally
 * saved amount up to the current amount. RefreshData picks the shop id to buy, swapping in
 * discount ids once the pot has been full long enough. A buy goes through the purchase service.
 * The PigSavingPotRefresh player event then plays a break animation, pays the stored coins plus a
 * bonus, and zeroes the locally saved amount and pot id. _canSpineClick blocks pig taps until the
 * current one-shot animation finishes.
 */
using System;
using DG.Tweening;
using GamePlus.bean;
using ShineEngine;
using UnityEngine;
using Spine;
using Tripeaks.Utils;

public class HPigSavingPotUI:HGameUIBase
{
	private UIModel_pigSavingPotUI _model;
	
	public HPlayer hme=HGameC.player;
	/// <summary>
	/// Read through _model on every access, so it only works after createModel has run.
	/// </summary>
	private Spine.AnimationState SpineState =>_model.Spine_pig.skeleton.AnimationState;


	private src.game.view.tool.ResourceColumnShowTool _resourceColumnShowTool;

	/// <summary>
	/// Reset to -1 at the start of RefreshData, so OnBuyClick does nothing until a config id is
	/// set.
	/// </summary>
	private int _buyRmbShopId;
	/// <summary>
	/// The config's base price id; when it differs from _buyRmbShopId, the original price is shown
	/// beside the discount.
	/// </summary>
	private int _sourceRmbShopId;
	private bool _hasTag;
	
	private int ActivityId => GActivityConfig.getIDByFunctionID(efq);
	
	protected override UIModel createModel()
	{
		return _model = new UIModel_pigSavingPotUI();
	}

	protected override void init()
	{
		base.init();
		_model.Button_close.click = OnCloseClick;
		_model.Button_buy.click = OnBuyClick;
		_model.Button_pig.click = OnPigClick;
		_model.Button_tag.click = OnTagClick;
		
		_resourceColumnShowTool = new src.game.view.tool.ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		_resourceColumnShowTool.AddResourceByCurrencyType((int)ECurrencyType.Coin, null, 0);
		
		registPlayerEventListener(HPlayerEventType.PigSavingPotRefresh, OnPigSavingPotRefresh);
		
	}

	protected override void dispose()
	{
		base.dispose();
		_resourceColumnShowTool.Dispose();
		_resourceColumnShowTool = null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		// Closes the screen before any bookkeeping if the player is offline or there is no pot
		// data for efq.
		if (!hme.hsystem.checkOnline(true))
		{
			hide();
			return;
		}

		if (Data == null)
		{
			hide();
			return;
		}
		
		hme.hactivity.SetPrevOpenTime(ActivityId);
		hme.hactivity.SetIsFirstOpen(ActivityId);
		hme.hactivity.SetIsOpen(ActivityId,hme.getTimeMillis());
		hme.hsystem.saveKeepInt(LocalSaveType.Int_PigSavingPotLastPotId,Data.potId);
		
		MatchUtil.bgMatch(_model.Image_bg.transform);
		
		// Stays false until ShowSplash's intro animation completes.
		_canSpineClick = false;
		initTime(ActivityId, _model.node_time.transform);
		
		RefreshData();
		
		ShowSplash();
	}
	
	
	protected override void onExit()
	{
		base.onExit();
	
	}
	
	private void OnCloseClick()
	{
		hide();
	}
	
	private void OnBuyClick()
	{
		if (_buyRmbShopId <= 0)
		{
			return;
		}
		if (!checkBtnClickCDOnLine())
		{
			return;
		}

		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}
		HGameC.purchase.Purchase(_buyRmbShopId, result => { }, efq,
			0, "", -1, -1, $"{efq}");
	}
	
	private void OnPigClick()
	{
		if(!_canSpineClick)
		{
			return;
		}
		_canSpineClick = false;
	   // Plays a one-shot variant, then falls back to the looping idle and re-enables taps; the
	   // "pai" clips are used when HasTag is true.
	   SpineState.SetAnimation(0, HasTag ? "idle_pai2" : "idle_2", false).Complete += (_)=>
       {
		   SpineState.SetAnimation(0, HasTag ? "idle_pai" : "idle", true);
		   _canSpineClick = true;
       };
	   
	   GMainC.audio.playSoundByID(UIAudioType.TouchCharacter, true);
	}
	
	private void OnTagClick()
	{
		HGameC.tutorial.ShowItemInfo(GTextEnum.Piggybank_tips1);

	}

	private void OnPigSavingPotRefresh(object arg)
	{
		// Needs an array of at least three items: an int, then the PigSavingPotData whose potId
		// and currencyNum build the reward, then a PigSavingPotData that is only type-checked; any
		// other payload is ignored.
		object[] args = arg as object[];
		if (args == null)
		{
			return;
		}

		if (args.Length < 3)
		{
			return;
		}
		object prev = args[0];
		if (prev is int)
		{
		}
		else
		{
			return;
		}
		PigSavingPotData data = args[1] as PigSavingPotData;
		if (null == data)
		{
			return;
		}
		object next = args[2];
		if (next is PigSavingPotData)
		{
		}
		else
		{
			return;
		}
		// Blocks touches while the break animation plays; its completion turns them back on
		// before the reward popup shows.
		GUIControl.setTouchEnabled(false, 30000);
		
		hme.hsystem.saveKeepInt(LocalSaveType.Int_PigSavingPotCurrentNum, 0);
		hme.hsystem.saveKeepInt(LocalSaveType.Int_PigSavingPotLastPotId, 0);
		long bonusMax = 0;
		GPigSavingPotConfig config = GPigSavingPotConfig.getG(data.potId);
		if (config!=null)
		{
			// The bonus is max × returnRatio, truncated; e.g. max 1000 and ratio 0.5 give 500, so
			// gold is currencyNum + 500. Without a config, the bonus is 0 and "suilie_2" plays.
			bonusMax = (int)(config.max * config.returnRatio);
		}
		long gold = data.currencyNum + bonusMax;
		SList<ItemData> rewardItems = new SList<ItemData>();
		rewardItems.add(hme.hbag.createItem(GCurrencyConfig.getG((int)ECurrencyType.Coin).bindItemID,(int)gold));
		SpineState.SetAnimation(0, config!=null && config.savingPotRatio>1 ? "suilie_1" : "suilie_2", false).Complete += (_)=>
		{
			GUIControl.setTouchEnabled(true, 0);
			HGameUI.awesomeItem.addHideOverCall(() =>
			{
				
			});
			HGameUI.awesomeItem.show(rewardItems);
			HGameUI.gameOuter.RefreshRightGroup();
			hide();
		};
		
	}
	
	
	#region logic

	private void ShowSplash()
	{
		// The animator, top, bottom and save image stay hidden during the intro and are restored
		// in its completion callback.
		_model.animator.transform.GetComponent<Animator>().enabled = false;
		_model.top.setActive(false);
		_model.bottom.setActive(false);
		_model.Image_save.setActive(false);
		SpineState.SetAnimation(0, HasTag ? "idle_pai1" : "idle_1", false).Complete += (_)=>
		{
			SpineState.SetAnimation(0, HasTag ? "idle_pai" : "idle", true);
			_model.animator.transform.GetComponent<Animator>().enabled = true;
			_model.top.setActive(true);
			_model.bottom.setActive(true);
			_model.Image_save.setActive(true);
			_model.Image_save.transform.localScale=Vector3.zero;
			_model.Image_save.transform.DOScale(1, GGlobal.uiOpenCloseAnimationTime / 1000f);
			
			// Clamped to the current amount so the bar never runs backwards, e.g. saved 800 and
			// current 500 start at 500; saving next afterwards means the next open animates only
			// new gains.
			int prev = hme.system.getKeepInt(LocalSaveType.Int_PigSavingPotCurrentNum);
			long next = Part.GetCurrentNum(efq);
			if ( prev > next)
				prev = (int)next;
			long max = Part.GetMaxNum(efq);
			DOTween.To(()=> (long)prev, (long gold) =>
			{
				var sizeDelta = _model.Image_goldSlider.transform.sizeDelta;
				// The mask width is gold/max of the full slider width, e.g. 250 of 1000 on a
				// 400-wide slider gives 100.
				_model.Mask_goldSlider.transform.sizeDelta=new Vector2((float)gold / (float)max * sizeDelta.x,sizeDelta.y);
				_model.Text_save.setText($"{gold}");
			}, next, 0.5f);
		
			hme.system.saveKeepInt(LocalSaveType.Int_PigSavingPotCurrentNum,(int)next);
			_canSpineClick = true;
		};
	}
				
	
	#endregion

	#region data

	bool _canSpineClick = false;
	PigSavingPotPart Part => hme.pigSavingPot;
	PigSavingPotData Data => Part.getHPartData().funcMap.get(efq);
	GPigSavingPotConfig Config => GPigSavingPotConfig.getG(Data.potId);
	/// <summary>
	/// Data and Config are looked up again on each access; all three need Part to hold data for
	/// efq.
	/// </summary>
	bool HasTag => Config.savingPotRatio > 1;
	private void RefreshData()
	{
		_buyRmbShopId = -1;
		
		long max = Part.GetMaxNum(efq);
		long current = Part.GetCurrentNum(efq);
		int prev = hme.system.getKeepInt(LocalSaveType.Int_PigSavingPotCurrentNum);
		if (prev>current)
			prev = (int)current;
		
		var pigConfig = Config;
		var sizeDelta = _model.Image_goldSlider.transform.sizeDelta;
		// Draws the bar at the saved value, so the tween in ShowSplash starts from what is already
		// on screen.
		_model.Mask_goldSlider.transform.sizeDelta=new Vector2((float)prev / (float)max * sizeDelta.x,sizeDelta.y);
		
		_model.Text_goldMax.setText($"{max}");
		_model.Text_save.setText($"{prev}");
		_model.Text_extra.setString(GTextEnum.Piggybank_extras);
		_model.Text_extraNum.setString($"x{(long)(pigConfig.max*pigConfig.returnRatio)}");
		_model.SpineBone_tag.setActive(HasTag);
		// A ratio within 0.01 of a whole number shows without decimals, e.g. 2.0 gives "x2" and
		// 1.5 gives "x1.5".
		_model.Text_savingRatio.setString(Math.Abs(Config.savingPotRatio - (int)Config.savingPotRatio) < 0.01 ? $"x{Config.savingPotRatio:F0}" : $"x{Config.savingPotRatio:F1}");

		_buyRmbShopId = pigConfig.buyPrice;
		_sourceRmbShopId = pigConfig.buyPrice;
		
		if (Part.IsFull(efq))
		{
			long fullTime = Data.savingFullTime;
			// This is the number of seconds elapsed since the pot became full.
			long leftTime = (hme.getTimeMillis() - fullTime) / 1000L;
			// Entries are walked in order, and each key already passed replaces the buy id with
			// its value; the first key not yet passed stops the walk. E.g. keys 3600 and 7200 with
			// 5000 s elapsed pick the first value.
			foreach (DIntData kv in pigConfig.discountPrice)
			{
				if(leftTime<=kv.key)
				{
					break;
				}
				_buyRmbShopId = kv.value;
			}
		}

		ShowBuyButton();

	}

	private void ShowBuyButton()
	{
		_model.Image_buySourcePrice.setActive(false);

		// With an unknown shop id, an error is logged, the button is grayed and the price text
		// keeps its old value.
		if (GRmbShopConfig.getG(_buyRmbShopId) == null)
		{
			Ctrl.errorLog($"小猪存钱罐购买项配置错误 id:{_buyRmbShopId}");
			GGameUtils.setGrayButton(_model.Button_buy, true, false);
			return;
		}

		_model.Text_buy.setText($"{_buyRmbShopId.Price()}");
		
		// The button is grayed while the pot holds nothing.
		bool isCanBuy = Part.GetCurrentNum(efq) > 0;
		GGameUtils.setGrayButton(_model.Button_buy, !isCanBuy, isCanBuy);
		
		// A discount is in effect, so the original price is shown too.
		if (_buyRmbShopId != _sourceRmbShopId)
		{
			_model.Image_buySourcePrice.setActive(true);
			GRmbShopConfig sourceConfig = GRmbShopConfig.getG(_sourceRmbShopId);
			_model.Text_buySourcePrice.setText($"{_sourceRmbShopId.Price()}");
		}
	}
	

	#endregion
}
