/*
 * Drives the battle screen of the jam-clear mini game, identified by function id 956, through the
 * JamClearActivityManager singleton. init collects the element prefabs, jam objects, clear-area
 * slots and panel tweens from the model and wires every button and player event; StartGame later
 * hands those collections to the manager to build a level. onEnter checks that the activity can
 * still be joined, then chooses between starting a level and opening the join view. Prop buttons
 * and the rescue panel both route through IsCanUse. Game-end events open the victory, defeat,
 * restart or revive flows.
 */
using System.Collections.Generic;
using DG.Tweening;
using Hotfix;
using hotfix;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HJamClearBattleUI : HGameUIBase
{
	private UIModel_jamClearBattleUI _model;

	private int thisLevel;

	public HPlayer hme = HGameC.player;

	private GMiniGameMainConfig config;

	private int _activityId;

	private System.Action rescueCallback;
	private System.Action refusalRescueCallback;

	/// <summary>
	/// Maps each element type to the template object for building a level. Jam maps to null and
	/// both bolt ends share one object. Dictionary.Add throws on a repeated key, so init can only
	/// fill this again after dispose has cleared it.
	/// </summary>
	private Dictionary<Hotfix.JamClearActivityManager.ElementType, GameObject> initObj =
		new Dictionary<Hotfix.JamClearActivityManager.ElementType, GameObject>(8);
	
	private List<GameObject> jamInitObj = new List<GameObject>(8);
	private List<Transform> clearAreaList = new List<Transform>(8);

	/// <summary>
	/// Throttles prop clicks: after an accepted click, further clicks are dropped until 500 has
	/// passed.
	/// </summary>
	private TimePassData _propTimePassData = TimePassData.createForOver(500);
	
	/// <summary>
	/// Panel tweens, in order: prop root, down, right and top; RePlayInit restarts them on every
	/// new level.
	/// </summary>
	private List<DoTweenAnchoredPosition> tween = new List<DoTweenAnchoredPosition>(8);
	
	private Dictionary<int, int> PropUseCount = new Dictionary<int, int>();

	protected override UIModel createModel()
	{
		return _model = new UIModel_jamClearBattleUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		efq = 956;
		
		_model.gmTools.setActive(false);

		_model.rebirthRoot.setActive(false);

		initObj.Add(Hotfix.JamClearActivityManager.ElementType.Empty,_model.EmptyElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.Wall,_model.WallElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.Jam,null );
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.Box,_model.BoxElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.Warehouse,_model.WarehouseElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.BoltMiddle,_model.BoltElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.BoltHead,_model.BoltHTElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.BoltTail,_model.BoltHTElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.Lock,_model.LockElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.Key,_model.KeyElement.gameObject);
		initObj.Add(Hotfix.JamClearActivityManager.ElementType.MysteryMerchant,_model.MysteryMerchantElement.gameObject);

		// Jam objects are taken in the child order of JamElementList.
		for (int i = 0; i < _model.JamElementList.transform.childCount; i++)
		{
			jamInitObj.Add(_model.JamElementList.transform.GetChild(i).gameObject);
		}

		int itemCount = _model.clearAreaItemParent.transform.childCount;
		for (int i = 0; i < itemCount; i++)
		{
			clearAreaList.Add(_model.clearAreaItemParent.transform.GetChild(i));
		}
		_model.prop1Btn.click = () =>
		{
			OnClickPropItem(1);
		};
		
		_model.prop2Btn.click = () =>
		{
			OnClickPropItem(2);
		};
		
		_model.prop3Btn.click = () =>
		{
			OnClickPropItem(3);
		};

		config = GMiniGameMainConfig.getG(956);
		
		
		_model.giftbtn.click = OnButtonGiftClick;
		
		_model.backBtn.click = OnClickBack;
		

		_model.Button_continue.click = OnClickBtnContinue;
		_model.Button_exit.click = OnClickBtnExit;
		_model.help.click = OnClickHelp;
		_model.BackRoot.setActive(false);
		
		_model.propIconRevo.click = OnClickRebirthUsePropRevoke;
		
		_model.propIconMove.click = OnClickRebirthUsePropMoveOut;
		
		//涂色模式切换
		_model.weakColorImage0.click = OnClickChangeJamViewModule;
		
		// The saved colour mode is copied into the manager here, before any level is built, so the
		// first level already uses it.
		var jamColerType = HGameC.playerSave.getBool("jamColerType");
		Singleton<JamClearActivityManager>.Instance.isColorType = jamColerType;
		
		//通关事件
		registPlayerEventListener(729, OnThreeClearEnd);
		
		registPlayerEventListener(70, OnMainBagItemChange);
		
		registPlayerEventListener(414,OnUIHide);
		//复生界面关闭事件
		_model.rebirthclose.click = OnClickRebirthBack;
		
		// Each of these objects must carry a DoTweenAnchoredPosition, or RePlayInit fails on a
		// null entry.
		tween.Add(_model.propRoot.transform.GetComponent<DoTweenAnchoredPosition>());
		tween.Add(_model.down.transform.GetComponent<DoTweenAnchoredPosition>());
		tween.Add(_model.right.transform.GetComponent<DoTweenAnchoredPosition>());
		tween.Add(_model.top.transform.GetComponent<DoTweenAnchoredPosition>());
	}

	protected override void dispose()
	{
		base.dispose();
		// The manager is torn down along with the UI, and the cached objects are released so a
		// later init can add them again.
		Singleton<JamClearActivityManager>.Instance.OnDestroy();
		initObj.Clear();
		jamInitObj.Clear();
		clearAreaList.Clear();
		tween.Clear();
	}

	protected override void onEnter()
	{
		// The mask is cleared before base.onEnter so a revive interrupted by a previous exit does
		// not leave input blocked.
		_model.mask.setActive(false);
		base.onEnter();
		_activityId = GActivityConfig.getIDByFunctionID(efq);
		// When the activity can no longer be joined, the player is told and the mini game quits
		// before any level, prop or timer state is refreshed.
		if (!hme.hactivity.checkCanJoinActivityForG(_activityId))
		{
			HGameUI.getTips().showText(GTextEnum.Activity_end, Vector3.zero, 1200);
			hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
			
			return;
		}
		// The mini game cache is reset only on the first opening of this activity.
		if (hme.hactivity.CheckIsFirstOpen(_activityId))
		{
			hme.miniGame.ResetCache(efq);
			hme.hactivity.SetIsFirstOpen(_activityId);
		}

		RushLevel();
		RushProp();
		_activityId = GActivityConfig.getIDByFunctionID(efq);
		UpdateJamViewModuleText();
		InitTime();

		int realLevel = hme.miniGame.getRealLevel(956);
		MiniGameData data = hme.miniGame.GetMiniGameData(956);
		
		var levelState= Singleton<JamClearActivityManager>.Instance.GetLevelStatue(realLevel);
		// A state of zero or below starts the saved level only if the player had already entered
		// it; states 5 and 1 resume directly; any other state opens the join view.
		if (levelState <= 0)
		{
			if (data.isEnterLevel)
			{
				StartGame();
			}
			else
			{
				OpenJoinView();
			}
		}
		else if (levelState == 5)
		{
			StartGame();
		}
		else if (levelState == 1)
		{
			//有失败记录
			StartGame();
		}
		else
		{
			OpenJoinView();
		}
		RefreshGiftRedPoint();
	}

	private void RushLevel()
	{
		thisLevel = hme.miniGame.getCurLevel(956);
		if (_model != null&&_model.levelText!=null)
		{
			// The label shows the current level, while StartGame and CheckGuide use the real
			// level.
			_model.levelText.setString("level " + thisLevel);
		}
	}


	protected override void onExit()
	{
		base.onExit();
		
		Singleton<JamClearActivityManager>.Instance.ExitLevel();
	}

	private void OnClickGmOK()
	{
		Singleton<JamClearActivityManager>.Instance.levelManager.GmSuccesss();
	}
	
	private void OnClickGmClose()
	{
		Singleton<JamClearActivityManager>.Instance.levelManager.GMLoss();
	}

	private void RushProp()
	{
		int len = _model.propRoot.transform.childCount;
		for(int i =0;i<len;i++)
		{
			var item = _model.propRoot.transform.GetChild(i);
			if (item.gameObject.name != "gift")
			{
				// The i-th child reads gameItems[i], so prop children must sit at the same
				// positions as their items in the config. The gift child is skipped but still uses
				// up an index.
				DIntData itemData = config.gameItems[i];
				int count = hme.hbag.getBagNumByItemId(itemData.value);
				// With no items in the bag, the count button is hidden and the add button is shown
				// in its place.
				item.Find("haveBtn").gameObject.SetActive(count != 0);
				item.Find("addBtn").gameObject.SetActive(count == 0);
				item.Find("haveBtn/text").GetComponent<Text>().text = count.ToString();
			}
		}
	}

	//点击道具
	private void OnClickPropItem(int index)
	{
		if (!hme.hsystem.checkOnline(true))
			return ;
		if (!_propTimePassData.isOver())
		{
			return;
		}
		_propTimePassData.reStart();
		IsCanUse(index);
	}

	private bool IsCanUse(int index)
	{
		// The 1-based index is cast straight to PropType, and the matching item id comes from the
		// config for the same index.
		System.ValueTuple<bool, Hotfix.JamClearActivityManager.UsePropErrorCode> value = Singleton<JamClearActivityManager>
			.Instance.levelManager
			.UseProp((Hotfix.JamClearActivityManager.PropType)index);
		bool isUse = value.Item1;
		Hotfix.JamClearActivityManager.UsePropErrorCode code = value.Item2;
		int itemId = GMiniGameMainConfig.GetPropItemId(efq, index);
		if (isUse)
		{
			// On success the item is removed through the bag's offline path and the use is logged
			// with result 0.
			HGameC.player.hbag.UserItemOffline(itemId);
			hme.threeClear.Log_sheep_prop_used(thisLevel, itemId, 0, efq);
		}
		else
		{
			if (code == JamClearActivityManager.UsePropErrorCode.NotEnough)
			{
				// Lacking the item opens the prop shop for that prop index instead of showing a
				// tip. This case is not logged.
				HGameUI.miniGamePropShop.show(efq, index);
				return false;
			}else if (code == JamClearActivityManager.UsePropErrorCode.UseUp)
			{
				hme.threeClear.Log_sheep_prop_used(thisLevel, itemId, 1, efq);
				HGameUI.getTips().showText(GTextEnum.Jam_item_noUse, Vector3.zero, 1200);
				return false;
			}
			else
			{
				// Any other failure is logged with result 2. Only the three codes below show a
				// tip; other codes fail silently.
				hme.threeClear.Log_sheep_prop_used(thisLevel, itemId, 2, efq);
				if (code== JamClearActivityManager.UsePropErrorCode.RevokeQueueEmpty)
				{
					HGameUI.getTips().showText(GTextEnum.Jam_item_noUse, Vector3.zero, 1200);
				}
				else if (code== JamClearActivityManager.UsePropErrorCode.EliminateAreaEmpty)
				{
					HGameUI.getTips().showText(GTextEnum.Jam_item_nomove, Vector3.zero, 1200);
				}else if (code== JamClearActivityManager.UsePropErrorCode.StorageAreaFull)
				{
					HGameUI.getTips().showText(GTextEnum.Jam_item_nomovePos, Vector3.zero, 1200);
				}
			}
			
		}
		
		return isUse;
	}

	private void CheckUseProp(object obj)
	{
		Ctrl.localLogError("CheckUseProp");
		// The message carries the prop that can rescue the player, plus the callbacks for
		// accepting or refusing the rescue. The callbacks are kept until one of the rescue buttons
		// resolves them.
		Hotfix.JamClearLevelMgr.SendMessage msg = (Hotfix.JamClearLevelMgr.SendMessage)obj;
		_model.propIconRevo.setActive(msg.targetProp == JamClearActivityManager.PropType.Revoke);
		_model.propIconMove.setActive(msg.targetProp == JamClearActivityManager.PropType.MoveOut);
		rescueCallback = msg.onClickRescue;
		refusalRescueCallback = msg.onClickRefusalRescue;
		_model.rebirthRoot.setActive(true);
		// PropType values are 1-based, so prop 2 reads gameItems[1]. This matches the indices 1
		// and 2 that the rescue buttons pass to IsCanUse.
		DIntData itemData = config.gameItems[(int)msg.targetProp - 1];
		int count = hme.hbag.getBagNumByItemId(itemData.value);
		
		// When the player owns none of the prop, the count is hidden and the add image is shown,
		// which tells them that tapping will open the shop.
		if (count <= 0)
		{
			_model.rebirthPropCount.transform.parent.gameObject.SetActive(false);
			_model.rescuePropAddImage.setActive(true);
		}
		else
		{
			_model.rebirthPropCount.transform.parent.gameObject.SetActive(true);
			_model.rescuePropAddImage.setActive(false);
			_model.rebirthPropCount.setString(count.ToString());
		}
	}

	private void OnClickRebirthBack()
	{
		// Refusing leaves the panel visible and keeps both callbacks; closing the panel is left to
		// whatever the refusal callback does.
		if (refusalRescueCallback != null)
		{
			refusalRescueCallback.Invoke();
		}
	}

	private void OnClickRebirthUsePropRevoke()
	{
		// The panel closes and the rescue runs only when the prop was used. On failure, for
		// example when the shop opens, the panel stays up. Both callbacks are cleared so a second
		// tap cannot run the rescue twice.
		if (IsCanUse(1))
		{
			_model.rebirthRoot.setActive(false);
			rescueCallback.Invoke();
			rescueCallback = null;
			refusalRescueCallback = null;
		}
	}

	private void OnClickRebirthUsePropMoveOut()
	{
		if (IsCanUse(2))
		{
			_model.rebirthRoot.setActive(false);
			rescueCallback.Invoke();
			rescueCallback = null;
			refusalRescueCallback = null;
		}
	}

	private void OnClickChangeJamViewModule()
	{
		bool colorType = Singleton<JamClearActivityManager>.Instance.GetJamViewModule();
		// The toggle is saved under the same key that init reads, so the chosen mode survives into
		// later sessions.
		Singleton<JamClearActivityManager>.Instance.isColorType = !colorType;
		HGameC.playerSave.setBool("jamColerType",!colorType);
		Singleton<JamClearActivityManager>.Instance.levelManager.ChangeJamViewModule();
		UpdateJamViewModuleText();
	}

	private void UpdateJamViewModuleText()
	{
		if(Singleton<JamClearActivityManager>.Instance.GetJamViewModule())
			_model.weakColorText.setString(GTextEnum.Jam_image_model);
		else
		{
			_model.weakColorText.setString(GTextEnum.Jam_spine_model);
		}

	}

	void OnThreeClearEnd(object obj)
	{
		MiniGameUtil.EndMiniGameParam data = (MiniGameUtil.EndMiniGameParam)obj;
		MiniGameUtil.EndType endType = data.EndType;
		// Events for other mini games share this id and are ignored.
		if (efq != data.FunctionId)
		{
			return;
		}
		MiniGameData miniGameData = hme.miniGame.GetMiniGameData(efq);
		int levelId = hme.miniGame.getRealLevel(efq);
		if (endType == MiniGameUtil.EndType.FirsWin)
		{
			GMiniGameLevelGiftConfig giftData = GMiniGameLevelGiftConfig.getG(efq, levelId);
			// A first win passes the level's first-pass reward, while a repeat win passes reward
			// 0.
			OpenVictoryPanel(miniGameData.currLevel, giftData.firstPassReward);
		}
		else if (endType == MiniGameUtil.EndType.NotFirstWin)
		{
			OpenVictoryPanel(miniGameData.currLevel, 0);
		}
		else if (endType == MiniGameUtil.EndType.Fail)
		{
			
			Singleton<JamClearActivityManager>.Instance.levelManager.ClearLocalSaveData();
			HGameUI.miniGameDefeat.OpenDefeatPane(miniGameData.currLevel);
		}
		else if (endType == MiniGameUtil.EndType.ReChallenge)
		{
			HGameUI.getTips().showText(GTextEnum.ThreeClear_resurrection, Vector3.zero, 1200);
			// Local save data is cleared before the restart so the level is rebuilt fresh rather
			// than restored.
			Singleton<JamClearActivityManager>.Instance.levelManager.ClearLocalSaveData();
			StartGame(true);
		}
		else if (endType == MiniGameUtil.EndType.Revive)
		{
			HGameUI.miniGameDefeat.hide();
			// Only a defeat of type Level revives the board; other defeat types just close the
			// defeat panel.
			if (data.DefeatType == (int)MiniGameUtil.DefeatType.Level)
			{
				ReviveGame();
			}

		}
	}
	
	void OpenVictoryPanel(int level, int rewardId)
	{
		// Touch is disabled for the 200 delay before the victory view opens, then enabled again
		// inside the callback. When that view later hides, OnUIHide opens the join view.
		GUIControl.setTouchEnabled(false, 30000);
		setTimeOut(delegate
		{
			GUIControl.setTouchEnabled(true, 30000);
			MiniGameUtil.VictoryViewParam viewParam = new MiniGameUtil.VictoryViewParam();
			viewParam.Type = 1;
			viewParam.FunctionId = efq;
			viewParam.Level = level;
			viewParam.RewardId = rewardId;
			HGameUI.miniGameVictory.show(viewParam);
		}, 200);
	}

	/// <summary>
	/// 开始游戏
	/// </summary>
	public void StartGame(bool isFirst = false)
	{
		// Does nothing when the UI is not shown, for example if a restart event arrives after
		// exit.
		if (!isShow)
			return;
		HGameUI.commonColumn.ChangeToDataById(2);
		RushLevel();
		// Adds one to the saved challenge counter for every start, restarts included.
		HGameC.playerSave.addStringValue(TriPeaks.Global.ConstData.MINI_GAME_CHALLENGE_TIMES, 1);
		// Any level already running is exited before the manager receives the UI parents, so
		// restarting rebuilds the board rather than stacking a second one.
		Singleton<JamClearActivityManager>.Instance.ExitLevel();
		Singleton<JamClearActivityManager>.Instance.OnBattleUILoaded(
			_model.levelParent.transform,initObj, jamInitObj,clearAreaList,_model.
			StorageAreaItemParent.transform);
		int realLevel = hme.miniGame.getRealLevel(956);
		Singleton<JamClearActivityManager>.Instance.EnterLevel(realLevel, isFirst);
		RePlayInit();
		CheckGuide();
	}

	private void ReviveGame()
	{
		// The mask blocks input for 1700 while the manager revives the level.
		_model.mask.setActive(true);
		Singleton<JamClearActivityManager>.Instance.ReviveGame();
		TimeDriver.instance.setTimeOut(() => { _model.mask.setActive(false); }, 1700);
	}

	private void OnMainBagItemChange(object args)
	{
		int itemId = ((int) args);
		// Props are refreshed only when the changed item is one of this game's prop items.
		for (int i = 0; i < config.gameItems.Length; i++)
		{
			if (config.gameItems[i].value==itemId)
			{
				RushProp();
				return;
			}
		}
	}
	
	public void OpenJoinView()
	{
		HGameUI.miniGameJoin.show(efq);
	}

	void InitTime()
	{
		GActivityConfig activity_config = GActivityConfig.getG(_activityId);
		if (activity_config == null)
			return;
		long now = DateControl.getTimeMillis();
		// Time left is the activity's next end time minus now in milliseconds. An end 90,000 ms
		// away gives 90000, which is rendered at once and then handed to the countdown.
		long time = (long)activity_config.endTimeT.getNextTime() - now;
		if (time <= 0)
		{
			onActivityEnd();
		}
		else
		{
			OnActivityTimeTick(time);
			initTime(time, onActivityEnd, OnActivityTimeTick);
		}
	}

	void OnActivityTimeTick(long currentTime)
	{
		string StrTime = TimeUtils.getDayOrTimeStringByMillis2(currentTime, false, true);
		_model.Text_time.setText(StrTime);
		_model.Text_giftTime.setText(StrTime);
	}
	
	protected override void onActivityEnd()
	{
		HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end);
		hme.miniGame.QuitMiniGame(hme.miniGame.HideMiniGame);
	}
	
	//礼包开门
	void OnButtonGiftClick()
	{
		// Shop type 4 is the gift entry; prop shortages open the shop with prop indices 1 to 3.
		OpenShopPanel(4);
	}

	void OpenShopPanel(int useType)
	{
		HGameUI.miniGamePropShop.show(efq,useType);
	}

	void OnUIHide(object inId)
	{
		int id = (int)inId;
		if (id == HGameUI.miniGamePropShop.id)
		{
			RefreshGiftRedPoint();
		}

		// Closing the victory view returns the player to the join view for the next level.
		if (id == HGameUI.miniGameVictory.id)
		{
			OpenJoinView();
		}
	}

	//点击返回按钮
	void OnClickBack()
	{
		_model.BackRoot.setActive(true);
	}

	void OnClickBtnContinue()
	{
		_model.BackRoot.setActive(false);
	}

	void OnClickBtnExit()
	{
		_model.BackRoot.setActive(false);
		hme.miniGame.QuitMiniGame(hide);
	}

	void OnClickHelp()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title,"",_activityId,true);
	}

	void RePlayInit()
	{
		for (int i = 0; i < tween.Count; i++)
		{
			tween[i].SetTransToStart();
			tween[i].Play();
		}
	}

	private void CheckGuide()
	{
		var realLevel = hme.miniGame.getRealLevel(956);
		// Each of levels 1 and 2 triggers its guide once. A kept flag stored after triggering
		// stops it from repeating.
		if (realLevel==1&& HGameC.player.system.getKeepInt(955002)==0) 
		{
			GameC.guide.triggerEvent(1309);
			HGameC.player.system.saveKeepInt(955002,1);
		}else if (realLevel==2&& HGameC.player.system.getKeepInt(955004)==0)
		{
			GameC.guide.triggerEvent(1310);
			HGameC.player.system.saveKeepInt(955004,1);
		}
	}

	void RefreshGiftRedPoint()
	{
		_model.red.setActive(hme.miniGame.HasGiftRedPoint(efq));
	}
	
	public override bool ShowOwnColumn()
	{
		// The UI shows its own column unless the join view is open, in which case the join view
		// decides.
		return !HGameUI.miniGameJoin.isShow || HGameUI.miniGameJoin.ShowOwnColumn();
	}
}
