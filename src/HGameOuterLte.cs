/*
 * Drives the LTE outer panel: it loads its prefab on first use, binds its buttons, and keeps the
 * ad button, battle-pass button, fruit-slot free-ad badge and a left-hand suggestion list in step
 * with player state. Enter goes through LoadModel, which loads and parents the prefab once and
 * calls Init to set IsReady and bind handlers; Enter's callback then refreshes every part. Each
 * public refresh returns early until IsReady is true. The left list is rebuilt into
 * _lteFbLeftDataList, and the previous build is kept in _lteFbLeftDataTempList so each row can be
 * compared with its old content and faded when it changed. At most one countdown interval, held in
 * _lteDinnerPartyInterval, runs for a dinner-party row, and Quit stops it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Framework;
using Framework.Tools;
using GamePlus;
using GamePlus.Analysis;
using Hotfix;
using ShineEngine;
using Tripeaks.Framework.Utility;
using UnityEngine;
using UnityEngine.UI;
using TaskCoroutine;

public class HGameOuterLte
{
	/// <summary>
	/// Parent UI; Init calls its LteMoveCtrl once the prefab is ready.
	/// </summary>
	private readonly HGameOuterUI _parentUi;

	/// <summary>
	/// Parent model; its lte node's transform is where the loaded prefab is attached.
	/// </summary>
	private readonly UIModel_gameOuterUI _parentModel;

	/// <summary>
	/// Wrapper around the instantiated prefab; null until the first LoadModel load completes.
	/// </summary>
	private UIElement_gameOuterLte _model;

	/// <summary>
	/// Set only in Init, so the refresh and show methods that test it never touch _model before the
	/// prefab exists.
	/// </summary>
	public bool IsReady;

	/// <summary>
	/// Suggestion rows from the latest LoadLteFbLeftData call; replaced with a new list on every
	/// rebuild.
	/// </summary>
	private SList<LteFbLeftData> _lteFbLeftDataList;

	/// <summary>
	/// Rows from the previous RefreshLteList; shown first while the list is rebuilt, then compared
	/// index by index to decide which rows fade.
	/// </summary>
	private SList<LteFbLeftData> _lteFbLeftDataTempList;

	/// <summary>
	/// Id of the running dinner-party countdown from TimeDriver.setInterval, or -1 when none runs.
	/// </summary>
	private int _lteDinnerPartyInterval = -1;

	private HPlayer hme => HGameC.player;

	public HGameOuterLte(HGameOuterUI ui, UIModel_gameOuterUI model)
	{
		_parentUi = ui;
		_parentModel = model;
	}

	public void Dispose()
	{
	}

	/// <summary>
	/// Reuses the model when the wrapper exists and its transform has not been destroyed (Unity's
	/// == reports destroyed objects as null); otherwise loads the prefab asynchronously, builds the
	/// wrapper, stretches it over the parent by zeroing position and offsets, and runs Init, which
	/// then invokes the callback.
	/// </summary>
	private void LoadModel(Action callback = null)
	{
		if (_model != null && !(_model.transform == null))
		{
			callback?.Invoke();
			return;
		}
		string assetUrl = "prefabs/gameOuter/gameOuterLte.prefab";
		LoadControl.loadOne(assetUrl, delegate
		{
			GameObject asset = LoadControl.getAsset(assetUrl);
			_model = new UIElement_gameOuterLte();
			_model.init(asset);
			_model.transform.SetParent(_parentModel.lte.transform);
			_model.transform.anchoredPosition3D = Vector3.zero;
			_model.transform.offsetMin = Vector2.zero;
			_model.transform.offsetMax = Vector2.zero;
			_model.transform.localScale = Vector3.one;
			_model.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			// The asset reference is released once the wrapper has been built from it.
			LoadControl.unloadOne(assetUrl);
			Init(callback);
		});
	}

	/// <summary>
	/// Marks the panel ready, binds every button handler, then runs the callback, so Enter's
	/// refresh code always sees bound buttons and IsReady true.
	/// </summary>
	private void Init(Action callback = null)
	{
		IsReady = true;
		_model.Button_ad.click = OnClickLteBtnAds;
		_model.Button_lteReward.click = OnClickLteBtnReceiveAward;
		_model.Button_help.click = OnClickLteBtnHelp;
		_model.Button_close.click = OnClickLteClose;
		_model.Node_lteDetail.Button.click = OnClickLteDetail;
		_model.Node_funcBuildingLevelUp.Button.click = OnClickLteFbLevelUp;
		_model.Node_fruitSlots.Button.click = OnClickLteFruitSlot;
		_model.Button_lteBp.click = OnClickLteBp;
		_parentUi.LteMoveCtrl();
		if (callback != null)
		{
			callback();
		}
	}

	/// <summary>
	/// Hides the room-coin tip template and clears leftover flying tips, then sets node visibility
	/// by whether the resident system is open: building level-up and fruit-slot nodes are hidden
	/// when it is open and shown otherwise, and red dots are off in both cases. The four refreshes
	/// then run before the caller's callback.
	/// </summary>
	public void Enter(Action callback = null)
	{
		LoadModel(delegate
		{
			_model.Tips_lteRoomCoin.setActive(value: false);
			// Removes tip clones that a CreatFly tween from an earlier visit may not have
			// destroyed yet.
			_model.center_tipsList.transform.ClearChild();
			if (Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
			{
				_model.Node_lteDetail.Image_red.setActive(value: false);
				_model.Node_funcBuildingLevelUp.setActive(value: false);
				_model.Node_fruitSlots.setActive(value: false);
				_model.Node_funcBuildingLevelUp.Image_red.setActive(value: false);
				_model.Node_fruitSlots.Image_red.setActive(value: false);
			}
			else
			{
				_model.Node_lteDetail.Image_red.setActive(value: false);
				_model.Node_funcBuildingLevelUp.setActive(value: true);
				_model.Node_fruitSlots.setActive(value: true);
				_model.Node_funcBuildingLevelUp.Image_red.setActive(value: false);
				_model.Node_fruitSlots.Image_red.setActive(value: false);
			}
			RefreshLteFbLeftList();
			RefreshFruitSlotFreeAdIcon();
			RefreshLteBtnReceiveAward();
			RefreshLteAd();
			callback?.Invoke();
		});
	}

	/// <summary>
	/// Stops the dinner-party countdown and resets the id to -1, so a later row binding does not
	/// clear an id that no longer belongs to it.
	/// </summary>
	public void Quit()
	{
		if (_lteDinnerPartyInterval > 0)
		{
			TimeDriver.instance.clearInterval(_lteDinnerPartyInterval);
			_lteDinnerPartyInterval = -1;
		}
		RefreshFruitSlotFreeAdIcon();
	}

	/// <summary>
	/// The ad result is ignored; the ad button is refreshed either way, so it hides once no ad of
	/// this id is available.
	/// </summary>
	private void OnClickLteBtnAds()
	{
		GamePlus.manager.SdkMnager.AdsSup.ShowAd(9, delegate(bool result)
		{
			RefreshLteAd();
		});
	}

	/// <summary>
	/// The ad button is visible exactly when playerUtil reports ad id 9 available.
	/// </summary>
	public void RefreshLteAd()
	{
		if (IsReady)
		{
			bool active = HGameC.playerUtil.AdAvalible(9);
			_model.Button_ad.setActive(active);
		}
	}

	/// <summary>
	/// Runs only while online. Below the harvest cap it claims all LTE rewards. At the cap it
	/// checks both battle-pass seasons: if a season has a VIP harvest bonus configured and the
	/// player's VIP level in it is below 2, an error is logged; otherwise a tip is shown.
	/// </summary>
	private void OnClickLteBtnReceiveAward()
	{
		if (HGameC.player.hsystem.checkOnline())
		{
			if (hme.building.isReachHarvestMax())
			{
				int functionId = hme.battlePassNewSeason.GetFunctionId(true);
				int functionId2 = hme.battlePassNewSeason.GetFunctionId(false);
				int vipLevel = hme.battlePassNewSeason.getVipLevel(functionId);
				int vipLevel2 = hme.battlePassNewSeason.getVipLevel(functionId2);
				GBattlePassNewMainConfig gBattlePassNewMainConfig = ((functionId > 0) ? GBattlePassNewMainConfig.getG(functionId) : null);
				GBattlePassNewMainConfig gBattlePassNewMainConfig2 = ((functionId2 > 0) ? GBattlePassNewMainConfig.getG(functionId2) : null);
				// A season qualifies when its function id is positive, its config exists and
				// either VIP tier grants extra harvest.
				bool flag = functionId > 0 && gBattlePassNewMainConfig != null && (gBattlePassNewMainConfig.vip1harvestNum > 0 || gBattlePassNewMainConfig.vip2harvestNum > 0);
				bool flag2 = functionId2 > 0 && gBattlePassNewMainConfig2 != null && (gBattlePassNewMainConfig2.vip1harvestNum > 0 || gBattlePassNewMainConfig2.vip2harvestNum > 0);
				if (flag && vipLevel < 2)
				{
					Ctrl.localLogError("调用删除battlepass");
				}
				else if (flag2 && vipLevel2 < 2)
				{
					Ctrl.localLogError("调用删除battlepass");
				}
				else
				{
					HGameUI.getTips().showText(GTextEnum.Bp_new_desc_8, default(Vector3), 1200);
				}
			}
			else
			{
				Singleton<LteFbControl>.Instance.ReceiveAllReward();
			}
		}
	}

	private void OnClickLteBtnHelp()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.GuessColor_Imghelp_title, "", 526);
	}

	/// <summary>
	/// Reads the stored sub-map id. A parsed value above 1 quits with argument 9; a missing,
	/// unparsable or smaller value quits with 1.
	/// </summary>
	private void OnClickLteClose()
	{
		if (int.TryParse(HGameC.player.hsystem.getKeepString(TriPeaks.Global.ConstData.CURRENT_SUB_MAP_ID), out var result) && result > 1)
		{
			Singleton<LteFbControl>.Instance.QuitLteFb(9);
		}
		else
		{
			Singleton<LteFbControl>.Instance.QuitLteFb(1);
		}
	}

	private void OnClickLteDetail()
	{
		GMainC.audio.playSoundByID(230);
		HGameUI.lteBuildReward.Open2(true);
	}

	private void OnClickLteFbLevelUp()
	{
		GMainC.audio.playSoundByID(230);
		HGameUI.buildClass.Open2();
	}

	private void OnClickLteFruitSlot()
	{
		GMainC.audio.playSoundByID(230);
		HGameUI.fruitSlots.Open2(true, 262, 0);
	}

	/// <summary>
	/// Runs the same two-season VIP check as the reward button and only logs; no panel is opened
	/// from here.
	/// </summary>
	public void OnClickLteBp()
	{
		int functionId = hme.battlePassNewSeason.GetFunctionId(true);
		int functionId2 = hme.battlePassNewSeason.GetFunctionId(false);
		int vipLevel = hme.battlePassNewSeason.getVipLevel(functionId);
		int vipLevel2 = hme.battlePassNewSeason.getVipLevel(functionId2);
		GBattlePassNewMainConfig gBattlePassNewMainConfig = ((functionId > 0) ? GBattlePassNewMainConfig.getG(functionId) : null);
		GBattlePassNewMainConfig gBattlePassNewMainConfig2 = ((functionId2 > 0) ? GBattlePassNewMainConfig.getG(functionId2) : null);
		bool flag = functionId > 0 && gBattlePassNewMainConfig != null && (gBattlePassNewMainConfig.vip1harvestNum > 0 || gBattlePassNewMainConfig.vip2harvestNum > 0);
		bool flag2 = functionId2 > 0 && gBattlePassNewMainConfig2 != null && (gBattlePassNewMainConfig2.vip1harvestNum > 0 || gBattlePassNewMainConfig2.vip2harvestNum > 0);
		if (flag && vipLevel < 2)
		{
			Ctrl.localLogError("调用删除battlepass");
		}
		else if (flag2 && vipLevel2 < 2)
		{
			Ctrl.localLogError("调用删除battlepass");
		}
	}

	private void OnStarClick()
	{
		if (!HGameUI.awesomeItem.isShow)
		{
			HGameUI.starDetail.Open();
		}
	}

	private void OnClickBtnLteCurrency()
	{
		HGameUI.starDetail.show(GGlobal.lte_currencyStarDetailId);
	}

	public void ShowLteRewardAllEffect(bool isShow)
	{
	}

	/// <summary>
	/// Sets the reward timer text, red when isRed and white otherwise; skipped until the model and
	/// its transform exist.
	/// </summary>
	public void ShowLteRewardAllTime(string text, bool isRed)
	{
		if (IsReady && !(_model == null) && !(_model.transform == null))
		{
			_model.Text_lteReward.setString(text);
			_model.Text_lteReward.text.color = ((!isRed) ? Color.white : Color.red);
		}
	}

	/// <summary>
	/// Decides the battle-pass button. When both seasons qualify, the second is shown only if the
	/// first has VIP level 0 or less and the second above 0; for example vipLevel 0 and vipLevel2 1
	/// shows the second season's level-1 icon, while vipLevel 1 keeps the first. If neither season
	/// qualifies the button stays hidden.
	/// </summary>
	public void RefreshLteBtnReceiveAward()
	{
		if (!IsReady)
		{
			return;
		}
		UIButton button_lteBp = _model.Button_lteBp;
		if (button_lteBp.transform != null)
		{
			// Hidden first so that every path that calls no ShowBpButton leaves the button off.
			button_lteBp.setActive(value: false);
			int functionId = hme.battlePassNewSeason.GetFunctionId(true);
			int functionId2 = hme.battlePassNewSeason.GetFunctionId(false);
			int vipLevel = hme.battlePassNewSeason.getVipLevel(functionId);
			int vipLevel2 = hme.battlePassNewSeason.getVipLevel(functionId2);
			GBattlePassNewMainConfig gBattlePassNewMainConfig = ((functionId > 0) ? GBattlePassNewMainConfig.getG(functionId) : null);
			GBattlePassNewMainConfig gBattlePassNewMainConfig2 = ((functionId2 > 0) ? GBattlePassNewMainConfig.getG(functionId2) : null);
			bool flag = functionId > 0 && gBattlePassNewMainConfig != null && (gBattlePassNewMainConfig.vip1harvestNum > 0 || gBattlePassNewMainConfig.vip2harvestNum > 0);
			bool flag2 = functionId2 > 0 && gBattlePassNewMainConfig2 != null && (gBattlePassNewMainConfig2.vip1harvestNum > 0 || gBattlePassNewMainConfig2.vip2harvestNum > 0);
			if (flag)
			{
				if (!flag2)
				{
					ShowBpButton(button_lteBp, gBattlePassNewMainConfig, vipLevel);
				}
				else if (vipLevel <= 0 && vipLevel2 > 0)
				{
					ShowBpButton(button_lteBp, gBattlePassNewMainConfig2, vipLevel2);
				}
				else
				{
					ShowBpButton(button_lteBp, gBattlePassNewMainConfig, vipLevel);
				}
			}
			else if (flag2)
			{
				ShowBpButton(button_lteBp, gBattlePassNewMainConfig2, vipLevel2);
			}
		}
	}

	/// <summary>
	/// Levels 1 and 2 show the button and load that tier's icon through the ImageLoader on the
	/// button; any other level, such as 0, hides it.
	/// </summary>
	private void ShowBpButton(UIButton button, GBattlePassNewMainConfig config, int level)
	{
		if (button != null && config != null)
		{
			ImageLoader component = button.transform.GetComponent<ImageLoader>();
			switch (level)
			{
			case 1:
				button.setActive(value: true);
				component.load(config.vip1IconPath);
				break;
			case 2:
				button.setActive(value: true);
				component.load(config.vip2IconPath);
				break;
			default:
				button.setActive(value: false);
				break;
			}
		}
	}

	/// <summary>
	/// The free-ad badge is shown when fruit-slot id 262 has at least one free ad left.
	/// </summary>
	public void RefreshFruitSlotFreeAdIcon()
	{
		if (IsReady)
		{
			if (hme.fruitSlots.GetFreeAdCount(262) > 0)
			{
				_model.Node_fruitSlots.freeAd.setActive(value: true);
			}
			else
			{
				_model.Node_fruitSlots.freeAd.setActive(value: false);
			}
		}
	}

	/// <summary>
	/// Clears the IsReceiveHarvestCoin flag before starting the coroutine, so each time the flag is
	/// set yields one animation run.
	/// </summary>
	public void ShowHarvestCoinFrom()
	{
		if (IsReady && hme.personalAdventure.IsReceiveHarvestCoin)
		{
			hme.personalAdventure.IsReceiveHarvestCoin = false;
			TaskManager.CreateTask(CreatUI());
		}
	}

	/// <summary>
	/// Sorts harvest entries by room id and launches one flying tip per room with a config, 0.35 s
	/// apart; entries without a config add no tip and no wait.
	/// </summary>
	private IEnumerator CreatUI()
	{
		SList<DIntData> lteHarvestCoin = hme.personalAdventure.GetLteHarvestCoin();
		IOrderedEnumerable<DIntData> sortedHarvestCoin = lteHarvestCoin.OrderBy((DIntData d) => d.key);
		foreach (DIntData item in sortedHarvestCoin)
		{
			GPersonalAdventureRoomConfig gPersonalAdventureRoomConfig = GPersonalAdventureRoomConfig.getG(item.key);
			if (gPersonalAdventureRoomConfig != null)
			{
				CreatFly(gPersonalAdventureRoomConfig, item.value);
				yield return new WaitForSeconds(0.35f);
			}
		}
	}

	/// <summary>
	/// Clones the hidden template under the tips list, fills the room name and amount, moves it
	/// linearly to local Y 450 over 1.3 s, then destroys the clone.
	/// </summary>
	private void CreatFly(GPersonalAdventureRoomConfig lteConfig, int value)
	{
		GameObject tipObject = UnityEngine.Object.Instantiate(_model.Tips_lteRoomCoin.gameObject, _model.center_tipsList.transform);
		tipObject.SetActive(value: true);
		Transform transform = tipObject.transform;
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
		// The template must contain a "layout" child holding Text components named "Text1" and
		// "Text2", or the Find/GetComponent chain fails.
		Transform layoutNode = transform.Find("layout");
		Text descText = layoutNode.Find("Text1").GetComponent<Text>();
		Text valueText = layoutNode.Find("Text2").GetComponent<Text>();
		descText.text = string.Format(GTextEnum.LTE_new_desc_1, lteConfig.name);
		valueText.text = $"{value}";
		transform.DOLocalMoveY(450f, 1.3f).SetEase(Ease.Linear).OnComplete(delegate
		{
			tipObject.SetActive(value: false);
			UnityEngine.Object.Destroy(tipObject);
		});
	}

	/// <summary>
	/// With the global flag off, both the list and its placeholder are hidden. Otherwise the
	/// previous rows are shown first through a callback that draws without comparing, then the data
	/// is rebuilt and RefreshLteList rebinds the new rows.
	/// </summary>
	public void RefreshLteFbLeftList()
	{
		if (!IsReady)
		{
			return;
		}
		if (!GGlobal.lteLeftListFlag)
		{
			_model.left.setActive(value: false);
			_model.leftListComingSoon.setActive(value: false);
			return;
		}
		if (_lteFbLeftDataTempList != null && _lteFbLeftDataTempList.Count > 0)
		{
			_model.Scroll_left.setActive(value: true);
			_model.Scroll_left.setDataAction(RefreshLteFbLeftTempScroll);
			_model.Scroll_left.setDataList(_lteFbLeftDataTempList);
			_model.Scroll_left.scrollView.lockScroll = true;
			_model.leftListComingSoon.setActive(value: false);
			// The scroll height fits every row, for example 3 rows of item height 100 give 300,
			// and scrolling is locked.
			_model.Scroll_left.transform.sizeDelta = new Vector2(_model.Scroll_left.transform.sizeDelta.x, GGlobal.lteLeftListItemHeight * _lteFbLeftDataTempList.Count);
		}
		else
		{
			_model.Scroll_left.setActive(value: false);
			_model.leftListComingSoon.setActive(value: true);
		}
		LoadLteFbLeftData();
		RefreshLteList();
	}

	/// <summary>
	/// Binds the current rows with the comparing callback, or shows the placeholder when empty,
	/// then stores this list as the previous one for the next refresh.
	/// </summary>
	private void RefreshLteList()
	{
		if (_lteFbLeftDataList.Count > 0)
		{
			_model.Scroll_left.setActive(value: true);
			_model.Scroll_left.setDataAction(RefreshLteFbLeftScroll);
			_model.Scroll_left.setDataList(_lteFbLeftDataList);
			_model.Scroll_left.scrollView.lockScroll = true;
			_model.leftListComingSoon.setActive(value: false);
			_model.Scroll_left.transform.sizeDelta = new Vector2(_model.Scroll_left.transform.sizeDelta.x, GGlobal.lteLeftListItemHeight * _lteFbLeftDataList.Count);
		}
		else
		{
			_model.Scroll_left.setActive(value: false);
			_model.leftListComingSoon.setActive(value: true);
		}
		_lteFbLeftDataTempList = _lteFbLeftDataList;
	}

	/// <summary>
	/// Builds rows in up to three passes. First, one dinner-party row (Type 2) for the
	/// earliest-unlocking room that is not the harvest room and whose activity can be joined. Then
	/// up to 2 room rows (Type 0) by id. Then, if the resident system is closed, building rows
	/// (Type 1) until room and building rows total 4. The dinner-party row does not count toward
	/// that 4.
	/// </summary>
	private void LoadLteFbLeftData()
	{
		_lteFbLeftDataList = new SList<LteFbLeftData>();
		int suggestionCount = 0;
		int valueCount = 0;
		// The query is lazy, so each enumeration below reads and sorts the room configs again.
		IOrderedEnumerable<GPersonalAdventureRoomConfig> orderedEnumerable = from c in GPersonalAdventureRoomConfig.getGDic()
			orderby c.unlockLevel
			select c;
		foreach (GPersonalAdventureRoomConfig room in orderedEnumerable)
		{
			if (room.id != hme.personalAdventure.GetHarvestCoinRoomId() && room.dinnerPartyActId > 0 && HGameC.player.hactivity.checkCanJoinActivityForG(room.dinnerPartyActId))
			{
				_lteFbLeftDataList.add(new LteFbLeftData
				{
					Id = room.id,
					Type = 2
				});
				// Only the first qualifying room gets a dinner-party row.
				break;
			}
		}
		foreach (GPersonalAdventureRoomConfig room in orderedEnumerable.OrderBy((GPersonalAdventureRoomConfig c) => c.id))
		{
			if (suggestionCount >= 4)
			{
				break;
			}
			if (valueCount >= 2)
			{
				break;
			}
			// Skips the harvest room and any room whose dinner party is open now or has not
			// reached its next start time.
			if (room.id == hme.personalAdventure.GetHarvestCoinRoomId() || (room.dinnerPartyActId > 0 && (HGameC.player.hactivity.isActivityOpen(room.dinnerPartyActId) || DateControl.getTimeMillis() < room.dinnerPartyStartTimeT.getNextTime())))
			{
				continue;
			}
			// An unlocked room is suggested while some furniture is below max level; a locked room
			// is suggested when it has no prerequisite room or that room's furniture is all at
			// max.
			if (hme.personalAdventure.IsRoomUnLock(526, room.id))
			{
				if (!hme.personalAdventure.checkAllFurnitureMaxLevel(526, room.id))
				{
					_lteFbLeftDataList.add(new LteFbLeftData
					{
						Id = room.id,
						Type = 0
					});
					valueCount++;
					suggestionCount++;
				}
			}
			else if (room.unlockRoomId <= 0 || hme.personalAdventure.checkAllFurnitureMaxLevel(526, room.unlockRoomId))
			{
				_lteFbLeftDataList.add(new LteFbLeftData
				{
					Id = room.id,
					Type = 0
				});
				valueCount++;
				suggestionCount++;
			}
		}
		if (!Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
		{
			// Keyed by building id, so a building with several level configs is added once; it
			// holds only buildings already built whose next level has a config.
			IntIntMap intIntMap = new IntIntMap();
			foreach (GFunctionBuildingLevelUPConfig levelUpConfig in GFunctionBuildingLevelUPConfig.getGDic())
			{
				if (intIntMap.contains(levelUpConfig.id))
				{
					continue;
				}
				// A building with no level-up data counts as level 0 and is therefore never
				// suggested.
				int buildingLevel = hme.functionBuildingLevelUP.GetLevelUpDataById(levelUpConfig.id)?.level ?? 0;
				if (buildingLevel > 0 && GFunctionBuildingLevelUPConfig.getG(levelUpConfig.id, buildingLevel + 1) != null)
				{
					intIntMap.put(levelUpConfig.id, buildingLevel);
				}
			}
			SList<DIntData> sList = new SList<DIntData>();
			intIntMap.forEach(delegate(int k, int v)
			{
				sList.add(DIntData.create(k, v));
			});
			// Lowest current level first, so the least upgraded buildings fill the remaining
			// slots.
			foreach (DIntData building in sList.OrderBy((DIntData d) => d.value))
			{
				if (suggestionCount >= 4)
				{
					break;
				}
				_lteFbLeftDataList.add(new LteFbLeftData
				{
					Id = building.key,
					Type = 1
				});
				suggestionCount++;
			}
		}
		// Every row gets a fresh ExtraData; room rows fill the room fields, building rows fill
		// FbLevel, and dinner-party rows keep all defaults.
		foreach (LteFbLeftData lteFbLeftData in _lteFbLeftDataList)
		{
			lteFbLeftData.ExtraData = new LteFbLeftExtraData();
			switch (lteFbLeftData.Type)
			{
			case 0:
				lteFbLeftData.ExtraData.LteIsRoomUnlock = hme.personalAdventure.IsRoomUnLock(526, lteFbLeftData.Id);
				lteFbLeftData.ExtraData.LteRoomLevel = hme.personalAdventure.getRoomCurLevel(526, lteFbLeftData.Id);
				// GetLevelProgress returns the amount already held and writes the amount needed to
				// LteLevelNeed.
				lteFbLeftData.ExtraData.LteLevelHave = Singleton<LteFbControl>.Instance.GetLevelProgress(lteFbLeftData.Id, lteFbLeftData.ExtraData.LteRoomLevel, out lteFbLeftData.ExtraData.LteLevelNeed);
				break;
			case 1:
			{
				FunctionBuildingLevelUPOneData levelUpDataById = hme.functionBuildingLevelUP.GetLevelUpDataById(lteFbLeftData.Id);
				lteFbLeftData.ExtraData.FbLevel = levelUpDataById?.level ?? 0;
				break;
			}
			}
		}
	}

	/// <summary>
	/// Draws a row directly when no previous row exists at this index or the previous row has the
	/// same id, type and room level. A row whose id or type changed, or whose room level rose, is
	/// drawn through the fade. Building rows keep room level 0, so an unchanged building row never
	/// fades.
	/// </summary>
	private void RefreshLteFbLeftScroll(int index, int dataIndex)
	{
		UIElement_lteItem grid = _model.Scroll_left.getGrid(index);
		LteFbLeftData data = _lteFbLeftDataList.get(dataIndex);
		grid.Effect.setActive(value: false);
		if (_lteFbLeftDataTempList == null || _lteFbLeftDataTempList.Count <= dataIndex)
		{
			RefreshLteFbLeftListItem(grid, data);
			return;
		}
		LteFbLeftData data2 = _lteFbLeftDataTempList.get(dataIndex);
		if (data.Id == data2.Id && data.Type == data2.Type)
		{
			if (data.ExtraData.LteRoomLevel != data2.ExtraData.LteRoomLevel)
			{
				FadeLteFbLeftItem(grid, data);
			}
			else
			{
				RefreshLteFbLeftListItem(grid, data);
			}
		}
		else
		{
			FadeLteFbLeftItem(grid, data);
		}
	}

	/// <summary>
	/// After a 4000 delay the row gets alpha 1 and its effect shown; after a further 1200 the
	/// effect hides, the row fades out over 1 s, is redrawn with the new data, and fades back in.
	/// Without a CanvasGroup on the button it is only redrawn after the first delay, and until then
	/// the row shows its earlier content.
	/// </summary>
	private void FadeLteFbLeftItem(UIElement_lteItem element, LteFbLeftData data)
	{
		TimeDriver.instance.setTimeOut(delegate
		{
			CanvasGroup component;
			if ((component = element?.Button?.transform.GetComponent<CanvasGroup>()) != null)
			{
				component.alpha = 1f;
				element.Effect.setActive(value: true);
				TimeDriver.instance.setTimeOut(delegate
				{
					element.Effect.setActive(value: false);
					component.DOFade(0f, 1f).OnComplete(delegate
					{
						RefreshLteFbLeftListItem(element, data);
						component.DOFade(1f, 1f);
					});
				}, 1200);
			}
			else
			{
				RefreshLteFbLeftListItem(element, data);
			}
		}, 4000);
	}

	/// <summary>
	/// Draws previous rows as stored, with no comparison or fade.
	/// </summary>
	private void RefreshLteFbLeftTempScroll(int index, int dataIndex)
	{
		UIElement_lteItem grid = _model.Scroll_left.getGrid(index);
		LteFbLeftData data = _lteFbLeftDataTempList.get(dataIndex);
		RefreshLteFbLeftListItem(grid, data);
	}

	/// <summary>
	/// Clicking disables building and UI touch while the camera focuses the building, then
	/// re-enables it. A level of 0 or less opens the building guide when one is configured, or
	/// shows a locked tip; a positive level opens the level-up panel. fbId and level are captured
	/// when the row is bound.
	/// </summary>
	private void RefreshLteFbLeftListFbItem(UIElement_lteItem element, LteFbLeftData data)
	{
		element.dinnerParty.setActive(value: false);
		element.lteLevelUp.setActive(value: false);
		element.fbLevelUp.setActive(value: false);
		element.lteUnlock.setActive(value: false);
		int fbId = data.Id;
		int level = data.ExtraData.FbLevel;
		element.Button.click = delegate
		{
			GGameC.touch.SetBuildingAndUITouchEnable(val: false);
			Singleton<LteFbControl>.Instance.FocusFb(fbId, false, delegate
			{
				GGameC.touch.SetBuildingAndUITouchEnable(val: true);
				if (level <= 0)
				{
					if (GFunctionBuildingGuideConfig.getG(fbId) != null)
					{
						HGameUI.functionBuildingGuide.Open2(true, fbId, level);
					}
					else
					{
						HGameUI.getTips().showText(GTextEnum.BuildingLevelUp_lock, default(Vector3), 1200);
					}
				}
				else
				{
					HGameUI.buildClass.Open2(true, fbId, level);
				}
			});
		};
		element.fbLevelUp.setActive(value: true);
		element.Text_fbNowLevel.setString(string.Format("{0}", level));
		element.Text_fbNextLevel.setString(string.Format("{0}", level + 1));
		GFunctionBuildingLevelUPConfig g = GFunctionBuildingLevelUPConfig.getG(fbId, level);
		GFunctionBuildingLevelUPConfig g2 = GFunctionBuildingLevelUPConfig.getG(fbId, level + 1);
		if (g != null && g2 != null)
		{
			GItemConfig g3 = GItemConfig.getG(g2.itemID);
			element.Image_icon.load(g3.icon);
			element.Image_fbLevelUpProp.setActive(value: true);
			element.Text_fbLevelUpProp.setActive(value: true);
			GItemConfig g4 = GItemConfig.getG(g.rewardItemID.key);
			if (g4 != null)
			{
				element.Image_fbLevelUpProp.load(g4.icon);
				// The bonus text shows the first positive gain in this order: reward cooldown cut,
				// heritage cooldown gain, extra reward items. For example rewardItemCD 3600 to
				// 3000 gives cdCut 600 and text "-" plus the string for 600000 ms; when no gain is
				// positive the bonus icon and text are hidden.
				int cdCut = g.rewardItemCD - g2.rewardItemCD;
				int heritageCdGain = g2.heritageCD - g.heritageCD;
				int extraItems = g2.rewardItemID.value - g.rewardItemID.value;
				if (cdCut > 0)
				{
					// Config cooldowns are in seconds and are converted to milliseconds for the
					// formatter.
					element.Text_fbLevelUpProp.setString("-" + TimeUtil.getDayOrTimeStringByMillis4(cdCut * 1000));
				}
				else if (heritageCdGain > 0)
				{
					element.Text_fbLevelUpProp.setString("-" + TimeUtil.getDayOrTimeStringByMillis4(heritageCdGain * 1000));
				}
				else if (extraItems > 0)
				{
					element.Text_fbLevelUpProp.setString($"+{extraItems}");
				}
				else
				{
					element.Image_fbLevelUpProp.setActive(value: false);
					element.Text_fbLevelUpProp.setActive(value: false);
				}
			}
			else
			{
				element.Image_fbLevelUpProp.setActive(value: false);
				element.Text_fbLevelUpProp.setActive(value: false);
			}
			element.Text_fbLevelUpItem.setString($"{hme.bag.getItemNum(g.itemID) + 1}/{g2.levelUpNeedNum}");
		}
	}

	/// <summary>
	/// Type 0 draws a room and Type 1 a building; a building row is left untouched while the
	/// resident system is open; any other type draws a dinner party.
	/// </summary>
	private void RefreshLteFbLeftListItem(UIElement_lteItem element, LteFbLeftData data)
	{
		switch (data.Type)
		{
		case 0:
			RefreshLteFbLeftListLteItem(element, data);
			break;
		case 1:
			if (Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
			{
				break;
			}
			RefreshLteFbLeftListFbItem(element, data);
			break;
		default:
			RefreshLteFbLeftListDpItem(element, data);
			break;
		}
	}

	/// <summary>
	/// Clicking focuses the room, then acts only if the player is still in LTE and not quitting: a
	/// locked room shows the lock tip, a room whose hotfix bundle is not ready shows a prompt, and
	/// otherwise the room is entered through state 6 with the room id.
	/// </summary>
	private void RefreshLteFbLeftListLteItem(UIElement_lteItem element, LteFbLeftData data)
	{
		element.dinnerParty.setActive(value: false);
		element.lteLevelUp.setActive(value: false);
		element.fbLevelUp.setActive(value: false);
		element.lteUnlock.setActive(value: false);
		int lteRoomId = data.Id;
		element.Button.click = delegate
		{
			GGameC.touch.SetBuildingAndUITouchEnable(val: false);
			Singleton<LteFbControl>.Instance.FocusRoom(data.Id, delegate
			{
				GGameC.touch.SetBuildingAndUITouchEnable(val: true);
				if (Singleton<LteFbControl>.Instance.IsInLteFb && !Singleton<LteFbControl>.Instance.IsQuitting)
				{
					if (!data.ExtraData.LteIsRoomUnlock)
					{
						HGameUI.sceneTips.OnClickLteLockedRoom(lteRoomId);
					}
					else
					{
						GPersonalAdventureRoomConfig roomConfig = GPersonalAdventureRoomConfig.getG(lteRoomId);
						if (!GameC.resourceInfo.checkDelayHotfix(roomConfig.bundleHotfixInfoID))
						{
							DelayHotfixTool.showPromptText(roomConfig.bundleHotfixInfoID);
						}
						else
						{
							string enteredKey = $"personalAdventure_{lteRoomId}";
							// An empty keep string marks a first entry; it is saved as "1" offline
							// and two first-enter analytics events are sent.
							if (string.IsNullOrEmpty(HGameC.player.hsystem.getKeepString(enteredKey)))
							{
								HGameC.player.hsystem.saveKeepStringOffLine(enteredKey, "1");
								EventTracker.Instance().Add("room_ID", lteRoomId).LogEvent("LTE_room_first_enter");
								EventTracker.Instance().Add("room_id", lteRoomId).LogEventThinkData("lte_room_first_enter");
							}
							HGameC.player.hrole.ClearPreEnterLevelFunctionId();
							Singleton<GameStateMachine>.Instance.ChangeState(6, null, lteRoomId);
						}
					}
				}
			});
		};
		GPersonalAdventureRoomConfig g = GPersonalAdventureRoomConfig.getG(lteRoomId);
		if (data.ExtraData.LteIsRoomUnlock)
		{
			element.lteLevelUp.setActive(value: true);
			int lteRoomLevel = data.ExtraData.LteRoomLevel;
			int lteLevelHave = data.ExtraData.LteLevelHave;
			int lteLevelNeed = data.ExtraData.LteLevelNeed;
			element.Text_lteNowLevel.setString($"{lteRoomLevel}");
			element.Text_lteNextLevel.setString($"{lteRoomLevel + 1}");
			element.Text_lteLevelUpItem.setString($"{lteLevelHave}/{lteLevelNeed}");
			// Below the length of levelCoin, the next level's coin reward is levelCoin[roomLevel],
			// so level 2 with a five-entry array shows levelCoin[2]. Otherwise the star gain sums
			// currencyNum from each furniture's level-up config at index roomLevel, skipping
			// furniture whose levelUpId array is too short.
			if (lteRoomLevel < g.levelCoin.Length)
			{
				element.Image_lteLevelUpCoin.setActive(value: true);
				element.Image_lteLevelUpStar.setActive(value: false);
				element.Text_lteLevelUpCoin.setString($"+{g.levelCoin[lteRoomLevel]}");
			}
			else
			{
				element.Image_lteLevelUpCoin.setActive(value: false);
				element.Image_lteLevelUpStar.setActive(value: true);
				int starGain = 0;
				int[] furnitureIds = g.furnitureIds;
				foreach (int id in furnitureIds)
				{
					GPersonalAdventureFurnitureConfig g2 = GPersonalAdventureFurnitureConfig.getG(id);
					if (g2.levelUpId.Length <= lteRoomLevel)
					{
						continue;
					}
					GPersonalAdventureLevelUPConfig g3 = GPersonalAdventureLevelUPConfig.getG(g2.levelUpId[lteRoomLevel]);
					if (g3 != null && g3.currencyNum > 0)
					{
						starGain += g3.currencyNum;
					}
				}
				element.Text_lteLevelUpStar.setString($"+{starGain}");
			}
			// The icon comes from buildId[roomLevel + 2], so buildId needs at least roomLevel + 3
			// entries.
			GBuildingItemConfig g4 = GBuildingItemConfig.getG(g.buildId[lteRoomLevel + 2]);
			element.Image_icon.load(g4.icon);
		}
		else
		{
			element.lteUnlock.setActive(value: true);
			element.Text_lteLv.setString($"Lv {g.unlockLevel}");
			// A locked room shows buildId[3] when the array has more than 3 entries, otherwise
			// buildId[2].
			if (g.buildId.Length > 3)
			{
				GBuildingItemConfig g5 = GBuildingItemConfig.getG(g.buildId[3]);
				element.Image_icon.load(g5.icon);
			}
			else
			{
				GBuildingItemConfig g6 = GBuildingItemConfig.getG(g.buildId[2]);
				element.Image_icon.load(g6.icon);
			}
		}
	}

	/// <summary>
	/// Clicking focuses the room and enters the dinner-party room only while still in LTE, not
	/// quitting, and while its activity is open. The row shows the time left until the activity
	/// ends and updates it every 1000. Binding another dinner-party row clears the earlier
	/// interval, so only the last bound row counts down.
	/// </summary>
	private void RefreshLteFbLeftListDpItem(UIElement_lteItem element, LteFbLeftData data)
	{
		element.dinnerParty.setActive(value: false);
		element.lteLevelUp.setActive(value: false);
		element.fbLevelUp.setActive(value: false);
		element.lteUnlock.setActive(value: false);
		int id = data.Id;
		GPersonalAdventureRoomConfig roomConfig = GPersonalAdventureRoomConfig.getG(id);
		element.Button.click = delegate
		{
			GGameC.touch.SetBuildingAndUITouchEnable(val: false);
			Singleton<LteFbControl>.Instance.FocusRoom(data.Id, delegate
			{
				GGameC.touch.SetBuildingAndUITouchEnable(val: true);
				if (Singleton<LteFbControl>.Instance.IsInLteFb && !Singleton<LteFbControl>.Instance.IsQuitting && roomConfig.dinnerPartyActId > 0 && HGameC.player.hactivity.isActivityOpen(roomConfig.dinnerPartyActId))
				{
					Singleton<DinnerPartyRoomControl>.Instance.EnterRoom();
				}
			});
		};
		element.dinnerParty.setActive(value: true);
		GActivityConfig g = GActivityConfig.getG(roomConfig.dinnerPartyActId);
		if (g == null)
		{
			return;
		}
		int functionID = g.functionID;
		GFunctionConfig gFunctionConfig = GFunctionConfig.getG(functionID);
		if (gFunctionConfig != null)
		{
			element.Image_icon.load(gFunctionConfig.drawIcon);
			// The end time is read once here; the interval reuses it, so the countdown ignores any
			// later change to the activity config.
			long endTime = g.endTimeT.getNextTime();
			string dayOrTimeStringByMillis = TimeUtils.getDayOrTimeStringByMillis2(endTime - DateControl.getTimeMillis());
			element.Text_dpTime.setText(dayOrTimeStringByMillis);
			if (_lteDinnerPartyInterval > 0)
			{
				TimeDriver.instance.clearInterval(_lteDinnerPartyInterval);
			}
			_lteDinnerPartyInterval = TimeDriver.instance.setInterval(delegate
			{
				long remainingMillis = endTime - DateControl.getTimeMillis();
				// On expiry the row is removed by id and the list rebound; if it is gone already,
				// the whole list is rebuilt. Either way the interval stops and the id resets to
				// -1.
				if (remainingMillis < 0)
				{
					int entryIndex = -1;
					for (int i = 0; i < _lteFbLeftDataList.Count; i++)
					{
						if (_lteFbLeftDataList[i].Id == data.Id)
						{
							entryIndex = i;
							break;
						}
					}
					if (entryIndex >= 0)
					{
						_lteFbLeftDataList.remove(entryIndex);
						RefreshLteList();
					}
					else
					{
						RefreshLteFbLeftList();
					}
					TimeDriver.instance.clearInterval(_lteDinnerPartyInterval);
					_lteDinnerPartyInterval = -1;
				}
				else
				{
					string dayOrTimeStringByMillis2 = TimeUtils.getDayOrTimeStringByMillis2(remainingMillis);
					element.Text_dpTime.setText(dayOrTimeStringByMillis2);
				}
			}, 1000);
			// The gold text uses the last score threshold in needScoreDic, picks the reward id for
			// the player's levelLevel from that threshold's section tool, and shows that reward's
			// amount of the item bound to currency 1, the last match winning, in shortened number
			// form.
			if (GDinnerPartyMainConfig.getG(functionID) != null)
			{
				IntObjectMap<SectionTool<int>> intObjectMap = GDinnerPartyMainConfig.sectionToolDic.get(functionID);
				SList<int> sList = GDinnerPartyMainConfig.needScoreDic.get(functionID);
				int lastScore = sList.get(sList.Count - 1);
				int type = intObjectMap.get(lastScore).get(hme.hrole.getHPartData().levelLevel);
				RewardConfig rewardConfig = RewardConfig.get(type);
				if (rewardConfig != null)
				{
					int value = 0;
					foreach (DIntData item in rewardConfig.items)
					{
						if (item.key == GCurrencyConfig.getG(1).bindItemID)
						{
							value = item.value;
						}
					}
					string value2 = NumberUtil.SimplifyNumberLength(value);
					element.Text_dpGold.setText(value2);
				}
			}
		}
	}

	public void RefreshLteFbRightList()
	{
	}

	/// <summary>
	/// One left-list row: Type 0 is a room, 1 a building and 2 a dinner party, and Id is the room
	/// or building id for that type.
	/// </summary>
	private class LteFbLeftData
	{
		public int Id;

		public int Type;

		public LteFbLeftExtraData ExtraData;
	}

	/// <summary>
	/// Display values read when the list is built; a row shows these snapshots rather than querying
	/// the player again when drawn.
	/// </summary>
	private class LteFbLeftExtraData
	{
		public bool LteIsRoomUnlock;

		public int LteRoomLevel;

		public int LteLevelHave;

		public int LteLevelNeed;

		public int FbLevel;
	}
}
