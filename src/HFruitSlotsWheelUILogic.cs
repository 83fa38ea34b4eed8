/*
 * Drives the fruit slots wheel panel: it lays the configured rewards of the current slots function
 * onto the wheel cells, validates and starts a spin, animates a light running around the wheel
 * when the lottery result arrives, then hands the prizes to the reward popup. init builds the
 * sorted reward list and the cell elements once, and onEnter refreshes costs, luck and cell
 * contents each time the panel opens. A spin runs from onStartClick to the player's startLottery
 * call, then to the result event handled by onCompleteLottery, then to showReward. The parent
 * panel's passData and slotPassData act as gates: input is ignored until both are over, and they
 * are reset when the wheel stops or the panel exits.
 */
using System.Linq;
using DG.Tweening;
using PeltaLor.Analysis;
using PeltaLor.utils;
using ShineEngine;
using src.game.view.tool;
using TriPeaks;
using TriPeaks.Extention;
using TriPeaks.Global;
using TriPeaks.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// (void)
/// </summary>
public class HFruitSlotsWheelUILogic : HGameUILogicBase
{
	/// <summary>
	/// Player reference captured when the instance is created; all fruit-slots, role and building
	/// queries below go through it.
	/// </summary>
	public HPlayer hme=HGameC.player;

	//--model--//
	UIModel_fruitSlotsWheelUILogic _model;
	/// <summary> (void) </summary>
	protected override void initModelObject()
	{
		// The wheel is parented under the fruit slots panel's Wheel node without keeping world
		// position, then centred on it before the base class continues initialisation.
		_modelObject.transform.SetParent(HGameUI.fruitSlots.getModel().Wheel.transform, false);
		_modelObject.transform.GetComponent<RectTransform>().anchoredPosition=Vector2.zero;
		base.initModelObject();
	}

	/// <summary> (void) </summary>
	protected override UIModel createModel()
	{
		_model = new UIModel_fruitSlotsWheelUILogic();
		return _model;
	}
	
	/// <summary>(self) </summary>
	public static HFruitSlotsWheelUILogic create()
	{
		HFruitSlotsWheelUILogic logic = new HFruitSlotsWheelUILogic();
		logic.construct(40);
		return logic;
	}
	/// <summary>(void) </summary>
	protected override void init()
	{
		base.init();
		// Hooks the player events handled below: the lottery result, a spin requested from
		// elsewhere (its argument is the ten-spin flag), and a change in free-ad spins.
		registPlayerEventListener(482, onCompleteLottery);
		registPlayerEventListener(569, onLotteryClick);
		registPlayerEventListener(718, OnRefreshPrerogativeLastTimes);
		_model.middle_Button_info.click = onInfoClick;
		_model.middle_Button_start.click = () => { onStartClick(false); };
		_model.middle_Button_start10.click = () => { onStartClick(true); };
		//show
		infoConfig = hme.fruitSlots.getGFruitSlotsInfoConfig();
		LongObjectMap<GFruitSlotsRewardConfig> fruitSlotsDic = GFruitSlotsRewardConfig.getGDic();
		slotsRewards = new SList<GFruitSlotsRewardConfig>();
		foreach (var item in fruitSlotsDic.Where(config => config.functionID == infoConfig.functionID))
		{
			slotsRewards.add(item);
		}

		_itemCommonShowTools.clear();
		// Sorting by id ascending makes slotsRewards[i] line up with the wheel child named
		// fruitSlotsWheelItem + i, which initWheelItem relies on.
		slotsRewards.sort((GFruitSlotsRewardConfig A, GFruitSlotsRewardConfig B) => { return A.id - B.id; });
		elementList = new SList<UIElement_fruitSlotsWheelItem>(slotsRewards.length());
		// elementList and _itemCommonShowTools are filled in the same order, one entry per wheel
		// child, so they share the same index.
		for (int i = 0; i < _model.wheel.transform.childCount; i++)
		{
			GameObject slot = _model.wheel.transform.Find(("fruitSlotsWheelItem") + i).gameObject;
			if (null == slot)
			{
				continue;
			}
			UIElement_fruitSlotsWheelItem element = new UIElement_fruitSlotsWheelItem();
			element.init(slot);
			elementList.add(element);
			_itemCommonShowTools.add(new ItemCommonShowTool(element.itemCommon2,CommonTextPosition.UP,false,needFormatCoin:true));
		}
		
		_model.middle_Image_gold.load(infoConfig.slotIcon);
		_model.middle_Image_gold10.load(infoConfig.slotIcon);
		_model.middle_Button_start_Text.setString(GTextEnum.Fruit_spin_one);
		// The ten-spin label is formatted with multipleTimes, so it shows the configured count
		// rather than a fixed ten.
		_model.middle_Button_start_Text10.setString(string.Format(GTextEnum.Fruit_spin_n , infoConfig.multipleTimes));
		_model.middle_Button_start_tips10.setString(GTextEnum.Fruit_spin_ten_tips);
	}
	
	/// <summary>
	/// Re-read in onEnter because the active slots config can differ between openings; CheckFreeAd
	/// and RefreshLuckValue read this field.
	/// </summary>
	GFruitSlotsInfoConfig infoConfig;
	protected override void onEnter()
	{
		base.onEnter();
		IsRunning = false;
		infoConfig = hme.fruitSlots.getGFruitSlotsInfoConfig();

		//刷新幸运值
		RefreshLuckValue();
		_model.buttonGroup_button10.setActive(infoConfig.openMultiple);
		_model.middle_gold_Text_num.setString(infoConfig.oneCost.ToString());
		_model.middle_gold_Text_num10.setString((infoConfig.oneCost * infoConfig.multipleTimes).ToString());
		// When the wheel has more cells than matching reward configs, initWheelItem would index
		// past slotsRewards, so the cell setup, the scale-in animation and the free-ad check are
		// all skipped.
		if (_model.wheel.transform.childCount > slotsRewards.length())
		{
			Ctrl.log("data error");
			return;
		}
		int childCount = _model.wheel.transform.childCount;
		// Spreads the pop-in over 500 ms: with 10 cells gapTime is 50 ms, so cell i starts scaling
		// at uiOpenCloseAnimationTime + 50*i ms and takes 0.05 s.
		float gapTime = 500F / childCount;
		for (int i = 0; i < childCount; i++)
		{
			int index = i;
			initWheelItem(index);
			// Cells start at zero scale so the delayed DOScale can grow them in after the panel's
			// open animation.
			_model.wheel.transform.GetChild(index).localScale=Vector3.zero;
			setTimeOut(() => { _model.wheel.transform.GetChild(index).DOScale(1f, gapTime / 1000F); },(int) (GGlobal.uiOpenCloseAnimationTime + gapTime * index));
		}

		CheckFreeAd();
	}

	private void OnRefreshPrerogativeLastTimes()
	{
		CheckFreeAd();
	}

	/// <summary>
	/// Switches the single-spin button between its free-ad and normal look and caches the result in
	/// isFreeAd, which onStartClick reads to decide whether to charge.
	/// </summary>
	private bool CheckFreeAd()
	{
		var num = hme.fruitSlots.GetFreeAdCount(infoConfig.functionID);
		if (num > 0)
		{
			_model.freeAd.setActive(true);
			_model.freeAdText.setString(string.Format(GTextEnum.RemoveAd_times ,num));
			_model.nor.setActive(false);
			isFreeAd = true;
			return true;
		}
		else
		{
			_model.nor.setActive(true);
			_model.freeAd.setActive(false);
			isFreeAd = false;
			return false;
		}
	}
	
	private void initWheelItem(int index)
	{
		// Cell index and reward index are assumed to match; see the sort in init.
		UIElement_fruitSlotsWheelItem element = elementList[index];
		GFruitSlotsRewardConfig gconfig = slotsRewards.get(index);

		if (gconfig.isRare)
		{
			element.rare.setActive(true);
			element.Image_label.setActive(true);
			// Rare rewards get a label sprite: label value 1 loads the red one, any other value
			// the purple one.
			element.Image_label.load(gconfig.label == 1 ? GGlobal.label_red : GGlobal.label_purple);
		}
		else
		{
			element.rare.setActive(false);
			element.Image_label.setActive(false);
		}

		var itemConfig = GItemConfig.getG(gconfig.reward.key);
		_itemCommonShowTools.get(index).itemData(me.bag.createItem(gconfig.reward.key, gconfig.reward.value));
		element.Text_rare.setString(GTextEnum.Text_rare);

		element.owned_Text.setString(GTextEnum.Fruit_owned);
		bool isExist = false;
		// Ownership is only checked through the first use action: type 125 asks the building
		// module and 128 the wardrobe module, using the action's second value as the id; anything
		// else shows as not owned.
		if (itemConfig.useActions.Length!=0)
		{
			switch (itemConfig.useActions[0][0])
			{
				case 125:
					isExist = hme.building.hasBuildItem(itemConfig.useActions[0][1]);
					break;
				case 128:
					isExist = hme.wardrobe.hasWardrobeItem(itemConfig.useActions[0][1]);
					break;
			}
		}
		element.owned.setActive(isExist);
		// The click captures this cell's item config and local position so the detail popup can be
		// placed next to it.
		element.normal.click = () => { onDetailClick(itemConfig, element.transform.localPosition); };
	}

	private void loadBuildingSkin(UIImageLoader imageLoader,GBuildingItemConfig gBuildingItemConfig)
	{
		if (!string.IsNullOrEmpty(gBuildingItemConfig.itemShow))
		{
			// The fit callback is set before load so it runs once the sprite is ready; the plain
			// icon path keeps the loader's default size.
			imageLoader.setOverFunc(() =>
			{
				if (imageLoader.sprite != null)
				{
					var width = imageLoader.sprite.rect.width;
					var height = imageLoader.sprite.rect.height;
					var scaleX = ConstData.buildIconSize.x / width;
					var scaleY = ConstData.buildIconSize.y / height;
					// The smaller of the two ratios keeps the aspect ratio inside buildIconSize: a
					// 400x100 sprite in a 200x200 box gives scaleX 0.5, scaleY 2, so 0.5 and a
					// 200x50 image.
					var scale=(scaleX<scaleY)?(scaleX):(scaleY);
					imageLoader.transform.sizeDelta=new Vector2(width*scale,height*scale);
				}
			});
			imageLoader.load(gBuildingItemConfig.itemShow);
		}
		else
		{
			imageLoader.load(gBuildingItemConfig.icon);
		}
	}

	/// <summary>
	/// Half the height of a wheel cell, used to offset detail popups just past the cell's top or
	/// bottom edge.
	/// </summary>
	float gridHalfHeight = 92F;
	private UnityEngine.Events.UnityAction _detailTextCallback;
	/// <summary> (void) </summary>
	private void onDetailClick(GItemConfig itemConfig, Vector3 elementPos)
	{
		// Detail popups are ignored while either gate is still running, so they cannot open
		// mid-spin.
		if (!HGameUI.fruitSlots.passData.isOver())
		{
			return;
		}

		if (!HGameUI.fruitSlots.slotPassData.isOver())
		{
			return;
		}

		var infoConfig=hme.fruitSlots.getGFruitSlotsInfoConfig();
		_model.detail.setActive(true);
		var isShowItemDetail = true;
		if (itemConfig.useActions.Length != 0)
		{
			switch (itemConfig.useActions[0][0])
			{
				case 125:
					isShowItemDetail = false;
					// For function 262 (the skin-album case below) building and wardrobe rewards
					// skip their own panels and fall through to the text panel.
					if (infoConfig.functionID != 262)
					{
						_model.detail_build.setActive(true);
						_model.detail_cloth.setActive(false);
						_model.detail_prop.setActive(false);
						GBuildingItemConfig gBuildingItemConfig = GBuildingItemConfig.getG(itemConfig.useActions[0][1]);
						loadBuildingSkin(_model.detail_build_Image,gBuildingItemConfig);
						_model.detail_build_Text.setString(gBuildingItemConfig.getName());
						// Cells lower than y = -200 get the popup above them, others below: a cell
						// at y -300 with a 100-high popup puts it at -300 + 92 + 50 = -158.
						if (elementPos.y < -200f)
						{
							_model.detail_build.transform.localPosition = new Vector3(elementPos.x, (elementPos.y + gridHalfHeight + _model.detail_build.transform.sizeDelta.y / 2));
						}
						else
						{
							_model.detail_build.transform.localPosition = new Vector3(elementPos.x, (elementPos.y - gridHalfHeight - _model.detail_build.transform.sizeDelta.y / 2));
						}

						_model.detail_build_Button_preview_Text.setString(GTextEnum.Text_preview);
						_model.detail_build_Button_preview.click = () =>
						{
							// Room 300 opens the holiday skin shop directly; otherwise the skin
							// shop opens only when the building entity is already unlocked, else a
							// tip is shown.
							bool isUnLock = Singleton<BuildNewControl>.Instance.GetUnLockBuildEntityByGroupAndRoomId(gBuildingItemConfig.roomId, gBuildingItemConfig.itemIndex) != null;
							if (gBuildingItemConfig.roomId == 300)
							{
								HGameUI.holidayBuySkin.Open(false, -1, gBuildingItemConfig.id,gBuildingItemConfig.roomId);
								HGameUI.fruitSlots.hide(); 
								return;
							}
							if (isUnLock)
							{
								PlayerUtil.skinSource = 6;
								HGameUI.buySkin.show(-1,gBuildingItemConfig.roomId, gBuildingItemConfig.itemIndex, gBuildingItemConfig.id);
								HGameUI.fruitSlots.hide(); 
							}
							else
							{
								HGameUI.getTips().showText(GTextEnum.Budingdrawings_unlock, Vector3.zero, 1200);
							}
						};
					}

					break;
				case 128:
					isShowItemDetail = false;
					if (infoConfig.functionID != 262)
					{
						_model.detail_build.setActive(false);
						_model.detail_cloth.setActive(true);
						_model.detail_prop.setActive(false);
						var temp = GWardrobeItemConfig.GetGToB(itemConfig.useActions[0][1], HGameC.player.hrole.IsUseNewRole());
						_model.detail_cloth_Image.load(temp.show);
						_model.detail_cloth_Text.setString(temp.name);
						if (elementPos.y < -200f)
						{
							_model.detail_cloth.transform.localPosition = new Vector3(elementPos.x, (elementPos.y + gridHalfHeight + _model.detail_cloth.transform.sizeDelta.y / 2) - 20);
						}
						else
						{
							_model.detail_cloth.transform.localPosition = new Vector3(elementPos.x, (elementPos.y - gridHalfHeight - _model.detail_cloth.transform.sizeDelta.y / 2));
						}
					}
					break;
			}
		}
		// The text panel is used for ordinary items, and for building or wardrobe items when the
		// function is 262, where it shows the item's explain text instead of its name.
		var isSkinAlbum = infoConfig.functionID == 262;
		if (isShowItemDetail || (!isShowItemDetail && isSkinAlbum))
		{
			_model.detail_prop.setActive(true);
			_model.detail_build.setActive(false);
			_model.detail_cloth.setActive(false);
			// Only one vertex callback may stay registered; the previous one, which captured an
			// older cell position, is removed first.
			if (_detailTextCallback != null)
			{
				_model.detail_group_Image_Text.text.UnregisterDirtyVerticesCallback(_detailTextCallback);
			}
			// Clearing the text before registering makes the following setString change the text,
			// so the callback fires with the new size.
			_model.detail_group_Image_Text.setString("");
			_detailTextCallback = () =>
			{
				var sizeDeltaY = _model.detail_group_Image_Text.transform.sizeDelta.y;
				// The background is sized to the text height plus 44 and the panel is repositioned
				// using the laid-out text height, so this must run after the text mesh updates.
				_model.detail_group_Image.transform.sizeDelta = new Vector2(_model.detail_group_Image.transform.sizeDelta.x, sizeDeltaY + 44); 
				if (elementPos.y < -200f)
				{
					_model.detail_prop.transform.localPosition = new Vector3(elementPos.x, (elementPos.y + gridHalfHeight + (sizeDeltaY / 2)));
				}
				else
				{
					_model.detail_prop.transform.localPosition = new Vector3(elementPos.x, (elementPos.y - gridHalfHeight - (sizeDeltaY / 2)) - 20);
				}
			};
			_model.detail_group_Image_Text.text.RegisterDirtyVerticesCallback(_detailTextCallback);
			if (!isShowItemDetail && isSkinAlbum)
			{
				_model.detail_group_Image_Text.setString(itemConfig.explain);
			}
			else
			{
				_model.detail_group_Image_Text.setString(itemConfig.name);
			}
		}
	}

	/// <summary> (void) </summary>
	private void onInfoClick()
	{
		if (!HGameUI.fruitSlots.passData.isOver())
		{
			return;
		}

		if (!HGameUI.fruitSlots.slotPassData.isOver())
		{
			return;
		}

		// The info button only restarts passData and does nothing else here; the same gate check
		// as the start button applies.
		HGameUI.fruitSlots.passData.reStart();
	}

	/// <summary> (void) </summary>
	private void onLotteryClick(object arg)
	{
		// The event argument must be a boxed bool; any other type throws at this cast.
		bool IsMultiple = (bool) arg;
		onStartClick(IsMultiple);
	}

	/// <summary> (void) </summary>
	/// <param name="isMultiple">是否十连抽</param>
	public void onStartClick(bool isMultiple)
	{
		// Offline players get a failed-draw event and no spin.
		if (!hme.hsystem.checkOnline(true))
		{
			eventDrawFail();
			return;
		}

		if (!HGameUI.fruitSlots.passData.isOver())
		{
			return;
		}

		if (!HGameUI.fruitSlots.slotPassData.isOver())
		{
			return;
		}

		// Restarting passData closes the gate immediately, so a second click before the spin ends
		// returns at the checks above.
		HGameUI.fruitSlots.passData.reStart();
 
		var config=hme.fruitSlots.getGFruitSlotsInfoConfig();
		// Ten-spin cost is oneCost times multipleTimes: oneCost 10 and multipleTimes 10 cost 100.
		slotCost =  isMultiple ? config.oneCost * config.multipleTimes : config.oneCost;
		// The luck value before the spin is kept for the analytics events sent when the result
		// arrives; no slot data counts as 0.
		if (hme.fruitSlots.getFruitSlotOneData(config.functionID) != null)
		{
			preLuckyPoints = hme.fruitSlots.getFruitSlotOneData(config.functionID).luckyValue;
		}
		else
		{
			preLuckyPoints = 0;
		}

		var final = true;
		// Only single spins can be free; if the cached free state is stale and no free spins
		// remain, the UI is refreshed, listeners are told via event 718, an alert is shown and no
		// spin happens.
		if (!isMultiple && isFreeAd)
		{
			if (hme.fruitSlots.GetFreeAdCount(config.functionID) > 0)
			{
				final = false;
			}
			else
			{
				CheckFreeAd();
				hme.dispatch(718, null);
				HGameUI.alert2.showAlert1("", GTextEnum.RemoveAd_expired, GTextEnum.Okay, (() => {}));
				return;
			}
		}

		if (final)
		{
			// Paid spins check the currency named by shopCurrencyType: type 1 opens the shop when
			// short, type 3 uses the slot's own slotAmount and type 4 shows a tip; other types
			// pass without a check.
			switch (config.shopCurrencyType)
			{
				case 1:
					if (!me.role.hasCurrency(1, slotCost))
					{
						eventDrawFail();
						HGameUI.shop.Open(false);
						return;
					}
		
					break;
				case 3:
					var slotOneData = hme.fruitSlots.getFruitSlotOneData(config.functionID);
					if (slotOneData == null || slotOneData.slotAmount < slotCost)
					{
						HGameUI.getTips().showText(GTextEnum.Fruit_not_enough_gold, Vector3.zero, 1200);
						return;
					}
		
					break;
				case 4:
					if (!me.role.hasCurrency(10, slotCost))
					{
						eventDrawFail();
						HGameUI.getTips().showText(GTextEnum.NotStars_title, Vector3.zero, 1200);
						return;
					}
		
					break;
			}
		}

		//不是十连抽
		if (!config.openMultiple && isMultiple)
		{
			return;
		}

		// Both start buttons stop receiving raycasts and the tabs lock until the wheel animation
		// completes or quickCompleteLottery runs.
		if (base.isShow)
		{
			_model.middle_Button_start.button.image.raycastTarget = false;
			_model.middle_Button_start10.button.image.raycastTarget = false;
			HGameUI.fruitSlots.lockTab(true);
		}

		//发送消耗
		if(final)
		{
			// Currency type 1 updates the coin display to the expected balance before the server
			// result; type 4 logs the clover spend with the remaining amount.
			switch (config.shopCurrencyType)
			{
				case 1:
					HGameUI.commonColumn.FakeCoinText(me.role.getCurrency(1) - slotCost);
					break;
				case 4:
					var clover = me.role.getCurrency(10) - slotCost;
					hme.hrole.CloverCostLog("slots_draw", slotCost, clover);
					break;
			}
		}

		hme.hrole.delayRefreshCoin.reStart();
		IsRunning = true;
		// Starts the lottery request; the result comes back through the event handled by
		// onCompleteLottery(object).
		hme.fruitSlots.startLottery(config.functionID, isMultiple);
		HGameUI.fruitSlots.slotPassData.reStart();
		// When the reward popup hides, RefreshLuckValue updates the luck text and reopens the
		// slots gate.
		HGameUI.awesomeItem.setHideOverCall(RefreshLuckValue);
	}

	private void eventDrawSuccess(int ifFinalReward, DIntData rewardData)
	{
		// Logs one successful draw with the cost, remaining clover, reward key and value, rarity
		// (1 rare, 2 not) and the pre-spin luck.
		EventTracker.Instance().Add("Result", true).Add("clover_cost", slotCost)
			.Add("clover_remain", hme.hrole.getCurrency(10))
			.Add("item_id", rewardData.key + "," + rewardData.value)
			.Add("ifrare", ifFinalReward)
			.Add("lucky_points", preLuckyPoints).LogEvent("slots_draw");
	}

	private void eventDrawFail()
	{
		EventTracker.Instance().Add("Result", false).LogEvent("slots_draw");
	}

	private void testLottery()
	{
		// Same light-run sequence as onCompleteLottery(int) but with a fixed offset of 14, the
		// first sound id kept for every step and no completion callback.
		int offset = 14;
		int speedUp = 7;
		int isCount = elementList.length();
		GMainC.audio.playSoundByID(88, true);
		Sequence mySequence = DOTween.Sequence();
		mySequence.Append(_model.detail_build.image.DOFade(1, 0.5F));
		int index = 0;
		for (int i = 0; i < isCount * 2 - speedUp + offset; i++)
		{
			index = i % isCount;
			elementAnimation(index, mySequence, 0.04F);
		}

		for (int i = 0; i < 14; i++)
		{
			index = (index + 1) % isCount;
			elementAnimation(index, mySequence, 0.08F);
		}

		for (int i = 0; i < 3; i++)
		{
			index = (index + 1) % isCount;
			elementAnimation(index, mySequence, 0.2F);
		}

		index = (index + 1) % isCount;
		elementAnimation(index, mySequence, 0.25F);
		index = (index + 1) % isCount;
		elementAnimation(index, mySequence, 0.25F);
		index = (index + 1) % isCount;
		elementAnimation(index, mySequence, 0.3F);
		index = (index + 1) % isCount;
		elementAnimation(index, mySequence, 0.4F);
		UIElement_fruitSlotsWheelItem element = elementList[index];
		Tweener t1 = element.eff.image.DOFade(1, 0.2f);
		Tweener t2 = element.eff.image.DOFade(0, 0.2f);
		Tweener t3 = element.eff.image.DOFade(1, 0.2f);
		Tweener t4 = element.eff.image.DOFade(0, 0.2f);
		Tweener t5 = element.eff.image.DOFade(1, 0.2f);
		Tweener t6 = element.eff.image.DOFade(0, 0.2f);
		mySequence.Append(t1);
		mySequence.Append(t2);
		mySequence.Append(t3);
		mySequence.Append(t4);
		mySequence.Append(t5);
		mySequence.Append(t6);
	}

	/// <summary>
	/// Each step waits timeScale seconds, then fades the cell's highlight in over twice that time
	/// and back (two yoyo loops), playing the sound as the fade starts; growing timeScale slows the
	/// run.
	/// </summary>
	private void elementAnimation(int index, Sequence sequence,float timeScale, int audioType = 31)
	{
		sequence.AppendInterval(timeScale);
		sequence.AppendCallback(() =>
		{
			elementList[index].eff.image.DOFade(1, timeScale * 2).SetLoops(2, LoopType.Yoyo)
				.OnStart(() => { PlaySoundByID(audioType); });
		});
	}

	private void quickCompleteLottery(object obj)
	{
		// Ends a spin without the animation: buttons take raycasts again, tabs unlock and
		// slotPassData is set over.
		_model.middle_Button_start.button.image.raycastTarget = true;
		_model.middle_Button_start10.button.image.raycastTarget = true;
		HGameUI.fruitSlots.lockTab(false);
		HGameUI.fruitSlots.slotPassData.setOver();
	}

	/// <summary>
	/// (void) 抽中回调
	/// </summary>
	private void onCompleteLottery(object obj)
	{
		// The payload must be an SList of DIntData; key is the reward id and value 1 marks a
		// repeat, larger values are read as an item id in showReward.
		var resultList = (SList<DIntData>) obj;
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		//消费积分日志
		var functionLevelFruitSlotsInfoConfig = hme.fruitSlots.getGFruitSlotsInfoConfig();
		// Touch stays disabled from here until showReward re-enables it when the wheel stops.
		if (resultList.length() == 1)
		{
			DIntData data = resultList.get(0);
			onCompleteLottery(data.key, (data.value == 1), () =>
			{
				showReward(resultList);
			});
			var fruitSlotsReward = GFruitSlotsRewardConfig.getG(functionLevelFruitSlotsInfoConfig.functionID, data.key);
			EventTracker.Instance().Add("num_change", slotCost).Add("remain_clover_num_before", hme.hrole.getCurrency(10) + slotCost)
				.Add("item_id", fruitSlotsReward.reward.key).Add("item_num", fruitSlotsReward.reward.value)
				.Add("is_rare", fruitSlotsReward.isRare ? 1 : 2).Add("lucky_points", preLuckyPoints)
				.LogEventThinkData("building_slots_draw");
		}
		else
		{
			// For several results only the first one is animated; all of them are passed to
			// showReward, and each is logged separately below.
			DIntData data = resultList.get(0);
			onCompleteLottery(data.key, (data.value == 1), () =>
			{
				showReward(resultList);
				_model.middle_Button_start.button.image.raycastTarget = true;
				_model.middle_Button_start10.button.image.raycastTarget = true;
			});
			foreach (DIntData d in resultList)
			{
				var fruitSlotsReward = GFruitSlotsRewardConfig.getG(functionLevelFruitSlotsInfoConfig.functionID, d.key);
				EventTracker.Instance().Add("num_change", slotCost).Add("remain_clover_num_before", hme.hrole.getCurrency(10) + slotCost)
					.Add("item_id", fruitSlotsReward.reward.key).Add("item_num", fruitSlotsReward.reward.value)
					.Add("is_rare", fruitSlotsReward.isRare ? 1 : 2).Add("lucky_points", preLuckyPoints)
					.LogEventThinkData("building_slots_draw");
			}
		}

		CheckFreeAd();
	}
	
	void showReward(SList<DIntData> resultList)
	{
		// Ends the running state and converts every result into an item for the popup.
		GGameC.touch.SetBuildingAndUITouchEnable(true);
		IsRunning = false;
		var infoConfig = hme.fruitSlots.getGFruitSlotsInfoConfig();
		var itemDatas = new SList<ItemData>();
		foreach (DIntData data in resultList)
		{
			GFruitSlotsRewardConfig gconfig = GFruitSlotsRewardConfig.getG(infoConfig.functionID, data.key);
			// A repeat (value 1) with a configured repeatToStar gives that item instead; value is
			// zeroed in the shared result list, which is passed on to the popup.
			if (data.value == 1 && gconfig.repeatToStar.value > 0)
			{
				itemDatas.add(BaseC.logic.createItem(gconfig.repeatToStar.key, gconfig.repeatToStar.value));
				data.value = 0;
			}
			else if (data.value > 1)
			{
				// A value above 1 is used as an item id with count 1 and also zeroed.
				itemDatas.add(BaseC.logic.createItem(data.value, 1));
				data.value = 0;
			}
			else
			{
				itemDatas.add(BaseC.logic.createItem(gconfig.reward));
			}

			eventDrawSuccess(gconfig.isRare ? 1 : 2, gconfig.reward);
		}

		PeltaLorLog.Instance.LogReward(itemDatas, "functionLevelFruitSlots_reward");
		// Hands all items and the modified result list to the reward popup.
		HGameUI.awesomeItem.show(itemDatas ,false,210,resultList);
	}
	private void onCompleteLottery(int resultId, bool isRepeat , System.Action callBack)
	{
		
		// The light ends on cell (2n - 8 + resultId + 21) mod n, i.e. (resultId + 13) mod n: with
		// 12 cells and resultId 3 the first loop runs 20 steps ending on cell 7, the 21 slower
		// steps then land on cell 4.
		int speedUp = 7;
		int isCount = elementList.length();
		Sequence mySequence = DOTween.Sequence();
		mySequence.Append(_model.detail_build.image.DOFade(1, 0.5F));
		int index = 0;
		for (int i = 0; i < isCount * 2 - speedUp + resultId; i++)
		{
			index = i % isCount;
			elementAnimation(index, mySequence, 0.04F);
		}
	
		for (int i = 0; i < 14; i++)
		{
			index = (index + 1) % isCount;
			elementAnimation(index, mySequence, 0.08F);
		}
	
		for (int i = 0; i < 3; i++)
		{
			index = (index + 1) % isCount;
			elementAnimation(index, mySequence, 0.2F);
		}
		
		index = (index + 1) % isCount;
		elementAnimation(index, mySequence, 0.25F, 33);
		index = (index + 1) % isCount;
		elementAnimation(index, mySequence, 0.25F, 33);
		index = (index + 1) % isCount;
		elementAnimation(index, mySequence, 0.3F, 33);
		index = (index + 1) % isCount;
		elementAnimation(index, mySequence, 0.4F, 33);
	
		// After the slowdown the final cell blinks three times, 0.2 s per fade.
		UIElement_fruitSlotsWheelItem element = elementList[index];
		var t1 = element.eff.image.DOFade(1, 0.2f).OnStart(() => { PlaySoundByID(33); });
		Tweener t2 = element.eff.image.DOFade(0, 0.2f);
		Tweener t3 = element.eff.image.DOFade(1, 0.2f);
		Tweener t4 = element.eff.image.DOFade(0, 0.2f);
		Tweener t5 = element.eff.image.DOFade(1, 0.2f);
		Tweener t6 = element.eff.image.DOFade(0, 0.2f);
		mySequence.Append(t1);
		mySequence.Append(t2);
		mySequence.Append(t3);
		mySequence.Append(t4);
		mySequence.Append(t5);
		mySequence.Append(t6);
		// When the sequence ends the highlight alpha is cleared 500 ms later, the caller's
		// callback runs, then buttons, tabs and slotPassData are released.
		mySequence.OnComplete(() =>
		{
			setTimeOut(() =>
			{
				SetColorAlpha(element.eff, 0);
			},500);
			callBack.Invoke();
			_model.middle_Button_start.button.image.raycastTarget = true;
			_model.middle_Button_start10.button.image.raycastTarget = true;
			HGameUI.fruitSlots.lockTab(false);
			HGameUI.fruitSlots.slotPassData.setOver();
		});
	}
	private void SetColorAlpha(UIImage img, float num)
	{
		// Keeps the image's RGB and replaces only its alpha.
		img.image.color = new Color(img.image.color.r, img.image.color.g, img.image.color.b, num);
	}
	SList<UIElement_fruitSlotsWheelItem> elementList;
	SList<GFruitSlotsRewardConfig> slotsRewards;
	SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();

	/// <summary>
	/// (void)刷新幸运值
	/// </summary>
	private void RefreshLuckValue()
	{
		// The luck value shows 0 when the function has no slot data yet.
		var fruitSlotOneData = hme.fruitSlots.getFruitSlotOneData(infoConfig.functionID);
		var luckValue = 0;
		if (fruitSlotOneData != null)
		{
			luckValue = fruitSlotOneData.luckyValue;
		}

		// Also unlocks the tabs and ends slotPassData, since it runs when the reward popup closes
		// and on enter.
		HGameUI.fruitSlots.lockTab(false);
		HGameUI.fruitSlots.slotPassData.setOver();
		_model.middle_Text_lucky.setString(BaseC.logic.replaceText(21, GTextEnum.Fruit_lucky, luckValue.ToString()));
		_model.middle_Text_lucky_desc.setString(GTextEnum.Fruit_lucky_desc);
	}

	private int slotCost = 0;
	private int preLuckyPoints = 0;
	
	/// <summary>(void) </summary>
	protected override void dispose()
	{
		base.dispose();
	}

	
	/// <summary>(void)  </summary>
	protected override void onExit()
	{
		base.onExit();
		// Leaving the panel ends both gates so nothing stays blocked when it is reopened.
		HGameUI.fruitSlots.passData.setOver();
		HGameUI.fruitSlots.slotPassData.setOver();
	}

	/// <summary>
	/// True from a started spin until showReward runs, and reset to false on enter.
	/// </summary>
	public bool IsRunning =  false;
	private bool isFreeAd = false;
}
