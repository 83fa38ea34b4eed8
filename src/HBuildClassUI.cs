/*
 * Drives a screen for upgrading and merging function buildings. It builds a sorted building list
 * from configs and player data, lets the user pick one, and shows the materials needed to reach
 * the next level. The selected id and level in _buildingLevelUpId and _level feed RefreshLevelUp,
 * which loads _currentConfig and _NextConfig. Most other methods read those configs, so
 * RefreshLevelUp must run before row selection styling, the bag and the merge tips. A bag panel
 * lists the selected building's owned items per level. A tips panel either offers ways to get a
 * missing material or lets the user merge or exchange a chosen count, and player events re-render
 * the panels after each request.
 */
using ShineEngine;
using System;
using System.Collections.Generic;
using Tripeaks.Utils;
using GamePlus.Analysis;
using src.hotfix.logUtils;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class HBuildClassUI : HGameUIBase
{
	/// <summary>
	/// Taken from HGameC.player when the screen object is constructed and used for all bag,
	/// currency and building data reads below.
	/// </summary>
	public HPlayer hme = HGameC.player;

	private UIModel_buildClassUI _model;
	/// <summary>
	/// The five material slots from the model, added in init in display order; slot i stands for
	/// the (i+1)th required item in RefreshLevelUp.
	/// </summary>
	private readonly List<UIElement_itemBuildingLevelUp> _itemBuilingLevelUps = new List<UIElement_itemBuildingLevelUp>();
	/// <summary>
	/// Sorted building rows behind the building scroll view; rebuilt on each enter and cleared on
	/// exit.
	/// </summary>
	private readonly SList<BuildingLevelUpItemData> _buildingArray = new SList<BuildingLevelUpItemData>();
	/// <summary>
	/// Per-level rows for the bag panel of the selected building, rebuilt by
	/// InitBuildingBagItemDatas.
	/// </summary>
	private SList<BuildingBagItemData> _buildingBagItemDatas = new SList<BuildingBagItemData>();
	/// <summary>
	/// Live reward countdowns keyed by the hash code of the grid element that shows them, so a
	/// recycled grid replaces its own entry instead of adding a second one.
	/// </summary>
	private readonly Dictionary<int, BuildingCountDownData> _countDownDatas = new Dictionary<int, BuildingCountDownData>();
	/// <summary>
	/// Keys of finished countdowns, collected while _countDownDatas is being enumerated and removed
	/// afterwards.
	/// </summary>
	private readonly List<int> _removeCountDown = new List<int>();

	private readonly UIFoldSScrollView<UIElement_itemBuilding> uiFoldSScrollView = new UIFoldSScrollView<UIElement_itemBuilding>();

	private GFunctionBuildingLevelUPConfig _currentConfig;
	private GFunctionBuildingLevelUPConfig _NextConfig;

	private int _buildingLevelUpId;
	private int _level;
	private int _nextBuildingId;
	private int _levelUpNeedNum;

	/// <summary>
	/// _mergeNumber is the count picked in the merge tips; the MAX, add and minus handlers keep it
	/// between 0 and _maxMergeNumber. _mergeLevel is the level the tips were opened for.
	/// </summary>
	private int _mergeNumber;
	private int _maxMergeNumber;
	private int _mergeLevel;
	/// <summary>
	/// Chooses what the shared wheel and shop buttons of the tips panel do: get opens the bag or
	/// buys the material with stars, and merge opens the fruit slots tabs.
	/// </summary>
	private eTipsType _tipsType;

	/// <summary>
	/// One row of the building list; level is 1 for buildings the player has not unlocked.
	/// </summary>
	private class BuildingLevelUpItemData
	{
		public int funcBuildingLevelUpId;
		public int level;
		public bool isUnLock;
		public int sortOrder;
	}

	/// <summary>
	/// One per-level row of the bag panel; maxNum is 0 when no higher level exists.
	/// </summary>
	private class BuildingBagItemData
	{
		public int funcBuildingLevelUpId;
		public int level;
		public string icon;
		public int curNum;
		public int maxNum;
	}

	/// <summary>
	/// Everything one countdown tick needs: start time in milliseconds, cooldown in seconds and the
	/// text it writes to.
	/// </summary>
	private class BuildingCountDownData
	{
		public int hashCode;
		public int buildingLevelUpId;
		public int rewardItemCD;
		public long cdStartTime;
		public UIText Text_countdown;
	}

	private enum eTipsType
	{
		none,
		get,
		merge
	}

	protected override UIModel createModel()
	{
		return _model = new UIModel_buildClassUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		// The building list view creates UIElement_itemBuilding grids and binds to the scroll view
		// object from the model.
		uiFoldSScrollView.setCreateFunc(() => new UIElement_itemBuilding());
		uiFoldSScrollView.name = "sScrollView_bag";
		uiFoldSScrollView.init(_model.sScrollView_building.gameObject);

		// The large building icon shows the target level and does not take clicks.
		_model.itemBuildingLevelUp.Image_plus.setActive(false);
		_model.itemBuildingLevelUp.Image_item.setActive(true);
		_model.itemBuildingLevelUp.Button.button.image.raycastTarget = false;

		_itemBuilingLevelUps.Add(_model.itemBuildingLevelUp1);
		_itemBuilingLevelUps.Add(_model.itemBuildingLevelUp2);
		_itemBuilingLevelUps.Add(_model.itemBuildingLevelUp3);
		_itemBuilingLevelUps.Add(_model.itemBuildingLevelUp4);
		_itemBuilingLevelUps.Add(_model.itemBuildingLevelUp5);
		// Every material slot routes to the same handler, which opens the get tips only when
		// material is short.
		_itemBuilingLevelUps.ForEach(element =>
		{
			element.Button.click = () =>
			{
				OnClickLevelUpItem();
			};
		});

		_model.Button_close.click = OnClickBtnClose;
		_model.Button_levelUp.click = OnClickBtnLevelUp;
		_model.Button_bag.click = OnClickBtnBag;
		_model.Button_details.click = OnClickBtnDetails;
		_model.Button_closeBag.click = OnClickBtnCloseBag;
		_model.Button_mergeTipsClose.click = OnClickBtnMergeClose;
		_model.Button_fruitSlotsWheel.click = OnClickBtnFruitSlotsWheel;
		_model.Button_fruitSlotsShop.click = OnClickBtnFruitSlotsShop;
		_model.Button_merge.click = OnClickBtnMerge;
		_model.Button_MAX.click = OnClickBtnMax;
		_model.Button_add.click = OnClickBtnAdd;
		_model.Button_minus.click = OnClickBtnMinus;
		_model.buildingTipsItem.Button.button.image.raycastTarget = false;

		// These events follow the exchange, merge and star exchange requests sent by the button
		// handlers below, and re-render the affected panels.
		registPlayerEventListener(ListenerEnum.BagExchangeTimesRefresh, OnBagExchangeTimesRefresh);
		registPlayerEventListener(ListenerEnum.FunctionBuildingMerge, OnFunctionBuildingMerge);
		registPlayerEventListener(ListenerEnum.FunctionBuildingExchangeStar, OnFunctionBuildingExchangeStar);
	}

	protected override void dispose()
	{
		base.dispose();

		_itemBuilingLevelUps.Clear();
	}

	protected override void onEnter()
	{
		base.onEnter();

		// Blocks building input under the screen until onExit releases it.
		Singleton<BuildingInputSystem>.Instance.ForbidInput(true);

		// The list must exist before the fallback below reads its first entry.
		InitBuildingListData();
		// Show arguments carry a building id at index 0 and a level at index 1; without them the
		// top row of the sorted list is selected.
		if (_showArgs.Length != 0)
		{
			_buildingLevelUpId = (int)_showArgs[0];
			_level = (int)_showArgs[1];
		}
		else
		{
			BuildingLevelUpItemData data = _buildingArray[0];
			_buildingLevelUpId = data.funcBuildingLevelUpId;
			_level = data.level;
		}

		// RefreshLevelUp runs first because the selected row reads _currentConfig when
		// RefreshBuildingList binds it.
		RefreshLevelUp();
		RefreshBuildingList();
		RefreshBtnBagRedPoint();

		// Ticks the row countdowns once per second.
		setInterval(Update, 1000);

		// Puts the left panel one screen width to the left and hides the canvas. After the open
		// animation time the panel slides in over 0.3 s, and 300 ms later the canvas fades in.
		_model.left3.transform.localPosition = new Vector2(-BaseSetting.Real_Width, _model.left3.transform.localPosition.y);
		_model.canvas.transform.GetComponent<CanvasGroup>().alpha = 0f;
		setTimeOut(() =>
		{
			_model.left3.transform.DOLocalMoveX(0, 0.3f);
			setTimeOut(() =>
			{
				_model.canvas.transform.GetComponent<CanvasGroup>().DOFade(1f, 0.3f);
			}, 300);
		}, GGlobal.uiOpenCloseAnimationTime);
	}

	protected override void onExit()
	{
		base.onExit();

		Singleton<BuildingInputSystem>.Instance.ForbidInput(false);

		// Closes both overlays and resets selection, countdown and merge state so the next enter
		// starts fresh.
		SetBagActive(false);
		SetMergeTipsActive(false);

		_buildingArray.clear();
		_buildingBagItemDatas.clear();
		_currentConfig = null;
		_NextConfig = null;

		_buildingLevelUpId = 0;
		_level = 0;

		_countDownDatas.Clear();
		_removeCountDown.Clear();

		_mergeNumber = 0;
		_tipsType = eTipsType.none;

		// The outer lists are refreshed only when no float window remains open.
		if (!WinManager.Instance.HaveFloatWindow())
		{
			HGameUI.gameOuter.RefreshLteFbLeftList();
			HGameUI.gameOuter.RefreshLteFbRightList();
		}
	}

	/// <summary>
	/// Interval callback; delay is not used. Remaining time is start + cooldown seconds × 1000 −
	/// now: start 10,000, cooldown 60 and now 40,000 give 30,000 ms left.
	/// </summary>
	private void Update(int delay)
	{
		foreach (var item in _countDownDatas)
		{
			var data = item.Value;
			long diff = data.cdStartTime + data.rewardItemCD * 1000 - DateControl.getCurrentTimeMillis();
			if (diff <= 0)
			{
				// A finished countdown stops at zero and is queued, because removing from a
				// Dictionary while enumerating it would throw.
				data.Text_countdown.setString("00:00:00");
				_removeCountDown.Add(data.hashCode);
			}
			else
			{
				data.Text_countdown.setString(TimeUtils.getDayOrTimeStringByMillis2(diff));
			}
		}
		if (_removeCountDown.Count > 0)
		{
			for (int j = 0, removeCount = _removeCountDown.Count; j < removeCount; j++)
			{
				int hashCode = _removeCountDown[j];
				if (_countDownDatas.ContainsKey(hashCode))
				{
					_countDownDatas.Remove(hashCode);
				}
			}
			_removeCountDown.Clear();
		}
	}

	/// <summary>
	/// Rebuilds _buildingArray from the oldBuildItem ids of GBuildingMainConfig entry 400.
	/// </summary>
	private void InitBuildingListData()
	{
		_buildingArray.clear();
		
		GBuildingMainConfig main = GBuildingMainConfig.getG(400);
		
		for (int i = 0, n = main.oldBuildItem.Length; i < n; i++)
		{
			int groupId = main.oldBuildItem[i];
			
			// 检查是否有引导配置（没有引导配置的不显示）
			var guideConfig = GFunctionBuildingGuideConfig.getG(groupId);
			if (guideConfig == null)
			{
				continue;
			}

			// A building also needs a level-1 config, or it is skipped.
			GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(groupId, 1);
			if (config == null)
			{
				continue;
			}

			FunctionBuildingLevelUPOneData oneData = null;
			// Only unlocked buildings have player level data; locked ones are listed at level 1
			// with isUnLock false.
			if (HGameC.player.functionBuildingLevelUP.IsUnLock(groupId))
			{
				oneData = HGameC.player.functionBuildingLevelUP.GetLevelUpDataById(groupId);
			}
			var buildingData = new BuildingLevelUpItemData();
			buildingData.funcBuildingLevelUpId = groupId;
			buildingData.level = oneData != null ? oneData.level : 1;
			buildingData.isUnLock = oneData != null;
			buildingData.sortOrder = config.sortOrder;	// 保存 sortOrder 用于后续排序
			_buildingArray.add(buildingData);
		}
		
		// Order is unlocked before locked, then higher level first, then higher sortOrder, then
		// higher id. For example, two unlocked level-3 buildings with sortOrder 5 and 8 list the 8
		// first.
		_buildingArray.sort((a, b) =>
		{
			if (a.isUnLock && !b.isUnLock)
			{
				return -1;
			}
			else if (!a.isUnLock && b.isUnLock)
			{
				return 1;
			}
			else
			{
				if (a.level == b.level)
				{
					// 等级相同时，按照 sortOrder 从大到小排序
					if (a.sortOrder == b.sortOrder)
					{
						return a.funcBuildingLevelUpId > b.funcBuildingLevelUpId ? -1 : 1;
					}
					else
					{
						return a.sortOrder > b.sortOrder ? -1 : 1;
					}
				}
				else
				{
					return a.level > b.level ? -1 : 1;
				}
			}
		});
	}

	/// <summary>
	/// Rebinds the list view to _buildingArray and sends clicks on any grid to OnClickBuildingItem.
	/// </summary>
	private void RefreshBuildingList()
	{
		uiFoldSScrollView.clearClickObjects();

		uiFoldSScrollView.scrollView.initSelectGridList(_buildingArray.Count);

		uiFoldSScrollView.setDataAction(RefreshBuildingListItem);
		uiFoldSScrollView.setDataList(_buildingArray);
		uiFoldSScrollView.gridForEach(element => { element.Button.gridClick = OnClickBuildingItem; });

		uiFoldSScrollView.scrollView.MenuDown();
	}

	/// <summary>
	/// Binds one recycled grid (itemIndex) to one row (dataIndex). It does nothing while the screen
	/// is hidden or when the grid or the row is missing.
	/// </summary>
	private void RefreshBuildingListItem(int itemIndex, int dataIndex)
	{
		if (!isShow)
			return;

		var element = uiFoldSScrollView.getGrid(itemIndex);
		var buildingData = _buildingArray[dataIndex];
		if (element == null || element.transform == null || buildingData == null)
		{
			return;
		}

		// Icon, name and level come from the config at the row's own level.
		var config = GFunctionBuildingLevelUPConfig.getG(buildingData.funcBuildingLevelUpId, buildingData.level);
		var iconConfig = GBuildingItemConfig.getG(config.buildItemID);
		element.Image_head.load(iconConfig.icon);
		element.Text_level.setString("Lv." + config.level);
		element.Text_name.setString(iconConfig.getName());
		var redPoint = hme.functionBuildingLevelUP.boolHasBuildingRedPoint(buildingData.funcBuildingLevelUpId);
		element.Image_red.setActive(redPoint);

		// Only the row of the selected building gets the selected look and details.
		if (buildingData.funcBuildingLevelUpId == _buildingLevelUpId)
		{
			uiFoldSScrollView.scrollView.setGridSelect(itemIndex);
			SetBuildingItemSelected(element, buildingData);
		}
		else
		{
			uiFoldSScrollView.scrollView.setGridSelect(itemIndex, false);
			SetBuildingItemNormal(element);
		}

		// A reward countdown is shown only for unlocked buildings whose heritageCD is 0.
		bool showRewardTimer = buildingData.isUnLock && config.heritageCD == 0;
		element.clock.setActive(showRewardTimer);
		element.time1.setActive(showRewardTimer);
		int elementHashCode = element.GetHashCode();
		// Drops any countdown this grid held for an earlier row before possibly adding one. The
		// Add below then never meets a duplicate key, and an old row stops writing into this text.
		RemoveElementCountDown(elementHashCode);
		if (showRewardTimer)
		{
			element.time1.setString(GTextEnum.FuncBuildingNextRewardTime);
			var oneData = hme.functionBuildingLevelUP.GetLevelUpDataById(config.id);
			if (oneData != null)
			{
				// rewardItemCD is in seconds; multiplying by 1000 gives milliseconds to match
				// cdStartTime and the current time.
				var cd = config.rewardItemCD * 1000;
				long diff = oneData.cdStartTime + cd - DateControl.getCurrentTimeMillis();
				// A cooldown that has already elapsed shows zero and is not tracked.
				if (diff <= 0)
				{
					element.Text_countdown.setString("00:00:00");
				}
				else
				{
					var countDownData = new BuildingCountDownData();
					countDownData.hashCode = elementHashCode;
					countDownData.buildingLevelUpId = config.id;
					countDownData.rewardItemCD = config.rewardItemCD;
					countDownData.cdStartTime = oneData.cdStartTime;
					countDownData.Text_countdown = element.Text_countdown;
					_countDownDatas.Add(countDownData.hashCode, countDownData);
					element.Text_countdown.setString(TimeUtils.getDayOrTimeStringByMillis2(diff));
				}
			}
			else
			{
				element.Text_countdown.setString("00:00:00");
			}
		}

		// Locked buildings are grayed.
		GGameUtils.SetGray(element.Button.gameObject, !buildingData.isUnLock);
	}

	private void RemoveElementCountDown(int elementHashCode)
	{
		if (_countDownDatas.ContainsKey(elementHashCode))
		{
			_countDownDatas.Remove(elementHashCode);
		}
		if (_removeCountDown.Contains(elementHashCode))
		{
			_removeCountDown.Remove(elementHashCode);
		}
	}

	/// <summary>
	/// Fills the selected row's details from _currentConfig and the config one level above it, not
	/// from data. The heritage cooldown is shown when heritageCD is above 0, otherwise the reward
	/// cooldown.
	/// </summary>
	private void SetBuildingItemSelected(UIElement_itemBuilding element, BuildingLevelUpItemData data)
	{
		element.Image_bg2.setActive(false);
		element.Image_select.setActive(true);
		element.details.setActive(true);
		element.Text_Prompt.setString(_currentConfig.describe);
		GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(_currentConfig.id, _currentConfig.level + 1);

		string prompt = _currentConfig.heritageCD <= 0 ? GTextEnum.FuncBuildingCurrentReward : GTextEnum.FuncBuildingCurrentHeritageCD;

		// No config at level + 1 means max level; then only the current value is shown.
		bool isMax = (config == null);
		element.Text_nextTime.setActive(!isMax);
		if (isMax)
		{
			if (_currentConfig.heritageCD > 0)
			{
				element.Text_curTime.setString(GetRewardText(prompt, TimeUtils.getDayOrTimeStringByMillis2(_currentConfig.heritageCD * 1000)));
			}
			else
			{
				element.Text_curTime.setString(GetRewardText(prompt, TimeUtils.getDayOrTimeStringByMillis2(_currentConfig.rewardItemCD * 1000)));
			}
		}
		else
		{
			string next = _currentConfig.heritageCD <= 0 ? GTextEnum.FuncBuildingNextReward : GTextEnum.FuncBuildingNextHeritageCD;
			if (_currentConfig.heritageCD > 0)
			{
				element.Text_curTime.setString(GetRewardText(prompt, TimeUtils.getDayOrTimeStringByMillis2(_currentConfig.heritageCD * 1000) ?? ""));
				element.Text_nextTime.setString(GetRewardText(next, TimeUtils.getDayOrTimeStringByMillis2(config.heritageCD * 1000) ?? ""));
			}
			else
			{
				element.Text_curTime.setString(GetRewardText(prompt, TimeUtils.getDayOrTimeStringByMillis2(_currentConfig.rewardItemCD * 1000) ?? ""));
				element.Text_nextTime.setString(GetRewardText(next, TimeUtils.getDayOrTimeStringByMillis2(config.rewardItemCD * 1000) ?? ""));
			}
		}
	}

	/// <summary>
	/// Puts the value after two spaces inside a red rich-text color tag.
	/// </summary>
	private string GetRewardText(string prompt, string reward)
	{
		return string.Format("{0}  <color=#D4232B>{1}</color>", prompt, reward);
	}

	private void SetBuildingItemNormal(UIElement_itemBuilding element)
	{
		if (element == null)
		{
			return;
		}
		element.Image_bg2.setActive(true);
		element.Image_select.setActive(false);
		element.details.setActive(false);
	}

	/// <summary>
	/// Loads the current and next configs for the selected building and lays out the material slots
	/// and the level-up button. Slot i counts as filled when i &lt;= bag count, because the
	/// building itself is one of the required items. With levelUpNeedNum 3 and 1 in the bag, slots
	/// 0 and 1 are filled and slot 2 shows a plus; the button stays off until the bag holds 2.
	/// </summary>
	private void RefreshLevelUp()
	{
		_model.Text_levelUp.setString(GTextEnum.BuildingLevelUp_build);
		_model.mask.setActive(false);

		_currentConfig = GFunctionBuildingLevelUPConfig.getG(_buildingLevelUpId, _level);
		_NextConfig = GFunctionBuildingLevelUPConfig.getG(_buildingLevelUpId, _level + 1);

		var currentBuildingConfig = GBuildingItemConfig.getG(_currentConfig.buildItemID);
		// At max level every slot is grayed, shows a plus and takes no clicks, and only the
		// current level is shown.
		if (_NextConfig == null)	// isMax
		{
			_model.itemBuildingLevelUp.Image_item.load(currentBuildingConfig.icon);

			_itemBuilingLevelUps.ForEach(itemBuildingLevelUp =>
			{
				itemBuildingLevelUp.Image_item.setActive(false);
				itemBuildingLevelUp.Image_plus.setActive(true);
				itemBuildingLevelUp.Button.button.image.raycastTarget = false;
				GGameUtils.SetGray(itemBuildingLevelUp.Button.gameObject, true);
			});

			RefreshBtnLevelUp(false);

			_model.Text_currentLv.setString("");
			_model.Text_nextLv.setString("Lv." + _currentConfig.level);
			_model.Text_desc.setString(GTextEnum.FuncBuildingMaxLevel);
		}
		else
		{
			_itemBuilingLevelUps.ForEach(itemBuildingLevelUp =>
			{
				GGameUtils.SetGray(itemBuildingLevelUp.Button.gameObject, false);
			});

			_model.Text_currentLv.setString("Lv." + _currentConfig.level);
			_model.Text_nextLv.setString("Lv." + _NextConfig.level);
			_model.Text_desc.setString("");

			var nextBuildingConfig = GBuildingItemConfig.getG(_NextConfig.buildItemID);
			_model.itemBuildingLevelUp.Image_item.load(nextBuildingConfig.icon);
			_levelUpNeedNum = _NextConfig.levelUpNeedNum;
			// The material count is the bag count of the current level's item.
			int bagItemNum = hme.hbag.getItemNum(_currentConfig.itemID);

			// For a locked building bagItemNum becomes -1, so no slot is filled or clickable and
			// the button stays off. A mask explains how to unlock, and its button opens the fruit
			// slots.
			if (!HGameC.player.functionBuildingLevelUP.IsUnLock(_buildingLevelUpId))
			{
				// 没有解锁
				bagItemNum = -1;
				_model.mask.setActive(true);
				// If the localized text cannot be formatted with the name, the catch shows the raw
				// text.
				try {
					_model.Text_maskTitle.setString(string.Format(GTextEnum.FunctionBuilding_unlockTitle, currentBuildingConfig.getName()));
				} catch {
					_model.Text_maskTitle.setString(GTextEnum.FunctionBuilding_unlockTitle);
				}
				try {
					_model.Text_maskContent.setString(string.Format(GTextEnum.FunctionBuilding_unlockContent, currentBuildingConfig.getName()));
				} catch {
					_model.Text_maskContent.setString(GTextEnum.FunctionBuilding_unlockContent);
				}
				_model.Image_unlock.load(currentBuildingConfig.icon);
				_model.Button_mask.setTextString(GTextEnum.FunctionBuilding_unlockButton);
				_model.Button_mask.click = () =>
				{
					HGameUI.fruitSlots.Open2(true, 262);
				};
			}

			for (int i = 0; i < _NextConfig.levelUpNeedNum; i++)
			{
				bool enough = (i <= bagItemNum);

				UIElement_itemBuildingLevelUp element = _itemBuilingLevelUps[i];
				element.Image_item.setActive(enough);
				element.Image_plus.setActive(!enough);

				if (enough)
				{
					element.Image_item.load(currentBuildingConfig.icon);
					element.Button.button.image.raycastTarget = false;
				}
				else
				{
					// bagItemNum < 0表示未解锁，不能点击
					element.Button.button.image.raycastTarget = (bagItemNum >= 0);
				}
			}

			// Enabled once the bag count reaches levelUpNeedNum - 1, the same test
			// OnClickBtnLevelUp and OnClickLevelUpItem use.
			RefreshBtnLevelUp((bagItemNum >= _levelUpNeedNum - 1));
		}
	}

	/// <summary>
	/// Sets the button's clickability and gray look. The glow goes on only while neither the merge
	/// tips nor the bag is open, and goes off whenever the button is not touchable. If the
	/// awesome-item popup is showing, the same rule runs again when it hides.
	/// </summary>
	private void RefreshBtnLevelUp(bool touchable)
	{
		_model.Button_levelUp.button.image.raycastTarget = touchable;
		GGameUtils.SetGray(_model.Button_levelUp.gameObject, !touchable);
		if (!touchable || (touchable && !_model.merge.gameObject.activeSelf && !_model.bag.gameObject.activeSelf))
		{
			_model.eff_rank_self.setActive(touchable);
		}

		if (HGameUI.awesomeItem.isShow)
		{
			HGameUI.awesomeItem.setHideOverCall(() =>
			{
				if (!touchable || (touchable && !_model.merge.gameObject.activeSelf && !_model.bag.gameObject.activeSelf))
				{
					_model.eff_rank_self.setActive(touchable);
				}
			});
		}
	}

	private void HideEffect()
	{
		_model.eff_rank_self.setActive(false);
	}

	/// <summary>
	/// Restores the glow after an overlay closes, using the button's raycastTarget as the stored
	/// touchable state. It does nothing while the other overlay is still open.
	/// </summary>
	private void RevertEffect()
	{
		if (_model.merge.gameObject.activeSelf || _model.bag.gameObject.activeSelf)
		{
			return;
		}

		bool touchable = _model.Button_levelUp.button.image.raycastTarget;
		_model.eff_rank_self.setActive(touchable);
	}
	
	/// <summary>
	/// Updates the selected row's red point only when that row is bound to a visible grid.
	/// </summary>
	private void RefreshCurBuildingRedPoint()
	{
		int currentIndex = GetCurrentSelectIndex(_buildingLevelUpId);
		if (currentIndex != -1)
		{
			var gridItem = uiFoldSScrollView.getGrid(currentIndex);
			var redPoint = hme.functionBuildingLevelUP.boolHasBuildingRedPoint(_buildingLevelUpId);
			gridItem.Image_red.setActive(redPoint);
		}
	}

	private void RefreshBtnBagRedPoint()
	{
		var redPoint = hme.functionBuildingLevelUP.HasBuildingMergeRedPoint(_buildingLevelUpId);
		_model.Image_bagRed.setActive(redPoint);
	}

	/// <summary>
	/// Opens the bag panel and rebinds its scroll view to fresh per-level data.
	/// </summary>
	private void RefreshBuildingBag()
	{
		SetBagActive(true);
		_model.tittle_bag.setString(GTextEnum.FuncBuildingBagTitle);

		InitBuildingBagItemDatas();

		_model.sScrollView_bag.setDataAction(RefreshBagBuildingListItem);
		_model.sScrollView_bag.setDataList(_buildingBagItemDatas);
		
		_model.sScrollView_bag.gridForEach(element =>
		{
			element.Button.gridClick = OnClickBagBuildingItem;
		});
	}

	/// <summary>
	/// Adds one row per level from 1 to the selected level. Each row holds its bag count and, as
	/// target, the next level's levelUpNeedNum, or 0 when there is no next level.
	/// </summary>
	private void InitBuildingBagItemDatas()
	{
		_buildingBagItemDatas.clear();

		for (int level = 1; level <= _level; level++)
		{
			var config = GFunctionBuildingLevelUPConfig.getG(_buildingLevelUpId, level);
			if (config != null)
			{
				int count = hme.hbag.getItemNum(config.itemID);
				var buildingConfig = GBuildingItemConfig.getG(config.buildItemID);
				var buildingData = new BuildingBagItemData();
				buildingData.funcBuildingLevelUpId = config.id;
				buildingData.level = config.level;
				buildingData.icon = buildingConfig.icon;
				// 若是当前等级，则将合成物品计入其中
				if (_NextConfig != null && config.level == _level)
				{
					// For example, selected level 3 with one level-3 item in the bag shows 2 for
					// level 3; at max level nothing is added.
					count++;
				}

				buildingData.curNum = count;
				
				var nextConfig = GFunctionBuildingLevelUPConfig.getG(_buildingLevelUpId, level + 1);
				if (nextConfig != null)
				{
					buildingData.maxNum = nextConfig.levelUpNeedNum;
				}
				else
				{
					buildingData.maxNum = 0;
				}

				_buildingBagItemDatas.add(buildingData);
			}
		}
	}

	/// <summary>
	/// Calls setActive only when the state actually changes; SetMergeTipsActive does the same.
	/// </summary>
	private void SetBagActive(bool active)
	{
		if (_model.bag.gameObject.activeSelf != active)
		{
			_model.bag.setActive(active);
		}
	}

	private void SetMergeTipsActive(bool active)
	{
		if (_model.merge.gameObject.activeSelf != active)
		{
			_model.merge.setActive(active);
		}
	}

	/// <summary>
	/// Returns the grid index whose bound data row has the given building id, or -1 when that row
	/// is not bound to any grid.
	/// </summary>
	private int GetCurrentSelectIndex(int itemId)
	{
		int currentIndex = -1;
		for (int i = 0; i < uiFoldSScrollView.scrollView.gridList.Length; i++)
		{
			int index = uiFoldSScrollView.scrollView.getGridDataIndex(i);
			if (index >= 0 && _buildingArray.Count > index)
			{
				var it = _buildingArray[index];
				if (it != null && it.funcBuildingLevelUpId == itemId)
				{
					currentIndex = i;
					break;
				}
			}
		}
		return currentIndex;
	}

	/// <summary>
	/// Opens the guide only when a guide config exists; otherwise a lock tip is shown.
	/// </summary>
	private void OpenFunctionBuildingGuide(int buildingLevelUpId, int level)
	{
		var guideConfig = GFunctionBuildingGuideConfig.getG(buildingLevelUpId);
		if (guideConfig != null)
		{
			HGameUI.functionBuildingGuide.Open(false, buildingLevelUpId, level);
		}
		else
		{
			HGameUI.getTips().showText(GTextEnum.BuildingLevelUp_lock);
		}
	}

	/// <summary>
	/// maxNum 0 marks the top level: the bar shows the bare count and is full when any item is
	/// owned. Otherwise it shows curNum/maxNum and fills by that ratio, so 2/3 fills to about 0.67.
	/// </summary>
	private void RefreshBagBuildingListItem(int itemIndex, int dataIndex)
	{
		var element = _model.sScrollView_bag.getGrid(itemIndex);
		var buildingData = _buildingBagItemDatas[dataIndex];
		element.icon.load(buildingData.icon);
		element.txt.setString("Lv." + buildingData.level);
		if (buildingData.maxNum <= 0)
		{
			element.progress_txt.setString(buildingData.curNum.ToString());
			element.progress_fill.image.fillAmount = buildingData.curNum > 0 ? 1 : 0;
		}
		else
		{
			element.progress_txt.setString(buildingData.curNum + "/" + buildingData.maxNum );
			element.progress_fill.image.fillAmount = (float)buildingData.curNum / buildingData.maxNum;
		}
	}

	/// <summary>
	/// Fills the tips panel for one building level. Get mode explains how to obtain the missing
	/// material and offers a star price when getCostStarByItemID returns above 0. Merge mode shows
	/// progress and a merge area, and presets the chosen count to the maximum. The panel height is
	/// set last, from the chosen layout.
	/// </summary>
	private void RefreshMergeTips(int buildingLevelUpId, int level, eTipsType tipsType)
	{
		SetMergeTipsActive(true);
		_tipsType = tipsType;
		_mergeLevel = level;
		var config = GFunctionBuildingLevelUPConfig.getG(buildingLevelUpId, level);

		float height = 0;
		var buildingConfig = GBuildingItemConfig.getG(config.buildItemID);
		_model.buildingTipsItem.icon.load(buildingConfig.icon);
		_model.buildingTipsItem.txt.setString("Lv." + config.level);
		_model.text_name.setString(buildingConfig.getName());
		if (_tipsType == eTipsType.get)
		{
			height = 485f;

			_model.text_way.setString("");
			_model.buildingTipsItem.progress.setActive(false);
			_model.mergeArea.setActive(false);
			_model.text_describe.setString(GTextEnum.FuncBuildingExchangePrompt);
			int exchange = hme.hbag.getCostStarByItemID(_currentConfig.itemID);
			_model.Text_btnslots.setString(GTextEnum.FuncBuildingGotoMerge);
			_model.Button_fruitSlotsShop.setActive(exchange > 0);
			if (exchange > 0)
			{
				_model.Text_btnShop.setString(string.Format(GTextEnum.FuncBuildingExchange, exchange));
			}

			var redPoint = hme.functionBuildingLevelUP.HasBuildingMergeRedPoint(_buildingLevelUpId);
			_model.Image_wheelRed.setActive(redPoint);
		}
		else
		{
			_model.text_way.setString(GTextEnum.FuncBuildingGetWay);
			_model.Text_btnslots.setString(GTextEnum.Fruit_toggle0);
			_model.Text_btnShop.setString(GTextEnum.Fruit_toggle1);
			_model.Image_wheelRed.setActive(false);

			_model.text_describe.setString(config.describe);
			int exchange = hme.hbag.getCostStarByItemID(_currentConfig.itemID);
			_model.Button_fruitSlotsShop.setActive(true);
			_model.Button_fruitSlotsShop.button.image.raycastTarget = exchange > 0;
			GGameUtils.SetGray(_model.Button_fruitSlotsShop.gameObject, exchange <= 0);

			int count = hme.hbag.getItemNum(config.itemID);
			// _NextConfig belongs to the selected building, so this branch means it is at max
			// level. Here the merge button becomes an exchange whose maximum equals the owned
			// count.
			if (_NextConfig == null)
			{
				height = count > 0 ? 815f : 570f;
				_model.buildingTipsItem.progress.setActive(true);
				_model.mergeArea.setActive(count > 0);
				_model.buildingTipsItem.progress_txt.setString(count.ToString());
				_model.buildingTipsItem.progress_fill.image.fillAmount = count > 0 ? 1 : 0;
				_maxMergeNumber = count;
				_model.Text_btnMerge.setString(GTextEnum.FuncBuildingExchangeClover);
			}
			else
			{
				var nextConfig = GFunctionBuildingLevelUPConfig.getG(buildingLevelUpId, level + 1);
				_model.Text_btnMerge.setString(GTextEnum.FuncBuildingMerge);
				if (level == _level)
				{
					// At the selected level the building itself counts as one more item, as in the
					// bag rows.
					count++;
				}
				// Integer division gives the number of merges the count allows, e.g. 7 items with
				// levelUpNeedNum 3 give 2.
				_maxMergeNumber = count / nextConfig.levelUpNeedNum;
				
				_model.buildingTipsItem.progress.setActive(true);
				// The merge area appears only below the selected level and only when at least one
				// merge is possible.
				if (level < _level && count >= nextConfig.levelUpNeedNum)
				{
					height = 815f;
					_model.mergeArea.setActive(true);
				}
				else
				{
					height = 570f;
					_model.mergeArea.setActive(false);
				}

				_model.buildingTipsItem.progress_txt.setString(count + "/" + nextConfig.levelUpNeedNum);
				_model.buildingTipsItem.progress_fill.image.fillAmount = (float)count / nextConfig.levelUpNeedNum;
			}

			_mergeNumber = _maxMergeNumber;
			RefreshMergeNumber();
		}

		_model.mergeTips.transform.sizeDelta = new Vector2(_model.mergeTips.transform.sizeDelta.x, height);
	}

	/// <summary>
	/// Grays MAX at the maximum, add at or above it and minus at or below 0.
	/// </summary>
	private void RefreshMergeNumber()
	{
		GGameUtils.SetGray(_model.Button_MAX.gameObject, _mergeNumber == _maxMergeNumber);
		GGameUtils.SetGray(_model.Button_add.gameObject, _mergeNumber >= _maxMergeNumber);
		GGameUtils.SetGray(_model.Button_minus.gameObject, _mergeNumber <= 0);
		_model.text_mergeNumber.setString(_mergeNumber.ToString());
	}

	/// <summary>
	/// Clamps the clicked grid's data index into the list range and unselects the previous row if
	/// it is bound to a grid. It then selects the new building and refreshes. RefreshLevelUp must
	/// run before SetBuildingItemSelected, which reads _currentConfig.
	/// </summary>
	private void OnClickBuildingItem(int index)
	{
		var element = uiFoldSScrollView.getGrid(index);
		int dataIndex = uiFoldSScrollView.getGridDataIndex(index);
		if (dataIndex < 0)
		{
			dataIndex = 0;
		}
		if (dataIndex > _buildingArray.length() - 1)
		{
			dataIndex = _buildingArray.length() - 1;
		}
		BuildingLevelUpItemData data = _buildingArray[dataIndex];

		if (_buildingLevelUpId != -1)
		{
			int currentIndex = GetCurrentSelectIndex(_buildingLevelUpId);

			if (currentIndex != -1)
			{
				var gridItem = uiFoldSScrollView.getGrid(currentIndex);
				uiFoldSScrollView.scrollView.setGridSelect(currentIndex, false);
				SetBuildingItemNormal(gridItem);
			}
		}
		_buildingLevelUpId = data.funcBuildingLevelUpId;
		_level = data.level;

		RefreshLevelUp();

		uiFoldSScrollView.scrollView.setGridSelect(index);
		SetBuildingItemSelected(element, data);

		RefreshBtnBagRedPoint();
		uiFoldSScrollView.scrollView.MenuDown();
	}

	/// <summary>
	/// Opens the merge tips for the clicked bag row's building and level.
	/// </summary>
	private void OnClickBagBuildingItem(int index)
	{
		int dataIndex = _model.sScrollView_bag.getGridDataIndex(index);
		var data = _buildingBagItemDatas[dataIndex];
		RefreshMergeTips(data.funcBuildingLevelUpId, data.level, eTipsType.merge);
	}

	/// <summary>
	/// Uses the same material test as the level-up button, so a slot opens the get tips only when
	/// material is short.
	/// </summary>
	private void OnClickLevelUpItem()
	{
		int bagItemNum = hme.hbag.getItemNum(_currentConfig.itemID);
		if (bagItemNum >= _levelUpNeedNum -1)
		{
			return;
		}

		HideEffect();
		RefreshMergeTips(_buildingLevelUpId, _level, eTipsType.get);
	}

	/// <summary>
	/// Checks the online state and the material count before sending the level-up request; the
	/// result returns through player events.
	/// </summary>
	private void OnClickBtnLevelUp()
	{
		if (!HGameC.player.hsystem.checkOnline(true))
		{
			return;
		}

		int bagItemNum = hme.hbag.getItemNum(_currentConfig.itemID);
		if (bagItemNum < _levelUpNeedNum - 1)
		{
			HGameUI.getTips().showText(GTextEnum.BuildingLevelUp_material);
			return;
		}

		hme.functionBuildingLevelUP.buildingLevelUp(_currentConfig.id);
	}

	private void OnClickBtnBag()
	{
		HideEffect();
		RefreshBuildingBag();
	}

	private void OnClickBtnDetails()
	{
		OpenFunctionBuildingGuide(_buildingLevelUpId, _level);
	}

	private void OnClickBtnCloseBag()
	{
		SetBagActive(false);
		RevertEffect();
	}

	private void OnClickBtnMergeClose()
	{
		SetMergeTipsActive(false);
		RevertEffect();
	}

	/// <summary>
	/// In get mode this opens the bag and closes the tips. In merge mode it opens the fruit slots
	/// with a last argument of 0, where the shop button passes 1.
	/// </summary>
	private void OnClickBtnFruitSlotsWheel()
	{
		if (_tipsType == eTipsType.get)
		{
			RefreshBuildingBag();
			SetMergeTipsActive(false);
		}
		else
		{
			HGameUI.fruitSlots.Open(false, 262, 0);
		}
	}

	/// <summary>
	/// In get mode it buys the current material with stars. It checks the star balance against the
	/// price and the online state, logs the spend and remaining balance, then requests one exchange
	/// of the id found for the item.
	/// </summary>
	private void OnClickBtnFruitSlotsShop()
	{
		if (_tipsType == eTipsType.get)
		{
			int haveStar = (int)hme.hrole.getCurrency(CurrencyEnum.Star);
			int exchange = hme.hbag.getCostStarByItemID(_currentConfig.itemID);
			if (exchange > haveStar)
			{
				HGameUI.getTips().showText(GTextEnum.BuildingLevelUp_NoStar);
				return;
			}

			if (!hme.hsystem.checkOnline(false))
			{
				return;
			}

			int id = hme.hbag.getExchangeIDByItemID(262, _currentConfig.itemID);
			EventTracker.Instance().Add("clover_cost", exchange).Add("clover_remain", haveStar - exchange).Add("reward_id", id).LogEvent("function_buildingexchange");
			hme.hrole.CloverCostLog("function_buildingexchange", exchange, haveStar - exchange);
			hme.hbag.exchangeG(id, 1);
		}
		else
		{
			HGameUI.fruitSlots.Open(false, 262, 1);
		}
	}

	public void OnClickBtnClose()
	{
		hide();
	}

	/// <summary>
	/// Sends the chosen count as a merge while the selected building has a next level, or as a star
	/// exchange at max level; a count of 0 does nothing.
	/// </summary>
	private void OnClickBtnMerge()
	{
		if (_mergeNumber <= 0)
		{
			return;
		}

		if (_NextConfig != null)
		{
			hme.functionBuildingLevelUP.buildingMerge(_buildingLevelUpId, _mergeLevel, _mergeNumber);
		}
		else
		{
			hme.functionBuildingLevelUP.buildingExchangeStar(_buildingLevelUpId, _mergeLevel, _mergeNumber);
		}
	}

	private void OnClickBtnMax()
	{
		if (_mergeNumber == _maxMergeNumber)
		{
			return;
		}
		_mergeNumber = _maxMergeNumber;
		RefreshMergeNumber();
	}

	private void OnClickBtnAdd()
	{
		if (_mergeNumber >= _maxMergeNumber)
		{
			return;
		}
		_mergeNumber++;
		RefreshMergeNumber();
	}

	private void OnClickBtnMinus()
	{
		if (_mergeNumber <= 0)
		{
			return;
		}
		_mergeNumber--;
		RefreshMergeNumber();
	}

	/// <summary>
	/// After an exchange, the level-up slots and the selected row's red point are refreshed and the
	/// tips close. When args is a non-empty int array, its first entry is the exchange id. The star
	/// amount in that cost is then logged with the balance before the exchange, computed as current
	/// balance plus that amount.
	/// </summary>
	private void OnBagExchangeTimesRefresh(object args)
	{
		RefreshLevelUp();
		RefreshCurBuildingRedPoint();
		SetMergeTipsActive(false);

		if (args is int[] && (args as int[]).Length > 0)
		{
			int[] datas = args as int[];
			int id = datas[0];
			ExchangeConfig config = GExchangeConfig.getG(id);
			CostConfig cost = CostConfig.get(config.costID);
			int rewardId = config.rewarID;
			int changeCounter = 0;
			foreach (DIntData data in cost.currency)
			{
				if (data.key == CurrencyEnum.Star)
				{
					changeCounter = data.value;
				}
			}
			EventTracker.Instance().Add("num_change", changeCounter).Add("remain_clover_num_before", (hme.hrole.getCurrency(CurrencyEnum.Star) + changeCounter)).Add("reward_id", id).Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardId)).LogEventThinkData("building_exchange");
		}
	}

	/// <summary>
	/// Re-renders the level-up slots only when the reported merge, read from the first two array
	/// entries, is for the selected building at the level just below the selected one. The bag is
	/// reopened and refreshed and the tips close after any merge.
	/// </summary>
	private void OnFunctionBuildingMerge(object data)
	{
		bool refreshBagBuilding = false;
		if (data is int[])
		{
			var ids = data as int[];
			int id = ids[0];
			int level = ids[1];
			if (id == _buildingLevelUpId && level == _level - 1)
			{
				refreshBagBuilding = true;
			}
		}

		if (refreshBagBuilding)
		{
			RefreshLevelUp();
		}
		RefreshBuildingBag();
		SetMergeTipsActive(false);

		RefreshBtnBagRedPoint();
		RefreshCurBuildingRedPoint();
	}

	/// <summary>
	/// After a star exchange, refreshes the bag and both red points and closes the tips.
	/// </summary>
	private void OnFunctionBuildingExchangeStar()
	{
		RefreshBuildingBag();
		SetMergeTipsActive(false);
		RefreshBtnBagRedPoint();
		RefreshCurBuildingRedPoint();
	}
}
