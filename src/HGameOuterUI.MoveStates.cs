/*
 * Slides the lobby's panels between layouts as other windows open and close, and refreshes the
 * lobby's level button, red-point badges, currency markers and activity entries when events
 * arrive. WhenUIOpen turns a float window's configured move state into one or two changeMoveState
 * calls through showMoveByState and records the window id in curUI. WhenUIClose removes the id,
 * runs reward follow-ups and may re-apply the current window's layout. checkUI puts the lobby back
 * in the common layout only when curUI is empty, no float window remains, and neither the wait
 * timer, the _moveOuter flag, a building task nor the loading scene holds it back. Many handlers
 * cast a boxed object argument, so callers must pass an int or the matching list type.
 */
using ShineEngine;
using System;
using System.Collections.Generic;
using Game;
using Hugula;
using TriPeaks;
using TriPeaks.Configs;
using TriPeaks.Utils;
using TriPeaks.Bean;
using UnityEngine;
using com.zalsavio.mergingpuzzle.game;
using Tripeaks.Utils;
using Tripeaks.Utils.bean;
using GamePlus.Analysis;
using hotfix;
using hotfix.BattlePass;
using PlayerUtil = TriPeaks.UI.PlayerUtil;
/// <summary>
/// 主界面
/// </summary>
public partial class HGameOuterUI:HGameUIBase{
	/// <summary>
	/// Move states of HUIConfig.moveState and hMoveCtrl, in HMoveCtrl.moveToState codes. Common is the lobby layout (the
	/// stay tutorials start there); inner hides all, as in a level, and is set before a target state, as ShowCharmUI
	/// hides before the skin state (and HDecorateBuyUI sets 3 then 8); cap moves the panels out for a window from the cap.
	/// Gold shop: only gold; trips shop: star; skin: gold and star; enter level: level; create building: prosperity.
	/// Card view and nightmare enter level are codes moveToState lists no layout for, so they get its default HStateInner.
	/// </summary>
	public const int MOVE_STATE_COMMON=HMoveCtrl.HMoveCtrlState_inner;
	public const int MOVE_STATE_INNER=HMoveCtrl.HMoveCtrlState_hiden;
	public const int MOVE_STATE_CAP=HMoveCtrl.HMoveCtrlState_moveOut;
	public const int MOVE_STATE_GOLD_POP_SHOP=4;
	public const int MOVE_STATE_CARDVIEW=6;
	public const int MOVE_STATE_NIGHTMARE_ENTERLEVEL=7;
	public const int MOVE_STATE_CHANGE_SKIN=8;
	public const int MOVE_STATE_TRIPS_POP_SHOP=9;
	public const int MOVE_STATE_ENTERLEVEL=11;
	public const int MOVE_STATE_CREATE_BUILDING=13;


	/// <summary>
	/// Fires guide event 1185 only when every guard passes: an adventure is running, no building
	/// task is in progress, the lobby is shown and in the common layout, the loading scene is
	/// hidden, and the current adventure has at least one accepted task.
	/// </summary>
	void TriggerAdventureTutorial() {
		if(!AdventureControl.Instance.IsInAdventure) {
			return;
		}
		if(BuildingTaskActionController.Instance.isInTask) {
			return;
		}
		if(!this.isShow) {
			return;
		}
		if(hMoveCtrl.getCurState() != HGameOuterUI.MOVE_STATE_COMMON){
			return;
		}
		if(HGameUI.loadScene.isShow){
			return;
		}
		AdventureFunOneData adventureFunOneData = AdventureControl.Instance.CurrentData;
		if(adventureFunOneData == null) {
			return;
		}
		IntList taskList = adventureFunOneData.acceptTaskList;
		if(taskList.Count < 1) {
			return;
		}
		// Only the first accepted task is looked up. The loop overwrites _config on each pass, so
		// the item the loop visits last decides the cost check. An empty set leaves _config null
		// and no event fires.
		IntSet set = new IntSet();
		AdventureControl.Instance.FindTaskBuildingItem(GAdventureTaskConfig.getG(taskList[0]), set);
		GAdventureItemConfig _config = null;
		foreach(int itemID in set) {
			_config = GAdventureItemConfig.getG(itemID);
		}
		if(_config != null && HGameC.player.role.hasCurrency(AdventureControl.Instance.CurrentAdventureMainConfig.currencyId, (long)_config.costCurrency)) {
			GameC.guide.triggerEvent(1185);
		}
	}

    /// <summary>
    /// In the TriPeak scene this does nothing. Elsewhere it hides every panel, then switches to the
    /// skin layout.
    /// </summary>
    public void ShowCharmUI()
    {
        if (HGameC.scene.isSceneID(ConstGameScene.TriPeak))
            return;

            HideAllUI();
            changeMoveState(MOVE_STATE_CHANGE_SKIN);
    }

	/// <summary>
	/// With isOpenOutCot set, running moves are stopped and all panels hidden. Otherwise
	/// changeAllInner runs. ShowAllUIItem uses this variant.
	/// </summary>
	void PlayUIAppearExcept()
	{
		if(isOpenOutCot)
		{
			stopAllMove();
			HideAllUI();
		}else
			changeAllInner();
	}

	/// <summary>
	/// Same guard as PlayUIAppearExcept, but the non-hidden branch calls afterAllFinish. checkUI
	/// uses this variant when restoring the lobby.
	/// </summary>
	void PlayUIAppearExcept1()
	{
		if(isOpenOutCot)
		{
			stopAllMove();
			HideAllUI();
		}else
			afterAllFinish();
	}
	//停止移动
	void stopAllMove()
	{
		if(hMoveCtrl != null)
		{
			hMoveCtrl.stopAllMove();
		}
	}
	/// <summary>
	/// True only when the controller exists, is not paused, and its current state is 1 or the
	/// common layout. A missing controller gives false.
	/// </summary>
	public bool NeedMoveOuter()
	{
		if(hMoveCtrl != null && hMoveCtrl.Pause)
		{
			return false;
		}
		
		if(hMoveCtrl != null)
		{
			int curState = hMoveCtrl.getCurState();
			if(curState == 1 || curState == HGameOuterUI.MOVE_STATE_COMMON)
			{
				return true;
			}
		}
		return false;
	}
	
	public void MoveCtrlPause(bool isPause) {
		if(hMoveCtrl == null) {
			return;
		}
		hMoveCtrl.pause(isPause);
	}
	//由主cap打开界面
	void OnGameOuterUIMoveOuter()
	{
		if(hMoveCtrl == null || hMoveCtrl.getCurState() == HGameOuterUI.MOVE_STATE_CAP)
		{
			return;
		}
		
		// _moveOuter makes checkUI return early, so the lobby layout is not restored while the cap
		// move is still animating.
		_moveOuter = true;
		changeMoveState(HGameOuterUI.MOVE_STATE_CAP);
		// Clearing the pending timeout before setting a new one means each call restarts the full
		// GGlobal.moveItemDuration window instead of letting an earlier timer end it.
		if(_moveOuterTimeOut != 0)
		{
			clearTimeOut(_moveOuterTimeOut);
		}
		
		_moveOuterTimeOut = setTimeOut(()=>{
			_moveOuter = false;
		},GGlobal.moveItemDuration);
	}

	/// <summary>
	/// InId is a boxed int window id. Windows that are not float windows, or whose moveState is 1,
	/// leave the panels alone and are not added to curUI.
	/// </summary>
	void WhenUIOpen(object InId)
	{
		int _uid = (int)InId;
		HUIConfig uiData = HUIConfig.getH(_uid);

		
		if(!uiData.isFloatWin)
		{
			return;
		}
		if(uiData.moveState == 1)
		{
			return;
		}
		showMoveByState(uiData);
		// Recording the id keeps checkUI from restoring the lobby until this window's close
		// removes it again.
		AddCurUI(_uid);
		
		if(NightmareAdCampaignUtil.Instance.CheckIsFirstTriggerStatus()){
			NightmareAdCampaignUtil.Instance.CloseHighLight();
		}
	}

	/// <summary>
	/// Turns a window's configured move state into controller calls. Most targets first pass
	/// through the hidden layout. Codes not listed here fall to the cap layout.
	/// </summary>
	void showMoveByState(HUIConfig uiData)
	{
		switch(uiData.moveState) 
		{
		case MOVE_STATE_CHANGE_SKIN:
			// For the two skin-purchase windows the skin layout is applied only in task mode.
			// Otherwise they leave every panel hidden.
			if(uiData.id == (HGameUI.buySkin as UILogicBase).id || uiData.id == (HGameUI.dlcBuySkin as UILogicBase).id)
            {
				if(HGameUI.buySkin.isTaskMode() || HGameUI.dlcBuySkin.isTaskMode())
				{
					changeMoveState(MOVE_STATE_INNER);
					changeMoveState(MOVE_STATE_CHANGE_SKIN);
				}
				else
				{
					changeMoveState(MOVE_STATE_INNER);
				}
			}
			else
			{
				changeMoveState(MOVE_STATE_INNER);
				changeMoveState(MOVE_STATE_CHANGE_SKIN);
			}
			break;
		
		case MOVE_STATE_TRIPS_POP_SHOP:
		case MOVE_STATE_GOLD_POP_SHOP:
		case MOVE_STATE_CARDVIEW:
		case MOVE_STATE_NIGHTMARE_ENTERLEVEL:
		case HGameOuterUI.MOVE_STATE_ENTERLEVEL:
			changeMoveState(MOVE_STATE_INNER);
			changeMoveState(uiData.moveState);
			break;
		// The common layout needs no hidden step first.
		case MOVE_STATE_COMMON:
			changeMoveState(uiData.moveState);
			break;
		default:
			changeMoveState(MOVE_STATE_CAP);
			break;
		}
	}

	/// <summary>
	/// A null curUI is ignored, and duplicate ids are skipped, so curUI never lists the same window
	/// twice.
	/// </summary>
	void AddCurUI(int uiId) {
		if(curUI == null) {
			return;
		}
		
		if(curUI.Contains(uiId)) {
			return;
		}
		
		curUI.Add(uiId);
	}

	public void ClearCurUi()
	{
		curUI.Clear();
	}

	/// <summary>
	/// The error window is ignored entirely. Every other id, the in-level page included, goes
	/// through OnRewardClose before anything else.
	/// </summary>
	void WhenUIClose(object InId)
	{
		
		int _uid = (int)InId;
		
		if(_uid == (HGameUI.error as UILogicBase).id)
		{
			return;
		}
		OnRewardClose(_uid);
		
		// The in-level page returns before its id is removed from curUI.
		if(_uid == (HGameUI.gameInner as UILogicBase).id)
		{
			//关闭内页的时候不刷新
			return;
		}
		if(curUI.Contains(_uid)){
			curUI.Remove(_uid);
		}
		// During a building task, or while the wait timer started by WaitUIAppear is still
		// running, the close only updates curUI and reward handling. No layout or pop-up work
		// happens.
		if(BuildingTaskActionController.Instance.isInTask) 
		{
			return;
		}
		
		if(!_needWaitTimePassData.isOver())
		{
			return;
		}
		
		// When alert2 closes over another window, WhenUIOpen re-applies that window's layout and
		// adds it to curUI again. With no window left, the scroll activity is refreshed, the inner
		// layout is applied, and the rest of this method is skipped.
		if(_uid == (HGameUI.alert2 as UILogicBase).id)
		{
			WinData win = WinManager.Instance.CurrentWin;
			if(win != null)
			{
				WhenUIOpen(win.winId);
				return;
			}
			RefScrollActivity();
			changeAllInner();
			return;
		}
		else if(_uid == (HGameUI.awesomeItem as UILogicBase).id)
		{
			ShowCurrentMoveState();
		}

		else if (_uid == (HGameUI.activityImageHelp2 as UILogicBase).id
                || _uid == (HGameUI.activityImageHelp as UILogicBase).id
                || _uid == (HGameUI.starDetail as UILogicBase).id )
        {
            ShowCurrentMoveState();
        }
            else if(_uid == (HGameUI.userPortrait as UILogicBase).id
				|| _uid == (HGameUI.toResetName as UILogicBase).id 
				|| _uid == (HGameUI.functionGroupSetSkin as UILogicBase).id
				|| _uid == (HGameUI.alertCover as UILogicBase).id
				|| _uid == (HGameUI.awesomeSkin as UILogicBase).id )
        {
            ShowCurrentMoveState();
        }
		

		CheckShowLimitGift(_uid);
		// A pending air-balloon reward takes precedence over the card-collect, jewel-merge and
		// dinner-party end actions. Those run only when no float window is open.
		if(HGameC.player.airBalloon.HasReward())
		{
			winPopCloseUI();
		}
		else
		{
			if(!WinManager.Instance.HaveFloatWindow())
			{
				CheckCardCollectEndAction();
				CheckJewelMergeEndAction();
				CheckDinnerPartyMergeEndAction();
			}
		}

		// In either battle-pass state, closing the shop or awesomeItem hides all panels and
		// checkUI is not called. In other states checkUI may bring the lobby back.
		if(GameStateMachine.Instance.CurrentState == GameState.BattlePass || GameStateMachine.Instance.CurrentState == GameState.BattlePassPro){
			if(_uid == (HGameUI.shop as UILogicBase).id || _uid == (HGameUI.awesomeItem as UILogicBase).id) {
				HGameUI.gameOuter.HideAllUI();
			}
		}else{
			checkUI();
		}
		
		
	}

	/// <summary>
	/// Re-applies a layout only when the controller's state differs from the one configured. The
	/// current WinManager window wins. The debris exchange shop is used only when there is no
	/// current window and it is visible.
	/// </summary>
	void ShowCurrentMoveState()
	{
		WinData win = WinManager.Instance.CurrentWin;
		if(win != null)
		{
			HUIConfig uiData = HUIConfig.getH(win.winId);
			if(hMoveCtrl != null && hMoveCtrl.getCurState() != uiData.moveState)
			{
				showMoveByState(uiData);
			}
		}
		else if((HGameUI.debrisExchangeShop as UILogicBase).isShow)
		{
			HUIConfig debrisExchangeShopData = HUIConfig.getH((HGameUI.debrisExchangeShop as UILogicBase).id);
			if(hMoveCtrl != null && hMoveCtrl.getCurState() != debrisExchangeShopData.moveState)
			{
				showMoveByState(debrisExchangeShopData);
			}
		}
	}

	/// <summary>
	/// Closing awesomeItem always checks the card-collect pack first. The skin follow-up below runs
	/// only with a positive awesomeSkinId, outside DLC, and not after a limited-time purchase.
	/// </summary>
	void OnRewardClose(int uid) {
		if(uid == (HGameUI.awesomeItem as UILogicBase).id)
		{
			CheckCardCollectOpenPack();
		}
		if(PlayerUtil.fromLimitedBuy)
		{
			return;
		}
		if(PlayerUtil.awesomeSkinId <= 0)
		{
			return;
		}
		if(DlcControl.Instance.isInDlc)
		{
			return;
		}
		if(uid == (HGameUI.awesomeItem as UILogicBase).id ||
		uid == (HGameUI.awesomeSkin as UILogicBase).id || uid == (HGameUI.awesomeItemSimple as UILogicBase).id)
		{
			GBuildingItemConfig buildingItemConfig = GBuildingItemConfig.getG(PlayerUtil.awesomeSkinId);
			GBuildingMainConfig gMainConfig = GBuildingMainConfig.getG(buildingItemConfig.roomId);
			bool have = hme.building.IsGroupUnLock(buildingItemConfig.roomId, buildingItemConfig.itemIndex);
			// Room type 3, or a group that is not unlocked, takes the function-building path
			// instead of opening the skin purchase.
			if(gMainConfig != null && gMainConfig.roomType != 3 && have)
			{
				// All windows close first, and buySkin opens on a later tick through callLater.
				// awesomeSkinId is reset to 0 only when buySkin finishes hiding.
				WinManager.Instance.CloseAll();
				TimeDriver.instance.callLater(()=>{
					PlayerUtil.skinSource = 3;
					HGameUI.buySkin.UnlockingBuildingSkin(buildingItemConfig.id);
					HGameUI.buySkin.Open(true, -1, buildingItemConfig.roomId, buildingItemConfig.itemIndex, buildingItemConfig.id);
					(HGameUI.buySkin as UILogicBase).addHideOverCall(()=>{
						PlayerUtil.awesomeSkinId = 0;
					});
				});
			}
			else
			{
				GBuildingItemGroupConfig buildingItemGroupConfig = GBuildingItemGroupConfig.getG(buildingItemConfig.roomId, buildingItemConfig.itemIndex);
				if(buildingItemGroupConfig != null && buildingItemGroupConfig.functionID.Length>0)
				{
					// functionID and functionType are paired by index. An id with no matching type
					// entry is skipped.
					for(int i = 0; i < buildingItemGroupConfig.functionID.Length; i++)
					{
						int functionId = buildingItemGroupConfig.functionID[i];
						if(i < buildingItemGroupConfig.functionType.Length)
						{
							int functionType = buildingItemGroupConfig.functionType[i];
							GFunctionBuildingConfig gFunction = GFunctionBuildingConfig.getG(functionId, functionType);
							if(gFunction != null)
							{
								// Only function 426 acts here. Its building is found through the
								// config with type 0, the camera moves there, and once the move
								// completes the build is shown and its create animation plays. If
								// no entry matches, awesomeSkinId stays set.
								if(gFunction.id == 426)
								{
									//如果是展示柜，就移动到对应的大块
									GFunctionBuildingConfig askConifg = GFunctionBuildingConfig.getG(gFunction.id, 0);
									GBuildingItemConfig gitemConfig = GBuildingItemConfig.getG(askConifg.buildID);
									BuildItemEntity itemEntity = BuildNewControl.Instance.GetBuildEntityByGroupAndRoomId(askConifg.roomID, gitemConfig.itemIndex);
									CameraMoveControl.Instance.MoveToSceneTargetPosition(itemEntity.transform.position, ()=>{
										BuildEntityFunctionManager.Instance.ShowTargetBuild(gFunction.id, 0);
										BuildAnimControl.Instance.Play(itemEntity.gameObject,itemEntity.buildingItemConfig.createAnimId);
									});
									PlayerUtil.awesomeSkinId = 0;
								}
							}
						}
						
						
					}
				}
				
			}
		}
	}

	/// <summary>
	/// Restarts the wait timer, which blocks checkUI and most of WhenUIClose. It then hides all
	/// panels and schedules CheckUICount after InTime. A pending earlier timer is cleared first, so
	/// only the latest call fires.
	/// </summary>
	public void WaitUIAppear(int InTime)
	{
		_needWaitTimePassData.reStart();
		HideAllUI();
		if(waitAppearTag > 0)
		{
			clearTimeOut(waitAppearTag);
		}
		waitAppearTag = setTimeOut(CheckUICount,InTime);
	}
	
	public void CheckUICount()
	{
		// RefreshWaitTask with its default false calls fullTime on the wait timer before checkUI,
		// which returns early unless that timer reports isOver.
		RefreshWaitTask();
		checkUI();
	}

	/// <summary>
	/// The tick value is not used. Each tick simply re-runs checkUI.
	/// </summary>
	public void CheckUICountTick(int tick)
	{
		checkUI();
	}
	
	/// <summary>
	/// The lobby returns to the common layout only when it is shown and initialised, the loading
	/// scene is hidden, there is no building task, the wait timer is over, no cap move is in
	/// flight, curUI is empty, no float window is open, and the state is not already common.
	/// </summary>
	void checkUI()
	{
		if(HGameUI.loadScene.isShow){
			return;
		}
		if(BuildingTaskActionController.Instance.isInTask || !isShowAndInited)
		{
			return;
		}

		if(!_needWaitTimePassData.isOver())
		{
			return;
		}

		if(_moveOuter)
		{
			return;
		}

		bool haveFloat = WinManager.Instance.HaveFloatWindow();
		//是否处于顶层的ui
		if(curUI!=null && curUI.Count == 0 && !haveFloat && hMoveCtrl != null && hMoveCtrl.getCurState() != MOVE_STATE_COMMON) 
		{
			PlayUIAppearExcept1();
			
			// The follow-ups run only on the call that actually restores the lobby, not on every
			// check.
			if(hme.funEventGroup.showPreAction)
			{
				openEvent();
			}
			CheckBeatBossAction();
			HGameC.scene.CheckGameToHallWinPop();
		}
		
	}

	/// <summary>
	/// true restarts the wait timer so later layout restores are held back. false calls fullTime on
	/// it instead.
	/// </summary>
	public void RefreshWaitTask(bool isShow = false)
	{
		if(isShow)
		{
			_needWaitTimePassData.reStart();
			return;
		}
		_needWaitTimePassData.fullTime();
	}

	/// <summary>
	/// Passes through the hidden and skin layouts before the create-building one, in that order.
	/// </summary>
	public void ShowFunctionGroupOpen(){
		changeMoveState(MOVE_STATE_INNER);
		changeMoveState(MOVE_STATE_CHANGE_SKIN);
		changeMoveState(MOVE_STATE_CREATE_BUILDING);

	}
	
	public void ShowAllUIItem() { 
		PlayUIAppearExcept();
	}
	
	/// <summary>
	/// Does nothing in the TriPeak scene. With no auto-bundle map it returns before manual bundles
	/// are read.
	/// </summary>
	private void OnRefreshBundle(object args){

		if(HGameC.scene.isSceneID(ConstGameScene.TriPeak))
		{
			return;
		}
		
		Debug.LogWarning("下一次bundle倒计时 \n"+hme.bundle.getHPartData().nextAutoBundleTime);

		IntLongMap bundleMap = hme.bundle.getHPartData().autoBundleLvs;
		if(bundleMap == null)
		{
			//没有bundle
			return;
		}

		SList<ManuBundleData> manuBundleList = hme.bundle.getHPartData().manuBundleLvs;

		List<BundleData> bds = new List<BundleData>();
		// Each map entry is keyed by bundle config id, and its value becomes the end time. These
		// auto bundles are added with type 1 before any manual ones.
		bundleMap.forEach((int k, long v) => 
        { 
            var bundleConfig = GBundleConfig.getG(k);
			var gAutoBundleData = GAutoBundleConfig.getG(bundleConfig.id);
			BundleData data = new BundleData
			{
				id = k,
				type = 1,
				endTime = v,
				goodId = gAutoBundleData.productId,
				discIos = bundleConfig.discIos,
                discAndroid = bundleConfig.discAndroid,
                rewardId = bundleConfig.rewardID,
                coinShopId = bundleConfig.coinShopId,
                isRealCoin = bundleConfig.isRealCoin,
			};
			bds.Add(data);
        });

		manuBundleList.forEach((ManuBundleData x) =>
		{
			   // Manual bundles are type 2 and end at startTime plus countDown, for example 1000 +
			   // 600 = 1600. They carry no coin-shop id and isRealCoin false.
			   BundleData data = new BundleData
			   {
                   id = x.id,
                   type = 2,
				   endTime = x.startTime + x.countDown,
				   goodId = x.goodID,
                   discIos = x.discIos,
                   discAndroid = x.discAndroid,
                   rewardId = x.rewardID,
                   coinShopId = 0,
                   isRealCoin = false,
			   };
			   bds.Add(data);
        });
        
		BundleUtil.Instance.Init(bds);
		BundleUtil.Instance.OpenBundleWin();
	}

	/// <summary>
	/// Refreshes every lobby badge once on entry. RedPointCallback later refreshes only the badge
	/// for the key that changed.
	/// </summary>
	void onEnterRefreshRed(){
		RefreshFuncGroupRedPoint();
		RefreshFavorRedPoint();
		RefreshFavorNewRedPoint();
		RefreshWardRobeRedPoint();
		RefreshPVESubmitPropRedPoint();
		RefreshDlcRedPoint();
		RefreshDecorateRedPoint();
		RushCommUnityRedPoint();
		RefreshSubGameRedPoint();
		gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_38, true);
		gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_412, true);
		gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_484, true);
		gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_561, true);
	}
	
	/// <summary>
	/// Dispatches on a boxed int red-point key. A null argument and keys not listed are ignored,
	/// and the carousel key is accepted but does nothing.
	/// </summary>
	void RedPointCallback(object obj){
		if(obj == null){
			return;
		}
			switch((int)obj){
				case RedPointCheck.Key_FUNC_GROUP:
				RefreshFuncGroupRedPoint();
				break;
				case RedPointCheck.Key_FAVOR:
				RefreshFavorRedPoint();
				break;
				case RedPointCheck.Key_FRIEND_FAVOR:{
				gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_38, true);
				break;
				}
				case RedPointCheck.Key_WARDROBE:
				RefreshWardRobeRedPoint();
				break;
				case RedPointCheck.Key_FAVOR_NEW:{
				RefreshFavorNewRedPoint();
				break;
				}
				case RedPointCheck.Key_FRIEND_HELP:{
				gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_412, true);
				break;
				}
				case RedPointCheck.Key_BUILDING_DLC:
				RefreshDlcRedPoint();
				break;
				case 53:
				case 54:
				gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_47, true);
				break;
				case RedPointCheck.Key_DECORATE_STAND:
				RefreshDecorateRedPoint();
				break;
				case RedPointCheck.Key_TASK_HALL:
				RefreshTaskRedPoint();
				break;
				case RedPointCheck.Key_BP:{
				RefreshBattlePass();
				break;
				}
				case RedPointCheck.Key_COLLECT_CAROUSEL:
				break;
				case 49:
				case 63:
				case 72:
				case 73:
				gameOuterActivity.refreshRightGroup();
				break;
				case RedPointCheck.Key_PIG_ACTIVITY_26:{
				RushCommUnityRedPoint();
				break;
				}
				case RedPointCheck.Key_MINIGAME:{
				RefreshSubGameRedPoint();
				break;
				}
				case 92:
				gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_484, true);
				break;
				case RedPointCheck.Key_MermaidPass:
				gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_489, true);
				break;
				case 100:
				gameOuterActivity.RefreshLeftRedPoint(511, true);
				break;
				case 113:
				gameOuterActivity.RefreshLeftRedPoint(537, true);
				break;
				case RedPointCheck.Key_Ath:
				_battlePassProGameOuterView.RefreshBattlePass();
				break;
				case RedPointCheck.Key_NewCity:
				gameOuterActivity.RefreshNewTownEntry();
				break;
				case RedPointCheck.KEY_LUCKY_BEE:
				gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_546, true);
				break;
				case RedPointCheck.KEY_HELP_LUCKY_BEE:
				gameOuterActivity.RefreshLeftRedPoint(GFunEventConfig.FUNC_ID_556, true);
				break;
				// These keys refresh the left activity badges with -1 and false. The long list
				// below uses -1 and true.
				case 105:
				case 106:
				case 110:
				gameOuterActivity.RefreshLeftRedPoint(-1, false);
				break;
				case 38:
				case 50:
				case 56:
				case 65:
				case 66:
				case 67:
				case 69:
				case 70:
				case 71:
				case 74:
				case 75:
				case 76:
				case 77:
				case 78:
				case 79:
				case 80:
				case 81:
				case 83:
				case 84:
				case 85:
				case 86:
				case 87:
				case 88:
				case 93:
				case 95:
				case 96:
				case 97:
				case 98:
				case 99:
				case 101:
				case 102:
				case 103:
				case 104:
				case 107:
				case 111:
				case 117:
				case 120:
				case 121:
				gameOuterActivity.RefreshLeftRedPoint(-1, true);
				break;
		}
	}

	/// <summary>
	/// Inside DLC, the DLC building-task availability decides the task badge. Otherwise the main
	/// building's does.
	/// </summary>
	void RefreshTaskRedPoint(){
		bool isRed = false;
		if(DlcControl.Instance.isInDlc)
		{
			isRed = DlcControl.Instance.buildingDlcTaskAvaliable();
		}
		else
			isRed = hme.building.buildingTaskAvaliable();
		_model.task_red.setActive(isRed);
	}

	void RefreshFavorRedPoint(){
		bool isRed = HGameC.redPoint.get(RedPointCheck.Key_FAVOR)>0;
		_model.bottomGroup_Node_favor.Image_red.setActive(isRed);
	}
	/// <summary>
	/// Recomputes the new-favor count in the red-point store. The marker is hidden regardless of
	/// the count.
	/// </summary>
	void RefreshFavorNewRedPoint(){
		HGameC.redPoint.refreshOne(RedPointCheck.Key_FAVOR_NEW);
		int num = HGameC.redPoint.get(RedPointCheck.Key_FAVOR_NEW);
		_model.favor_new.setActive(false);
	}
	void RefreshWardRobeRedPoint(){
		bool isRed = HGameC.redPoint.get(RedPointCheck.Key_WARDROBE)>0;
		_model.bottomGroup_Node_skin.Image_red.setActive(isRed);
	}
	void RefreshDlcRedPoint(){
		bool isRed = HGameC.redPoint.get(RedPointCheck.Key_BUILDING_DLC) > 0;
		_model.bottomGroup_Node_dlc.Image_red.setActive(isRed);
	}
	void RefreshSubGameRedPoint() {
		bool isRed = HGameC.redPoint.get(RedPointCheck.Key_MINIGAME) > 0;
		_model.Node_campaign.Image_red.setActive(isRed);
	}
	/// <summary>
	/// Inside DLC the open button's badge follows the DLC building key instead of the
	/// function-group key.
	/// </summary>
	void RefreshFuncGroupRedPoint(){
		int num = 0;
		if(DlcControl.Instance.isInDlc)
		{
			num = HGameC.redPoint.get(RedPointCheck.Key_BUILDING_DLC);
		}
		else
		{
			num = HGameC.redPoint.get(RedPointCheck.Key_FUNC_GROUP);
		}
		_model.Button_open_red.setActive(num > 0);
	}

	/// <summary>
	/// Only updates the stored PVE and PVP prop counts. No node is toggled here.
	/// </summary>
	void RefreshPVESubmitPropRedPoint(){
		HGameC.redPoint.refreshOne(RedPointCheck.Key_PVE_PROP);
		HGameC.redPoint.refreshOne(RedPointCheck.Key_PVP_PROP);
	}

	void RefreshDecorateRedPoint(){
		bool isRed = HGameC.redPoint.get(RedPointCheck.Key_DECORATE_STAND)>0;
		_model.bottomGroup_Node_decorate.Image_red.setActive(isRed);
	}

	void initLevelPart()
	{
		gameLevel = hme.hrole.getNormalLeveLevel();
		_model.Level_root.setActive(true);
		RefreshLevelText();
	}
	
	/// <summary>
	/// lv must be a boxed int. The buff icon is refreshed alongside the level text.
	/// </summary>
	void OnGameLevelRefresh(object lv)
	{
		gameLevel = (int)lv;
		RefreshLevelText();
		refreshBuffIcon();
	}

	void OnRefreshMultiCoreLevel() {
		RefreshLevelText();
	}
		
	void RefreshLevelText()
	{
		// The effect shows while gameLevel is at or below GGlobal.level_btn_eff_level: with a
		// threshold of 10, level 8 shows it and level 11 hides it. The multi-core and nightmare
		// branches below override this.
		_model.Level_root_texiao.setActive(gameLevel <= GGlobal.level_btn_eff_level);

		// While a multi-core function is active, its own level and max flag replace the normal
		// ones and the rest is skipped.
		if(hme.multiCore.GetCurrFuncId() > 0) {
			RefreshMultiCoreLevel();
			return;
		}

		// A pending nightmare level turns the play button into a claim button. The streak, effect
		// and max markers are hidden.
		if(CardConditionUtil.Instance.hasNightmareLevel()) {
			_model.Level_root_Button_play.setTextString("Receive award");
			_model.Level_root_winst.setActive(false);
			_model.Image_winst.setActive(false);
			_model.Level_root_texiao.setActive(false);
			_model.Level_root_Image_play.load(LEVEL_PLAY_NORMAL_ICON);
			_model.Level_root_max.setActive(false);
			return;
		}
		
		if( hme.hrole.isRealMaxLevel())
		{
			_model.Level_root_max.setActive(true);
		}
		else
		{
			_model.Level_root_max.setActive(false);
		}

		_model.Level_root_Button_play.setTextString(gameLevel.ToString());
		RefreshWinst();

			_model.Level_root_Image_play.load(LEVEL_PLAY_NORMAL_ICON);
	}

	/// <summary>
	/// Here the effect follows the max flag, not the level threshold: it shows whenever the
	/// multi-core level is not at max.
	/// </summary>
	void RefreshMultiCoreLevel() {
		RefreshWinst();

		bool ists = hme.multiCore.isRealMaxLevel();
		_model.Level_root_max.setActive(ists);
		_model.Level_root_texiao.setActive(!ists);
		int lv = hme.multiCore.getNormalLeveLevel();
		_model.Level_root_Button_play.setTextString(lv.ToString());

			_model.Level_root_Image_play.load(LEVEL_PLAY_NORMAL_ICON);
	}

	/// <summary>
	/// Activity 445 is checked before activity 29. The streak icon shows whenever either can be
	/// joined. Its red mark shows only when the stored winning streak is at least 1.
	/// </summary>
	void RefreshWinst()
	{
		bool isShowImageWInst = false;
		bool isShowRedPint = false;
		if(hme.hactivity.checkCanJoinActivityForHasJoin(ConstGameOuterActivityType.TYPE_445,false,true))
		{
			isShowImageWInst = true;
			WinningStreakRankData winningStreakRankData = hme.winningStreakRank.getHPartData().funcDataMap[541];
			if(winningStreakRankData != null)
				isShowRedPint = winningStreakRankData.winningStreakNum >= 1;
		}
		else if(hme.hactivity.checkCanJoinActivityForHasJoin(ConstGameOuterActivityType.TYPE_29,false,true))
		{
			isShowImageWInst = true;
			int functionID = (int)GActivityConfig.getG(ConstGameOuterActivityType.TYPE_29).functionID;
			BuildingGroupSkinData buildingGroupSkinData = hme.buildingGroupSkin.getBuildingGroupSkinData(functionID);
			if(buildingGroupSkinData != null)
				isShowRedPint = buildingGroupSkinData.winningStreakNum >= 1;
		}
		_model.Level_root_winst.setActive(isShowRedPint);
		_model.Image_winst.setActive(isShowImageWInst);
	}
	
	//gm要求 测试的时候直接出去
	public void OnPlayClickToOut()
	{
		// Acts only when the lobby is shown and initialised and auto-play of the main level is on.
		// All windows close on the 1500 timer and play is clicked on the 2500 one, so the close
		// always runs first.
		if(!isShowAndInited)
		{
			return;
		}
		if(BaseSetting.useAutoPlayMainLevel){
			setTimeOut(()=>{
				WinManager.Instance.CloseAll();
			},1500);

			setTimeOut(()=>{
				OnPlayClick();
			},2500);
		}
        
	}

	void OnPlayClick()
	{
		
		// The guide event and the open animation run on every click. Only the level entry itself
		// is gated by the task-action check and the levelPassData cooldown.
		GameC.guide.triggerEvent(ConstGuideEvent.LEVEL_1028,"onClickMultiCoreLevel");
		if(BuildingTaskActionController.Instance.isInTaskActionID(1000))
		{
			return;
		}
		PlayOpenAnim(DayliFlyType.Prop);
		// levelPassData works as a click cooldown. A click before it is over does not reach
		// ShowPlay, and a successful click restarts it.
		if(!levelPassData.isOver())
		{
			return;
		}

		levelPassData.reStart();
		PlayerUtil.enter_level_position = 1;//从主页进进入，不含尽头特殊关
		ShowPlay();
	}
	/// <summary>
	/// 进入主页面过关，不使用动画直接进入
	/// </summary>
	/// <param name="isSub"></param>
	/// <param name="args"></param>
	public void ShowPlay(bool isSub = false, object[] args = null)
    {
		// A pending nightmare level opens the nightmare entry instead. At max level, in whichever
		// mode is active, only a tip shows and no level page opens.
		if(CardConditionUtil.Instance.hasNightmareLevel()) {
			HGameUI.nightmareEnterLevel.Open(isSub);
			return;
		}
		bool isMax = false;
		if(hme.multiCore.GetCurrFuncId() > 0) {
			isMax = hme.multiCore.isRealMaxLevel();
		} else {
			isMax = hme.hrole.isRealMaxLevel();
		}
		
		if(isMax)
		{
			HGameUI.getTips().showText(GTextEnum.Level_max_tips, new Vector3(), 1200);
			return;
		}
		
		HGameC.tutorial.func_ShowOrHideUIByName("", false);
		//直接显示过关场景
		HGameUI.enterLevel.Open(isSub, args);
	}
	
	
	void OnServerPurchased(object datas)
	{
		// datas must be a ChargeResultData. A failed-order event is logged only after the player
		// clicked a failed charge. The adventure view is then given the result.
		ChargeResultData chargeResultData = (ChargeResultData)datas;
		if(PlayerUtil.failChargeClicked){
			EventTracker.Instance().Add("Id",chargeResultData.goodId + "").Add("Result",chargeResultData.isValid + "").LogEvent("finish_fail_order");
		}
		GameC.redPoint.refreshOne(48);

		if(_adventure != null)
		{
			_adventure.OnBuyResult(datas);
		}
	}
	#region event

	
	/// <summary>
	/// Does nothing until the lobby is shown and initialised. A null argument refreshes every
	/// currency-driven badge and returns before the excavate scan. An int argument refreshes only
	/// what depends on that currency.
	/// </summary>
	public void RefreshCurrency(object args)
	{
		if(!isShow || !inited)
		{
			return;
		}
		if(args == null) {
			RefreshCloverSpin();
			if(AdventureControl.Instance.IsInAdventure && _adventure.IsReady) {
				_adventure.RefreshCurrency();
			}
			HGameC.redPoint.refreshOne(64);
			HGameC.redPoint.refreshOne(RedPointCheck.Key_MEDAL_SHOP);
			HGameC.redPoint.refreshOne(88);
			HGameC.redPoint.refreshOne(102);
			HGameC.redPoint.refreshOne(104);
			HGameC.redPoint.refreshOne(107);
			HGameC.redPoint.refreshOne(111);
			return;
		}

		int type = (int) args;
		switch (type) {
			case EnumCurrency.STAR:
				RefreshTaskRedPoint();
				
				// On a star change the clover spin waits until the player's delayed star refresh
				// is over, while the task badge updates at once.
				if(hme.hrole.delayRefreshStar.isOver())
				{
					RefreshCloverSpin();
				}
				break;
			case EnumCurrency.SPIN_SHOP:
				HGameC.redPoint.refreshOne(RedPointCheck.Key_MEDAL_SHOP);
				break;
			case EnumCurrency.ACORN:
				HGameC.redPoint.refreshOne(111);
				break;
			case EnumCurrency.BEE_ENERGY:
				HGameC.redPoint.refreshOne(120);
				break;
			default:
			{
				// Any other currency matters here only when it is the running adventure's
				// currency.
				if(AdventureControl.Instance.IsInAdventure && (type == AdventureControl.Instance.CurrentAdventureMainConfig.currencyId)) {
					HGameC.redPoint.refreshOne(88);
					HGameC.redPoint.refreshOne(102);
					if(_adventure.IsReady) {
						_adventure.RefreshCurrency();
					}
				}
				break;
			}
		}

		// Each excavate config whose energy currency matches triggers a refresh of badge 107, so
		// several matches refresh it several times.
		GExcavateRewardMainConfig.getGDic().forEachValue((GExcavateRewardMainConfig data)=>{
			if(data.energyCurrency == type)
			{
				HGameC.redPoint.refreshOne(107);
			}
		});
	}

	/// <summary>
	/// Only star and energy changes touch the buff discount display.
	/// </summary>
	void onChangeCurrencyBuff(object obj){
		int type = (int)obj;
		if(type == EnumCurrency.STAR || type == EnumCurrency.ENERGY){
			refreshBuffDiscount();
		}
	}
	//更新公告
	void OnAnnouce(object args)
	{
		// args must be the announcement list. It is passed to the announcement window as is.
		SList<AnnounceData> list = (SList<AnnounceData>)args;
		HGameUI.announcement.Open2(false, list);
	}
	//皮肤解锁
	void UnlockSkin(object args)
	{}

	void SubStatusChange() {
		
	}

	void NetRecoonectSuccess() {
	}
	
	void refreshFBStatus(){
	}
	
	/// <summary>
	/// Runs the full currency refresh, then re-reads the normal level, boxed as object to fit
	/// OnGameLevelRefresh's event signature.
	/// </summary>
	void RushMainUI(){
		RefreshCurrency(null);
		OnGameLevelRefresh((object)hme.hrole.getNormalLeveLevel());
	}

	/// <summary>
	/// Activity 539 refreshes the pro battle-pass view. A 1000-tick debounce then shows at most one
	/// type 7 pop-up for a burst of openings: activityOpenTag stays non-negative while a timer is
	/// pending. The pop-up is skipped if another pop type is already active when the timer fires.
	/// </summary>
	void onActivityOpen(object obj){
		gameOuterActivity.onActivityOpen(obj);
		if(obj is int){
			int activityId = (int)obj;
			GActivityConfig _cfg = GActivityConfig.getG(activityId);
			if(activityId == ConstGameOuterActivityType.TYPE_425 || activityId == ConstGameOuterActivityType.TYPE_423) {
				refreshBtnPlayActivityIcon();
			}
			if(_cfg != null && BattlePassManager.Instance.IsBattlePassFunction(_cfg.functionID)) {
				RefreshBattlePass();
			}
			if (activityId == ConstGameOuterActivityType.TYPE_539) {
				_battlePassProGameOuterView.RefreshBattlePass();
			}
			if(activityOpenTag == -1) {
				activityOpenTag = TimeDriver.instance.setTimeOut(()=>{
					TimeDriver.instance.clearTimeOut(activityOpenTag);
					activityOpenTag = -1;
					if(PlayerUtil.winPopType != 0) {
						return;
					}
					PlayerUtil.winPopType = 7;
					winPopCount = 1;
					WinManager.Instance.winPopByType(7);
				}, 1000);
			}
		}
	}
	/// <summary>
	/// Closing an activity runs the same refresh as an update, with no pop-up.
	/// </summary>
	void onActivityClose(object obj){
		onRefreshActivity(obj);
	}

	void onRefreshActivity(object obj){
		gameOuterActivity.onRefreshActivity(obj);
		if(obj is int){
			int activityId = (int)obj;
			GActivityConfig _cfg = GActivityConfig.getG(activityId);
			if(activityId == ConstGameOuterActivityType.TYPE_425 || activityId == ConstGameOuterActivityType.TYPE_423) {
				refreshBtnPlayActivityIcon();
			}
			if(_cfg != null && BattlePassManager.Instance.IsBattlePassFunction(_cfg.functionID)) {
				RefreshBattlePass();
			}
			// Unlike onActivityOpen, the pro battle-pass view is matched against the view's own
			// activity id rather than a fixed type.
			if (activityId == _battlePassProGameOuterView.GetActivityId()) {
				_battlePassProGameOuterView.RefreshBattlePass();
			}
		}
	}


	#endregion
	
}
