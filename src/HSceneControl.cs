/*
 * Customizes scene switching. It records the last two scenes added, resets or sets up UI, audio
 * and resources as scenes are added and removed, and, on entering the hall, picks either the
 * campaign play hall or the normal hall flow. The normal flow runs as a TaskManager coroutine
 * spread across frames. When coming back from GAME, it reopens the UI the player had before the
 * level through a queued switch action, or else runs a battle pass win pop at once.
 * WinPopNotExecute carries that choice to CheckGameToHallWinPop, which dispatches the deferred
 * win-pop check a single time.
 */
using System.Collections;
using System.Collections.Generic;
using BaseGame;
using ACTk;
using Hotfix.JournalistMode;
using Hotfix.subGame;
using Hotfix.Turn;
using ShineEngine;
using TriPeaks.Global;
using UnityEngine;
using TaskCoroutine;

public class HSceneControl : GSceneControl
{
    /// <summary>
    /// Set to true when RevertBeforeLevelUi queued a UI reopen instead of running the battle pass
    /// win pop; CheckGameToHallWinPop reads it and resets it.
    /// </summary>
    public bool WinPopNotExecute = false;

    /// <summary>
    /// Holds at most the two most recently added scene ids, oldest first. It stays null until the
    /// first AddScene.
    /// </summary>
    private List<int> _lastSceneType;

    /// <summary>
    /// Set to the id of the scene being removed, or -1 when there is none.
    /// </summary>
    private int lastRemoveSceneId = -1;

    protected override bool isSkipLoadSource(SceneConfig nextConfig)
    {
        return false;
    }

    public override void returnToRootScene()
    {
        return;
    }

    protected override void onRemoveNowScene()
    {
        // Read before base.onRemoveNowScene, while _scene still refers to the outgoing scene.
        if (_scene != null) lastRemoveSceneId = _scene.getConfig().id;
        else lastRemoveSceneId = -1;

        base.onRemoveNowScene();
    }

    public int GetLastScene()
    {
        // ROOT is returned when no scene has been added yet.
        if (_lastSceneType == null || _lastSceneType.Count == 0)
        {
            return SceneType.ROOT;
        }

        // AddScene runs at the end of doAddSwitch, so during the switch this returns the scene
        // added before the current one.
        return _lastSceneType[_lastSceneType.Count - 1];
    }

    private void AddScene(int id)
    {
        if (_lastSceneType == null) _lastSceneType = new List<int>(2);
        // Acts as a sliding window: [ROOT, HALL] followed by adding GAME becomes [HALL, GAME].
        if (_lastSceneType.Count == 2)
        {
            _lastSceneType.RemoveAt(0);
            _lastSceneType.Add(id);
        }
        else _lastSceneType.Add(id);
    }

    protected override void doRemoveSwitch()
    {
        base.doRemoveSwitch();

        if (_scene == null)
            return;
        HGameC.tutorial.func_ShowOrHideUIByName("", false);
        switch (_scene.getConfig().id)
        {
            case SceneType.GAME:
                HGameC.ui.HideAllUIExpect();
                break;
            case SceneType.ROOT:
                break;
            case SceneType.HALL:
                break;
        }

        // SceneEnd carries the id of the scene still set after base.doRemoveSwitch; if none is
        // set, the method returned earlier.
        HGameC.player.dispatch(GameLogicEventType.SceneEnd, _scene.getConfig().id);
    }

    protected override void doAddSwitch()
    {
        GUIControl.setTouchEnabled(true,30000);
        switch (_scene.getConfig().id)
        {
            case SceneType.ROOT_TO_HALL:
                {
                    // Moving from root to hall clears audio, loaded resources and their info, the
                    // material cache, the tutorial and all UI, and only then reports the login
                    // load as over.
                    MainC.audio.clear();
                    LoadControl.clearAllResource();
                    LoadControl.clearResourceInfo();
                    GGameUtils.clearMaterialCache();
                    HGameC.tutorial.dispose();
                    HGameC.ui.hideAllUI();
                }
                GMainC.mainLogin.loginLoadOver();
            
                break;
            case SceneType.HALL:
                if (CheckEnterCampaignPlayHall())
                {
                    EnterCampaignPlayHall();
                }
                else
                {
                    // The previous scene is read now, before AddScene changes the list, and passed
                    // to the coroutine so later frames still see the scene that was left.
                    TaskManager.CreateTask(EnterNormalHallContinue(GetLastScene()));
                }
                break;
            case SceneType.GAME:
                // Drops any switch actions still queued, such as the UI reopen set up by
                // RevertBeforeLevelUi.
                HGameC.player.hscene.clearSwitchActions(); //也有可能特殊返回进大厅的情况

                GMainC.audio.musicVolume = 0.5f;
                HGameUI.gameOuter.hide();
                HGameUI.personalAdventureMask.hide();
                Tripeaks.Utils.WinManager.Instance.CloseAll();

                // 设置Tutorial的SortingOrder
                HGameC.tutorial.SetTutorialSortingOrder(3);
                break;
            case SceneType.ROOT:
                break;
        }

        // The second value of the event payload is always -1 here.
        HGameC.player.dispatch(GameLogicEventType.SceneChangeBefore,
            new int[] {_scene.getConfig().id, -1});

        addSceneOver();
        // Recording the scene comes last, so every check above saw the previous scene as the last
        // one.
        AddScene(_scene.getConfig().id);
    }

    /// <summary>
    /// 是否可以进入战役的播放大厅
    /// </summary>
    private bool CheckEnterCampaignPlayHall()
    {
        // The campaign hall is used only when arriving from ROOT or ROOT_TO_HALL, a sub game is on
        // its first step, the normal level is 1 and the main guide step is 0; in that case the
        // loading-tips pref is reset to 0. Without a sub game on its first step, the first-step
        // tips are marked complete and the normal hall is used.
        if (GetLastScene() == SceneType.ROOT || GetLastScene() == SceneType.ROOT_TO_HALL)
        {
            if (HGameC.player.subGame.CheckHasSubGame() &&
                HGameC.player.subGame.CheckIsSubGameFirstStep())
            {
                if (HGameC.player.hrole.getNormalLeveLevel() == 1)
                {
                    if (GameC.player.guide.getMainStep() == 0)
                    {
                        PlayerPrefs.SetInt(SubGameUtil.GetFirstStepLoadingTipsDefine(), 0);
                        return true;
                    }
                }
            }
            else
            {
                HGameC.player.subGame.CompleteFirstStepTips();
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Coroutine version of EnterNormalHall. It waits one frame after the SDK purchase check and
    /// four more before building initialisation. Unlike EnterNormalHall, every previous scene other
    /// than GAME takes the else branch, so the degrade gift pack and guide start also run after
    /// returning from other scenes.
    /// </summary>
    private IEnumerator EnterNormalHallContinue(int laseScene)
    {
        GamePlus.manager.SdkMnager.PurchaseSup.CheckSDKState();
        yield return null;
        HGameC.player.hrole.clearPreEnterLevel();
        HGameC.playerUtil.ShowWin();
        GMainC.audio.musicVolume = 0.8f;
        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            GMainC.audio.playSoundByID(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.audioBgmId, true);
        }
        else
        {
            GMainC.audio.playSoundByID(1);
        }

        HGameC.playerUtil.SwitchAccount();

        Singleton<CardConditionUtil>.Instance.checkNightmareCondition();
        HGameUI.commonColumn.show();
        if (laseScene == SceneType.GAME)
        {
            HGameUI.gameInner.hide();
            //BI：NightMare广告关卡关卡id(清空次数，活动开启更改会清空)
            int NightmareLevel = HGameC.player.hrole.getCurRealLevelLevel2();

            GMapLevelConfig gMapLevelConfig =
                GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), NightmareLevel);

            // 夜魔广告关卡逻辑：从夜魔广告关卡走出架子来，直接弹出活动界面
            NightmareAdCampaignUtil.Instance.GameBackToHall();

            // 从关卡直接回到大厅同步主界面活动状态
            HGameC.playerSave.setBool(ConstData.levelRewardGoldDiscount, false);

            autoOpenActivityUI(gMapLevelConfig);

            // If the loading screen is still up, gameOuter is shown only after it finishes hiding;
            // otherwise it is shown at once.
            if (HGameUI.loadScene.isShow)
            {
                HGameUI.loadScene.setHideOverCall(() =>
                {
                    HGameUI.gameOuter.show();
                });
                HGameUI.loadScene.hideLoad();
            }
            else
            {
                HGameUI.gameOuter.show();
            }
        }
        else
        {
            HGameC.playerUtil.CheckDegradeGiftPack();
            HGameUI.gameOuter.show();
            HGameC.playerUtil.GuideGameStart();
        }

        yield return null;
        yield return null;
        yield return null;
        yield return null;

        // 设置Tutorial的SortingOrder
        HGameC.tutorial.SetTutorialSortingOrder(2);
        Singleton<BuildNewControl>.Instance.InitBuild();
        Singleton<BuildNewControl>.Instance.EnterHallChangeGameState();
        // 发送新手流失点
        if (HGameC.player.hrole.getNormalLeveLevel() > 2)
        {
            GamePlus.manager.SdkMnager.thinkData.SaveLogNewPlayerStep(18);
        }
    }

    /// <summary>
    /// Runs in a single call and reads GetLastScene directly. Its else-branch runs only for ROOT or
    /// ROOT_TO_HALL, so other previous scenes skip the gift pack and guide start.
    /// </summary>
    private void EnterNormalHall()
    {
        HGameC.player.hrole.clearPreEnterLevel();
        HGameC.playerUtil.ShowWin();
        GMainC.audio.musicVolume = 0.8f;
        
        if(Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            GMainC.audio.playSoundByID(Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.audioBgmId, true);
        }
        else
        {
            GMainC.audio.playSoundByID(1);
        }

        HGameC.playerUtil.SwitchAccount();

        Singleton<CardConditionUtil>.Instance.checkNightmareCondition();

        if (GetLastScene() == SceneType.GAME)
        {
            HGameUI.gameInner.hide();
            //BI：NightMare广告关卡关卡id(清空次数，活动开启更改会清空)
            int NightmareLevel = HGameC.player.hrole.getCurRealLevelLevel2();

            GMapLevelConfig gMapLevelConfig =
                GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), NightmareLevel);

            // 夜魔广告关卡逻辑：从夜魔广告关卡走出架子来，直接弹出活动界面
            NightmareAdCampaignUtil.Instance.GameBackToHall();

            // 从关卡直接回到大厅同步主界面活动状态
            HGameC.playerSave.setBool(ConstData.levelRewardGoldDiscount, false);

            autoOpenActivityUI(gMapLevelConfig);

            if (HGameUI.loadScene.isShow)
            {
                HGameUI.loadScene.setHideOverCall(() =>
                {
                    HGameUI.gameOuter.show();
                });
                HGameUI.loadScene.hideLoad();
            }
            else
            {
                HGameUI.gameOuter.show();
            }
        }
        else if (GetLastScene() == SceneType.ROOT || GetLastScene() == SceneType.ROOT_TO_HALL)
        {
            HGameC.playerUtil.CheckDegradeGiftPack();
            HGameUI.gameOuter.show();
            HGameC.playerUtil.GuideGameStart();
        }

        // 设置Tutorial的SortingOrder
        HGameC.tutorial.SetTutorialSortingOrder(2);
        Singleton<BuildNewControl>.Instance.InitBuild();
        Singleton<BuildNewControl>.Instance.EnterHallChangeGameState();

        // 发送新手流失点
        if (HGameC.player.hrole.getNormalLeveLevel() > 2)
        {
            GamePlus.manager.SdkMnager.thinkData.SaveLogNewPlayerStep(18);
        }
    }

    /// <summary>
    /// 进入战役的播放大厅
    /// </summary>
    private void EnterCampaignPlayHall()
    {
        GMainC.audio.musicVolume = 0.8f;
        GMainC.audio.playSoundByID(1);
        // After the state machine reports the CampaignHall change, a 500 ms timeout hides the
        // loading screen if it is still showing.
        Singleton<GameStateMachine>.Instance.ChangeState(GameStateType.CampaignHall, result =>
        {
            TimeDriver.instance.setTimeOut(() =>
            {
                if (HGameUI.loadScene.isShow)
                {
                    HGameUI.loadScene.hideLoad();
                }
            }, 500);
        });
    }

    private void autoOpenActivityUI(GMapLevelConfig lastLevelConfig)
    {
        if (lastLevelConfig.useType == MapLevelType.DICE_APARTMENT)
        {
            bool isInActivity = false;
            int functionId = HGameC.player.boardGame.CurFunctionId;
            // Function id 0 gives false, CrossChristmas checks the HappyThanksNew activity, and
            // any other id asks funEventGroup whether its event is open.
            switch (functionId)
            {
                case 0:
                    isInActivity = false;
                    break;
                case FunctionType.CrossChristmas: //跨天圣诞
                    isInActivity = HGameC.player.hactivity.checkCanJoinActivity(ActivityType.HappyThanksNew);
                    break;
                default:
                    isInActivity = HGameC.player.funEventGroup.isEventOpen(functionId, -1, true);
                    break;
            }
        }

        // Runs for every level type, not only dice apartment levels.
        RevertBeforeLevelUi();
    }

    /// <summary>
    /// Reads the function id stored before the level. MonopolyNew maps to the monopoly UI and an
    /// emigrated competition to its own UI. With a UI found, the reopen is queued and the win pop
    /// is deferred; otherwise the battle pass win pop runs at once. The stored id is cleared at the
    /// end, so it is used only once.
    /// </summary>
    private void RevertBeforeLevelUi()
    {
        var functionId = HGameC.player.hrole.GetPreEnterLevelFunctionId();
        if (functionId <= 0) return;
        HGameUIBase ui = null;
        if (functionId == FunctionType.MonopolyNew)
        {
            ui = HGameUI.monopoly;
        }
        else if (HGameC.player.emigratedCompetition.CheckIsEmigratedCompetition(functionId, 1))
        {
            ui = HGameUI.emigratedCompetition;
        }
        if (ui == null)
        {
            WinPopBattlePass winPopBattlePass = new WinPopBattlePass();
            winPopBattlePass.execute();
            WinPopNotExecute = false;
        }
        else
        {
            // The queued action opens the UI only when the second delegate holds: the UI is not
            // yet shown and gameOuter is in its inner move state.
            HGameC.player.hscene.addSwitchAction(() =>
            {
                ui.Open();

                if (!HGameUI.gameOuter.isShow)
                {
                    // If gameOuter is still hidden, UiShowAutoOpen is dispatched with the UI id
                    // once gameOuter has finished showing.
                    HGameUI.gameOuter.setShowOverCall(()=>
                    {
                        GGameC.player.dispatch(HGameEventType.UiShowAutoOpen, ui.id);
                    });
                }
            },
                () => !ui.isShow && HGameUI.gameOuter.IsMoveStateInner());
            WinPopNotExecute = true;
        }
        HGameC.player.hrole.ClearPreEnterLevelFunctionId();
    }

    public void CheckGameToHallWinPop()
    {
        if (WinPopNotExecute)
        {
            // The flag is cleared first, so each deferred win pop leads to only one check
            // dispatch.
            WinPopNotExecute = false;
            HGameC.playerUtil.fromInGame = true;
            TriPeaks.UI.PlayerUtil.winPopType = 0;
            HGameC.player.dispatch(HGameEventType.UiWinpopAutotriggerCheck);
        }
    }

    public void FromGameToHall(System.Action back = null, int loadingType = -1)
    {
        // HALL is applied only from the loading screen's callback, and the optional back callback
        // runs after it.
        HGameUI.loadScene.showLoad(LoadSceneUI.loadScene_hall, () =>
        {
            applyEnterScene(SceneType.HALL);
            back?.Invoke();
        }, loadingType, 800);
    }
}
