/*
 * Runs the Lte room scene. It enters the scene from the outer game or from another Lte room. It
 * caches one RoomItemData per adventure room config and one FbData per dress group and function
 * building config, then places their build items into the loaded room. After entry, SwitchStatus
 * compares current room and building levels with values kept in player save under keys derived
 * from LteFunctionId, and plays the changes one at a time with camera focus and delays before
 * calling LteReady. A one-second interval keeps the harvest cooldown label current, and the reward
 * methods count pending reward callbacks in _waitDropRewards so the OnReceive handlers can show
 * the drops on the right entity. The flags _isMoveOuter, _isEntering, _isInLteFb and IsQuitting
 * track the enter and quit sequence; doQuitAdventure and Destroy clear them and stop the interval.
 */
using System;
using System.Linq;
using DG.Tweening;
using GamePlus.Analysis;
using Calvodor.HGame.Control.Fooding;
using Calvodor.HGame.Data;
using Calvodor.HGame.Data.PersonalAdventure;
using Calvodor.HGame.Data.Role;
using Calvodor.HGame.Entity.Build.One;
using Calvodor.HGame.UI.Core;
using Calvodor.HGame.UI.Game.Build.One;
using Calvodor.HGame.UI.Game.Lte;
using Calvodor.HGame.UI.Game.Lte.FbRestLte;
using Calvodor.HGame.UI.Game.Lte.Store;
using Calvodor.HGame.UI.Game.Lte.Store.ToResidentSys;
using Calvodor.HGame.UI.Game.Novice;
using Calvodor.HGame.UI.Outer;
using Calvodor.HGame.Utils;
using Hotfix;
using Hotfix.DelayHotfixProfile;
using Hotfix.PushNext;
using Hotfix.SwitchScene;
using Hotfix.Utils;
using Hotfix.Work9.Lttle;
using Hotfix.Work9.Lttle.Car;
using ShineEngine;
using Spine.Unity;
using TriPeaks.Config;
using TriPeaks.Game;
using TriPeaks.Global;
using TriPeaks.Instrument;
using UnityEngine;

/// <summary>
/// Singleton holding all Lte scene state. The two cached lists outlive a single visit until Destroy
/// clears them, so later entries reuse the same RoomItemData and FbData objects and only recreate
/// entities that are gone.
/// </summary>
public class LteFbControl : Singleton<LteFbControl>
{
    /// <summary>
    /// Lte功能ID
    /// </summary>
    public const int LteFunctionId = 526;

    /// <summary>
    /// Room entity obtained from SwitchRoomControl.EnterRoom1 on entry; all build item placement
    /// and removal below goes through it.
    /// </summary>
    private RoomEntity _room;
    /// <summary>
    /// Set by EnterLteFb while the loading mask and state change run, and cleared once room entry
    /// starts, so IsInLteFb already reads true before the room exists.
    /// </summary>
    private bool _isMoveOuter;
    /// <summary>
    /// True from the moment the room has been entered until doQuitAdventure or Destroy runs.
    /// </summary>
    private bool _isInLteFb;
    /// <summary>
    /// Guards doEnterLteFb and EnterLteFbFromLteRoom against a second entry while the camera move
    /// and room load are still running.
    /// </summary>
    private bool _isEntering;

    /// <summary>
    /// One entry per GPersonalAdventureRoomConfig, created on the first RefreshRoomList and kept
    /// until Destroy.
    /// </summary>
    private readonly SList<RoomItemData> _roomItemDataList = new SList<RoomItemData>();

    private const float FirstStayTime = 0.5f;

    /// <summary>
    /// Finishing step of EnterLteFbFromLteRoom. While it is non-null, RefreshRoomList,
    /// RefreshFbList and InitRoomListItem still run even if IsInLteFb is false. It is nulled after
    /// its single run.
    /// </summary>
    private Action _enterLteFbFromLteRoomCallback;

    /// <summary>
    /// Countdown of room build items still expected to reach InitRoomListItem during
    /// EnterLteFbFromLteRoom. It rises by one for each asset load started and falls in
    /// CheckEnterLteFbFromLteRoomCallback.
    /// </summary>
    private int _loadBuildCount;

    /// <summary>
    /// Offset for room save keys: LteFunctionId * 1000 + 200 + roomId, so room 3 uses 526203. The
    /// key without a room id, 526200, holds the bool that marks a completed SwitchStatus pass.
    /// </summary>
    private const int RoomStatusSaveFlag = 200;

    /// <summary>
    /// Set by QuitLteFb so a second quit request is ignored until doQuitAdventure, Init or Destroy
    /// resets it.
    /// </summary>
    public bool IsQuitting;
    /// <summary>
    /// TimeDriver interval handle for Update. A value of 0 or below means no interval is running.
    /// Every start clears a running one first.
    /// </summary>
    private int _updateInterval;

    #region 后端

    /// <summary>
    /// Shorthand for the current player; every level, reward and save-related lookup here goes
    /// through this object.
    /// </summary>
    private HPlayer _hme => HGameC.player;

    #endregion

    /// <summary>
    /// True during any of the three phases (moving out, entering, inside), but always false while a
    /// personal adventure is active. That is why EnterLteFbFromLteRoom relies on its pending
    /// callback until the callback quits that adventure.
    /// </summary>
    public bool IsInLteFb => (_isMoveOuter || _isEntering || _isInLteFb) &&
                             !Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure;

    /// <summary>
    /// Resets the phase flags and IsQuitting only. Unlike Destroy, it leaves the cached lists, the
    /// room entity and the update interval untouched.
    /// </summary>
    public void Init()
    {
        _isEntering = false;
        _isInLteFb = false;
        _isMoveOuter = false;

        IsQuitting = false;
    }

    #region 进出LteFb

    /// <summary>
    /// Entry point for the player's tap. It returns silently if a scene switch is pending, if the
    /// player is already in Lte, in a dinner party room or merge room, in an adventure, in the
    /// novice UI, or inside building task action 99999.
    /// </summary>
    public void ClickEnterLteFb()
    {
        // A pending scene switch blocks entry unless the Lte guide is running.
        if (!HGameUI.gameOuter.IsGuidingLte && HGameC.player.hscene.hasSwitchAction())
        {
            return;
        }

        if (Singleton<LteFbControl>.Instance.IsInLteFb)
        {
            return;
        }

        if (Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild)
        {
            return;
        }

        if (Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild)
        {
            return;
        }

        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }

        if (HGameUI.novice.isShow)
        {
            return;
        }

        if (Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(99999))
        {
            return;
        }

        // If the delayed-hotfix resource for the Lte bundle is not ready, only a prompt is shown
        // and nothing else changes.
        if (!GameC.resourceInfo.checkDelayHotfix(GGlobal.lteBundleHotfixInfoID))
        {
            DelayHotfixTool.showPromptText(GGlobal.lteBundleHotfixInfoID);
            return;
        }

        // 推送逻辑
        Tripeaks.Utils.WinManager.Instance.CancelPopAction(47);


        // Analytics and the function-entry record are written only after every guard has passed;
        // then the load sequence starts.
        EventTracker.Instance().LogEvent("LTE_enter");
        EventTracker.Instance().LogEventThinkData("lte_enter");
        HGameC.playerUtil.EnterFunction(LteFunctionId);
        Singleton<LteFbControl>.Instance.EnterLteFb();
    }

    /// <summary>
    /// Starts entry by marking the move-outer phase and switching the game state machine to state
    /// 5, behind loading mask type 2 unless isShowMask is false. It does not touch the room itself.
    /// </summary>
    public void EnterLteFb(bool isShowMask = true)
    {
        _isMoveOuter = true;
        // Event 626 is dispatched only when scene 2 is active and the outer UI reports that a move
        // is needed; QuitLteFb repeats the same check.
        if (HGameC.scene.isSceneID(2, false) && HGameUI.gameOuter.NeedMoveOuter())
        {
            GGameC.player.dispatch(626, null);
        }

        if (isShowMask)
        {
            if (Singleton<GameStateMachine>.Instance.CurrentState == 1)
            {
                // Once the mask is up, the state change runs. Its completion waits 500 ms and
                // hides the mask only if it is still shown, so a mask already closed elsewhere is
                // not hidden again.
                HGameUI.loadScene.showLoad(2, () =>
                {
                    //LTE进入接口更新数据
                    Singleton<GameStateMachine>.Instance.ChangeState(5, delegate
                    {
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            if (HGameUI.loadScene.isShow)
                            {
                                HGameUI.loadScene.hideLoad();
                            }
                        }, 500);
                    });
                }, -1, 2000);
            }
            else
            {
                HGameUI.loadScene.showLoad(2, () =>
                {
                    //LTE进入接口更新数据
                    Singleton<GameStateMachine>.Instance.ChangeState(5, delegate
                    {
                        TimeDriver.instance.setTimeOut(() =>
                        {
                            if (HGameUI.loadScene.isShow)
                            {
                                HGameUI.loadScene.hideLoad();
                            }
                        }, 500);
                    });
                }, -1, 2000);
            }
        }
        else
        {
            // Without a mask, the state changes at once and there is no hide step.
            Singleton<GameStateMachine>.Instance.ChangeState(5, null);
        }
    }

    /// <summary>
    /// Enters the Lte room from the outer scene. It first moves the camera along the room's camera
    /// path and hides lobby 2. Inside the EnterRoom1 callback it stores the room, sets the inside
    /// flag, builds both lists, schedules SwitchStatus 2000 ms later and starts the one-second
    /// Update interval.
    /// </summary>
    public void doEnterLteFb()
    {
        _isMoveOuter = false;
        _waitDropRewards = 0;
        // A repeated call while an entry is still loading returns here, but _isMoveOuter and
        // _waitDropRewards have already been reset above.
        if (_isEntering)
        {
            return;
        }

        _isEntering = true;
        // ConstData.cameraPath is a format string filled in with the Lte room id.
        string cameraPath = string.Format(global::TriPeaks.Global.ConstData.cameraPath, (object)GGlobal.lteFbRoomId);
        SwitchRoomControl.MoveToCameraPath(GGlobal.lteFbRoomId, cameraPath, Vector3.zero, () => { },
            (float size) =>
            {
                Singleton<BuildNewControl>.Instance.HideLobby2(GGlobal.lteFbRoomId);
                SwitchRoomControl.EnterRoom1(GGlobal.lteFbRoomId, delegate(RoomEntity room)
                {
                    // From here on _room is valid. The refreshes below need it because they place
                    // build items into this room.
                    this._room = room;
                    HGameUI.gameOuter.EnterLteFb();
                    Singleton<CharaterControl>.Instance.RemoveAllCharacter();
                    this._isEntering = false;
                    this._isInLteFb = true;
                    this.RefreshRoomList();
                    RefreshFbList();
                    // The delay gives the loads started by the refreshes time to finish before
                    // changes are animated. SwitchStatus itself does nothing if the player has
                    // left by then.
                    TimeDriver.instance.setTimeOut(SwitchStatus, 2000);
                    Singleton<LteCarControl>.Instance.SetRoom(_room);
                    // Clears an interval left from an earlier visit so two Update timers never run
                    // together.
                    if (_updateInterval > 0)
                    {
                        TimeDriver.instance.clearInterval(_updateInterval);
                        _updateInterval = -1;
                    }

                    _updateInterval = TimeDriver.instance.setInterval(Update, 1000);
                });
            }, false);
    }

    /// <summary>
    /// Enters from another Lte room. Input stays blocked during the camera move, and the room is
    /// kept inactive until the finishing callback runs. That callback quits any personal adventure,
    /// shows the room, sets the inside flag, restores tips for every room and for the reward dress,
    /// calls SwitchStatus directly and starts Update.
    /// </summary>
    public void EnterLteFbFromLteRoom()
    {
        _isMoveOuter = false;
        _waitDropRewards = 0;
        if (_isEntering)
        {
            return;
        }

        _isEntering = true;
        string cameraPath = string.Format(global::TriPeaks.Global.ConstData.cameraPath, (object)GGlobal.lteFbRoomId);
        // Input is re-enabled by the camera move's first callback, and again inside the finishing
        // callback.
        Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
        SwitchRoomControl.MoveToCameraPath(GGlobal.lteFbRoomId, cameraPath, Vector3.zero, () =>
        {
            Singleton<CameraMoveControl>.Instance.cameraMove.ActiveTouch(true);
            Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
        }, (float size) =>
        {
            Singleton<CharaterControl>.Instance.RemoveAllCharacter();
            SwitchRoomControl.EnterRoom1(GGlobal.lteFbRoomId, delegate(RoomEntity room)
            {
                // Kept inactive until _enterLteFbFromLteRoomCallback runs, so partly placed build
                // items stay hidden.
                room.transform.gameObject.SetActive(false);
                this._room = room;
                Singleton<LteCarControl>.Instance.SetRoom(_room);
                HGameUI.gameOuter.EnterLteFb();
                _enterLteFbFromLteRoomCallback = () =>
                {
                    HGameUI.gameOuter.changeMoveState(MoveState.NOSCROLL);
                    // Quitting the personal adventure is what lets IsInLteFb return true again.
                    PersonalAdventureControl.Instance.QuitAdventure(null);
                    _isInLteFb = true;
                    _isEntering = false;
                    room.transform.gameObject.SetActive(true);
                    Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                    Singleton<BuildNewControl>.Instance.HideLobby2(room.RoomId);
                    LteFbItemEntity dress =
                        _room.GetBuildItemEntityById(GGlobal.lte_notCoinRewardDressId) as LteFbItemEntity;
                    if (dress != null)
                    {
                        HGameUI.sceneTips.RefreshComponent<LteRewardTipsComponent>(2, dress);
                    }

                    // Tips are refreshed for every cached room, including the reward tip of the
                    // harvest-coin room, because the room was inactive when InitRoomListItem ran
                    // for it.
                    foreach (RoomItemData itemData in _roomItemDataList)
                    {
                        if (itemData.Id == _hme.personalAdventure.GetHarvestCoinRoomId())
                        {
                            HGameUI.sceneTips.RefreshComponent<LteRewardTipsComponent>(1, itemData.Entity);
                        }

                        HGameUI.sceneTips.RefreshComponent<LteTipsComponent>(itemData, itemData.Entity);
                    }

                    // Runs at once here, without the 2000 ms delay used by doEnterLteFb.
                    SwitchStatus();

                    if (_updateInterval > 0)
                    {
                        TimeDriver.instance.clearInterval(_updateInterval);
                        _updateInterval = -1;
                    }

                    _updateInterval = TimeDriver.instance.setInterval(Update, 1000);
                };
                // The countdown starts at the current list size; on a first visit the list is
                // empty, so it starts at 0. RefreshRoomList adds one per asset load it starts, and
                // each InitRoomListItem call subtracts one.
                _loadBuildCount = _roomItemDataList.Count;
                RefreshRoomList();
                RefreshFbList();
                // Runs the finishing step unless a synchronous InitRoomListItem call already fired
                // it through the countdown. Both places null the field, so the step runs only
                // once, and asset loads that finish later find it null.
                _enterLteFbFromLteRoomCallback?.Invoke();
                _enterLteFbFromLteRoomCallback = null;
            });
        }, false);
    }

    /// <summary>
    /// Decrements the countdown only while the finishing callback is pending, and runs that
    /// callback when the count reaches zero or below. Example: with a count of 2, the first call
    /// leaves 1 and the second leaves 0 and runs the callback.
    /// </summary>
    private void CheckEnterLteFbFromLteRoomCallback()
    {
        if (_enterLteFbFromLteRoomCallback == null)
        {
            return;
        }

        _loadBuildCount--;
        if (_loadBuildCount <= 0)
        {
            _enterLteFbFromLteRoomCallback?.Invoke();
            _enterLteFbFromLteRoomCallback = null;
        }
    }

    /// <summary>
    /// Begins leaving, unless already quitting or not in Lte. enterState 9 switches the state
    /// machine to state 9, with 800 as the last showLoad argument. Any other value switches to
    /// state 1, with 2000 as that argument. In both cases the mask hides 500 ms after the state
    /// change completes.
    /// </summary>
    public void QuitLteFb(int enterState)
    {
        if (IsQuitting)
        {
            return;
        }

        if (!IsInLteFb)
        {
            return;
        }

        IsQuitting = true;
        if (HGameC.scene.isSceneID(2, false) && HGameUI.gameOuter.NeedMoveOuter())
        {
            GGameC.player.dispatch(626, null);
        }

        if (enterState == 9)
        {
            HGameUI.loadScene.showLoad(2, () =>
            {
                Singleton<GameStateMachine>.Instance.ChangeState(9, delegate(bool result)
                {
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        // Registered before the hide so that CheckIconsFly runs when the mask has
                        // finished hiding.
                        HGameUI.loadScene.setHideOverCall(delegate { HGameUI.gameOuter.CheckIconsFly(); });
                        if (HGameUI.loadScene.isShow)
                        {
                            HGameUI.loadScene.hideLoad();
                        }
                    }, 500);
                });
            }, -1, 800);
        }
        else
        {
            HGameUI.loadScene.showLoad(2, delegate
            {
                Singleton<GameStateMachine>.Instance.ChangeState(1, delegate(bool result)
                {
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        HGameUI.loadScene.setHideOverCall(delegate { HGameUI.gameOuter.CheckIconsFly(); });
                        if (HGameUI.loadScene.isShow)
                        {
                            HGameUI.loadScene.hideLoad();
                        }
                    }, 500);
                });
            }, -1, 2000);
        }
    }

    /// <summary>
    /// Cleanup after leaving: clears the inside and quitting flags and all Lte tips. For nextType 1
    /// or 9 it also removes the room entity, leaves the Lte outer scene and lets characters quit.
    /// The update interval is stopped in every case, and the callback always receives true.
    /// </summary>
    public void doQuitAdventure(int nextType, Action<bool> callback = null)
    {
        _isInLteFb = false;
        IsQuitting = false;
        HGameUI.sceneTips.RemoveLte();
        if (nextType == 1 || nextType == 9)
        {
            Singleton<BuildNewControl>.Instance.RemoveRoomEntity(GGlobal.lteFbRoomId);
            HGameUI.gameOuter.QuitLteFbScene();
            Singleton<CharaterControl>.Instance.QuitAdventure();
        }

        if (_updateInterval > 0)
        {
            TimeDriver.instance.clearInterval(_updateInterval);
            _updateInterval = -1;
        }

        callback?.Invoke(true);
    }

    /// <summary>
    /// Full reset. Besides the flags, it clears both cached lists, so the next entry rebuilds them
    /// from config; it also removes the room entity and stops Update.
    /// </summary>
    public void Destroy()
    {
        _isMoveOuter = false;
        _isInLteFb = false;
        _isEntering = false;

        IsQuitting = false;

        _roomItemDataList.clear();
        _fbDataList.clear();

        Singleton<BuildNewControl>.Instance.RemoveRoomEntity(GGlobal.lteFbRoomId);

        if (_updateInterval > 0)
        {
            TimeDriver.instance.clearInterval(_updateInterval);
            _updateInterval = -1;
        }
    }

    #endregion

    /// <summary>
    /// Returns a level code. The harvest-coin room gets 0 and a locked room gets -2. A room whose
    /// current level does not exceed its pre-unlock count gets -1. Any other room gets its current
    /// level plus one, so a current level of 2 yields 3. InitRoomListItem shows an item for sale at
    /// any code of -1 or more.
    /// </summary>
    public int GetRoomLevel(int roomId)
    {
        //功能减产资源室
        if (roomId == _hme.personalAdventure.GetHarvestCoinRoomId())
        {
            return 0;
        }

        if (!_hme.personalAdventure.IsRoomUnLock(LteFunctionId, roomId))
        {
            return -2;
        }

        if (_hme.personalAdventure.getCurLevel(LteFunctionId, roomId) <=
            _hme.personalAdventure.getPreUnlockCount(roomId))
        {
            return -1;
        }

        return _hme.personalAdventure.getRoomCurLevel(LteFunctionId, roomId) + 1;
    }

    /// <summary>
    /// Returns one more than the longest levelUpId array among the room's furniture, or 0 if the
    /// room has none; furniture with lengths 2 and 4 gives 5.
    /// </summary>
    private int GetMaxLevel(int roomId)
    {
        GPersonalAdventureRoomConfig roomConfig = GPersonalAdventureRoomConfig.getG(roomId);
        if (roomConfig?.furnitureIds == null || roomConfig.furnitureIds.Length == 0)
        {
            return 0;
        }

        int maxLength = 0;
        foreach (int id in roomConfig.furnitureIds)
        {
            GPersonalAdventureFurnitureConfig furnitureConfig = GPersonalAdventureFurnitureConfig.getG(id);
            if (furnitureConfig.levelUpId != null &&
                maxLength < furnitureConfig.levelUpId.Length)
            {
                maxLength = furnitureConfig.levelUpId.Length;
            }
        }

        return maxLength + 1;
    }

    /// <summary>
    /// need counts the furniture that still has a level above level to reach; the return value
    /// counts how many of those already exceed it. Only furniture with both arrays non-empty
    /// counts. Example: at level 1 with levelUpId lengths 3, 1 and 2, need is 2; if one of those
    /// two is at furniture level 2, the result is 1.
    /// </summary>
    public int GetLevelProgress(int roomId, int level, out int need)
    {
        need = 0;
        GPersonalAdventureRoomConfig roomConfig = GPersonalAdventureRoomConfig.getG(roomId);
        if (roomConfig?.furnitureIds == null || roomConfig.furnitureIds.Length == 0)
        {
            return 0;
        }

        int current = 0;
        foreach (int id in roomConfig.furnitureIds)
        {
            GPersonalAdventureFurnitureConfig furnitureConfig = GPersonalAdventureFurnitureConfig.getG(id);
            if (furnitureConfig != null &&
                furnitureConfig.preUnlockLevelID.Length != 0 &&
                furnitureConfig.levelUpId.Length != 0 &&
                furnitureConfig.levelUpId.Length > level)
            {
                need++;
                if (_hme.personalAdventure.GetFurnitureLevel(LteFunctionId, roomId, id) > level)
                {
                    current++;
                }
            }
        }

        return current;
    }


    /// <summary>
    /// Picks the build id for a room level. A level of 0 means use the current level, so level 0
    /// cannot be requested explicitly. The level is clamped into the buildId array: with 4 entries,
    /// -2 takes index 0 and 7 takes index 3. Returns -1 when the room has no config.
    /// </summary>
    public int GetRoomBuildId(int roomId, int level = 0)
    {
        if (level == 0)
        {
            level = GetRoomLevel(roomId);
        }

        GPersonalAdventureRoomConfig roomConfig = GPersonalAdventureRoomConfig.getG(roomId);

        if (roomConfig == null)
        {
            return -1;
        }


        return roomConfig.buildId[MathUtils.clamp(level, 0, roomConfig.buildId.Length - 1)];
    }

    /// <summary>
    /// Creates or refreshes the room build items. The first call makes one RoomItemData per room
    /// config and places each build item. Later calls recreate only entities that are missing and
    /// re-initialize the rest. Asset loads finish asynchronously, so for a new entity
    /// InitRoomListItem runs one tick after its load completes.
    /// </summary>
    public void RefreshRoomList()
    {
        if (!IsInLteFb && _enterLteFbFromLteRoomCallback == null)
        {
            return;
        }

        if (_roomItemDataList.Count <= 0)
        {
            foreach (GPersonalAdventureRoomConfig config in GPersonalAdventureRoomConfig.getGDic())
            {
                // The first build shown comes from the level saved by the last SwitchStatus pass,
                // not the live level, so SwitchRoomStatusIn can later swap it for the current
                // build while the camera watches. A stored 0 falls back to the live level. Room 3
                // reads key 526203.
                int status = HGameC.playerSave.getInt(LteFunctionId * 1000 + RoomStatusSaveFlag + config.id);
                int tempLevel = status == 0 ? GetRoomLevel(config.id) : status;
                RoomItemData itemData = new RoomItemData()
                {
                    Id = config.id,
                    HarvestCoin = _hme.personalAdventure.IsHarvestCoin(config.id),
                    BuildId = GetRoomBuildId(config.id, tempLevel),
                    MaxLevel = GetMaxLevel(config.id)
                };
                _roomItemDataList.add(itemData);
            }

            foreach (RoomItemData data in _roomItemDataList)
            {
                LteFbItemEntity entity = _room.SetBuildItem(data.BuildId, false) as LteFbItemEntity;
                if (entity != null)
                {
                    entity.Visible = true;
                    entity.SetTypeIdLevel(LteFbItemEntity.Type.Lte, data.Id, 1);
                    // Each started load adds one to the entry countdown, and the matching
                    // InitRoomListItem call takes it away again.
                    _loadBuildCount++;
                    // callLater defers initialization by one TimeDriver tick after the asset is
                    // ready. Each handler captures its own loop item.
                    entity.assetLoadComplete += () => { TimeDriver.instance.callLater(() => { InitRoomListItem(data); }); };
                    entity.LoadAsset();
                    data.Entity = entity;
                }
                else
                {
                    // A build that is not an LteFbItemEntity is still initialized, which records
                    // its level and counts toward the countdown, but InitRoomListItem stops before
                    // any entity work.
                    InitRoomListItem(data);
                }
            }
        }
        else
        {
            foreach (RoomItemData data in _roomItemDataList)
            {
                // Entities whose transform is gone since the last visit are placed again; existing
                // ones only get their level and tips refreshed.
                if (data.Entity == null || data.Entity.transform == null)
                {
                    LteFbItemEntity entity = _room.SetBuildItem(data.BuildId, false) as LteFbItemEntity;


                    if (entity != null)
                    {
                        entity.Visible = true;
                        entity.SetTypeIdLevel(LteFbItemEntity.Type.Lte, data.Id, 1);
                        _loadBuildCount++;
                        entity.assetLoadComplete += () =>
                        {
                            TimeDriver.instance.callLater(() => { InitRoomListItem(data); });
                        };
                        entity.LoadAsset();
                        data.Entity = entity;
                    }
                }
                else
                {
                    InitRoomListItem(data);
                }
            }
        }

        RefreshBtnReceiveAward();
    }

    /// <summary>
    /// Recomputes the cached level, sets the for-sale display for any level of -1 or more, and
    /// refreshes the room's tips, adding the reward tip for the harvest-coin room. The countdown is
    /// decremented before the guards, so every call counts, even one that returns early.
    /// </summary>
    public void InitRoomListItem(RoomItemData itemData)
    {
        CheckEnterLteFbFromLteRoomCallback();
        if (!IsInLteFb && _enterLteFbFromLteRoomCallback == null)
        {
            return;
        }

        if (itemData == null)
        {
            return;
        }

        int roomId = itemData.Id;
        if (GPersonalAdventureRoomConfig.getG(roomId) == null)
        {
            return;
        }

        // The level is stored before the entity check, so SwitchStatus sees current levels even
        // for rooms without an entity.
        itemData.Level = GetRoomLevel(roomId);
        if (itemData.Entity == null)
        {
            return;
        }
        itemData.Entity.ShowForSale(itemData.Level >= -1);

        if (roomId == _hme.personalAdventure.GetHarvestCoinRoomId())
        {
            HGameUI.sceneTips.RefreshComponent<LteRewardTipsComponent>(1, itemData.Entity);
        }

        HGameUI.sceneTips.RefreshComponent<LteTipsComponent>(itemData, itemData.Entity);
    }

    /// <summary>
    /// Linear search; returns null for an unknown room id.
    /// </summary>
    private RoomItemData GetRoomItemData(int roomId)
    {
        return _roomItemDataList.FirstOrDefault(data => data.Id == roomId);
    }

    /// <summary>
    /// Moves the camera to a room's build item at size 5 and calls back 500 ms after the move ends.
    /// When not in Lte, or when the entity is missing, the callback runs at once, so chained status
    /// steps keep going.
    /// </summary>
    public void FocusRoom(int roomId, Action callback = null)
    {
        if (!IsInLteFb)
        {
            callback?.Invoke();
            return;
        }

        RoomItemData data = GetRoomItemData(roomId);
        if (data?.Entity == null || data.Entity.transform == null)
        {
            callback?.Invoke();
            return;
        }

        Singleton<CameraMoveControl>.Instance.SetCameraSizeParallel(5);
        Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(data.Entity.transform.position,
            () => { TimeDriver.instance.setTimeOut(callback, 500); });
    }

    #region 功能建筑

    /// <summary>
    /// Holds dress group entries first, then function building entries, in config order; built once
    /// and kept until Destroy.
    /// </summary>
    private readonly SList<FbData> _fbDataList = new SList<FbData>();

    /// <summary>
    /// Builds the list on first use, then places or re-places every function building and dress
    /// item. The harvest-all button is refreshed here only while the resident system is closed.
    /// </summary>
    public void RefreshFbList()
    {
        if (!IsInLteFb && _enterLteFbFromLteRoomCallback == null)
        {
            return;
        }

        if (_fbDataList.Count <= 0)
        {
            foreach (GFunctionDressGroupInLteConfig config in GFunctionDressGroupInLteConfig.getGDic())
            {
                FbData data = new FbData()
                {
                    Id = config.id,
                    IsDress = true
                };
                _fbDataList.add(data);
            }

            foreach (GFunctionBuildingLevelUPConfig config in GFunctionBuildingLevelUPConfig.getGDic())
            {
                FbData data = new FbData()
                {
                    Id = config.id,
                    IsDress = false
                };
                _fbDataList.add(data);
            }

            foreach (FbData itemData in _fbDataList)
            {
                InitFbListItem(itemData);
            }
        }
        else
        {
            foreach (FbData itemData in _fbDataList)
            {
                InitFbListItem(itemData);
            }
        }

        if (!Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
        {
            RefreshBtnReceiveAward();
        }
    }


    /// <summary>
    /// Places the build item for a function building or dress at its computed level. A function
    /// building with no config at that level shows its group's old build item, found through its
    /// level-1 config. Otherwise the configured build is placed, and every other item of its group
    /// is removed from the room and destroyed, as is the old item when it differs.
    /// </summary>
    public void InitFbListItem(FbData itemData)
    {
        int level = GetFbLevel(itemData);

        if (!itemData.IsDress)
        {
            GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(itemData.Id, level);
            if (config == null)
            {
                GBuildingItemConfig conf =
                    GBuildingItemConfig.getG(GFunctionBuildingLevelUPConfig.getG(itemData.Id, 1).buildItemID);
                GBuildingItemGroupConfig itemGroup = GBuildingItemGroupConfig.getG(_room.RoomId, conf.itemIndex);
                LteFbItemEntity entity = _room.SetBuildItem(itemGroup.oldBuildItem, false) as LteFbItemEntity;
                if (entity != null)
                {
                    entity.Visible = true;
                    entity.SetTypeIdLevel(LteFbItemEntity.Type.FunctionBuilding, itemData.Id, level);
                    entity.LoadAsset();
                    itemData.Entity = entity;
                }

                return;
            }

            int buildId = config.buildItemID;
            LteFbItemEntity buildEntity = _room.SetBuildItem(buildId, false) as LteFbItemEntity;
            if (buildEntity != null)
            {
                GBuildingItemGroupConfig itemGroup = GBuildingItemGroupConfig.getG(buildEntity.RoomId,
                    buildEntity.buildingItemConfig.itemIndex);
                foreach (int id in itemGroup.buildingItemIDs)
                {
                    if (id != buildId)
                    {
                        BuildItemEntity otherEntity = _room.GetBuildItemEntityById(id);
                        if (otherEntity != null)
                        {
                            _room.RemoveItemEntity(id);
                            otherEntity.Destroy();
                        }
                    }
                }

                if (buildId != itemGroup.oldBuildItem)
                {
                    BuildItemEntity oldEntity = _room.GetBuildItemEntityById(itemGroup.oldBuildItem);
                    if (oldEntity != null)
                    {
                        _room.RemoveItemEntity(itemGroup.oldBuildItem);
                        oldEntity.Destroy();
                    }
                }

                buildEntity.Visible = true;
                buildEntity.SetTypeIdLevel(LteFbItemEntity.Type.FunctionBuilding, itemData.Id, level);

                buildEntity.LoadAsset();
                itemData.Entity = buildEntity;
            }
        }
        else
        {
            GFunctionDressInLteConfig config =
                GFunctionDressInLteConfig.getG(itemData.Id, level);
            if (config == null)
            {
                return;
            }

            int buildId = config.buildId;
            LteFbItemEntity buildEntity = _room.SetBuildItem(buildId, false) as LteFbItemEntity;
            if (buildEntity != null)
            {
                buildEntity.Visible = true;
                buildEntity.SetTypeIdLevel(LteFbItemEntity.Type.Dress, itemData.Id, level);
                // The reward tip is added one tick after loading, by which time itemData.Entity
                // has been assigned below.
                if (itemData.Id == GGlobal.lte_notCoinRewardDressId)
                {
                    buildEntity.assetLoadComplete += () =>
                    {
                        TimeDriver.instance.callLater(() =>
                        {
                            HGameUI.sceneTips.RefreshComponent<LteRewardTipsComponent>(2, itemData.Entity);
                        });
                    };
                }

                buildEntity.LoadAsset();
                itemData.Entity = buildEntity;
            }
        }
    }

    /// <summary>
    /// Function buildings use the server's level-up data, or 0 when there is none. Dresses scan
    /// this group's dress configs from the highest index down. An owned build id wins outright.
    /// Otherwise, if the group has a function id, an open function or joinable activity selects the
    /// highest type-1 entry, and a closed one selects the highest type-0 entry. Example: indexes 3
    /// (type 1), 2 and 1 (type 0), nothing owned gives 3 when open and 2 when closed; without a
    /// function id the result stays 0.
    /// </summary>
    private int GetFbLevel(FbData itemData)
    {
        int level = 0;
        if (!itemData.IsDress)
        {
            return _hme.functionBuildingLevelUP.GetLevelUpDataById(itemData.Id)?.level ?? 0;
        }

        GFunctionDressGroupInLteConfig group = GFunctionDressGroupInLteConfig.getG(itemData.Id);
        foreach (GFunctionDressInLteConfig lc in GFunctionDressInLteConfig.getGDic().Where(c => c != null).ToArray()
                     .Where(
                         c =>
                             c.buildingItemIndex ==
                             itemData.Id).OrderByDescending(c => c.index))
        {
            if (lc.buildId > 0 && _hme.building.hasBuildItem(lc.buildId))
            {
                level = lc.index;
                break;
            }

            if (group.functionId > 0)
            {
                // A group.type of 0 checks whether a function is open; any other type checks
                // whether an activity can be joined.
                bool canShow = group.type == 0
                    ? ((Player)_hme).func.isFunctionOpen(group.functionId)
                    : _hme.hactivity.checkCanJoinActivityForG(group.functionId);
                if (canShow)
                {
                    if (lc.type != 1)
                    {
                        continue;
                    }

                    level = lc.index;
                    break;
                }

                if (lc.type == 0)
                {
                    level = lc.index;
                    break;
                }
            }
        }

        return level;
    }

    /// <summary>
    /// Looks up the entry by id and kind; an unknown pair calls back at once.
    /// </summary>
    public void FocusFb(int id, bool isDress, Action callback = null)
    {
        FbData data = GetFbItemData(id, isDress);
        if (data == null)
        {
            callback?.Invoke();
            return;
        }

        FocusFb(data, callback);
    }

    /// <summary>
    /// Like FocusRoom, but the callback is passed straight to the camera move, without the extra
    /// 500 ms wait.
    /// </summary>
    private void FocusFb(FbData item, Action callback = null)
    {
        if (!IsInLteFb)
        {
            callback?.Invoke();
            return;
        }

        if (item?.Entity == null || item.Entity.transform == null)
        {
            callback?.Invoke();
            return;
        }

        Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(item.Entity.transform.position, callback);
        Singleton<CameraMoveControl>.Instance.SetCameraSizeParallel(5);
    }

    #endregion

    /// <summary>
    /// Returns the first entry of the given kind whose computed level is above 0; the guide helpers
    /// use it.
    /// </summary>
    private FbData GetFbUnlockedItemData(bool isDress)
    {
        return _fbDataList.FirstOrDefault(data => GetFbLevel(data) > 0 && data.IsDress == isDress);
    }

    private FbData GetFbItemData(int id, bool isDress)
    {
        return _fbDataList.FirstOrDefault(data => data.Id == id && data.IsDress == isDress);
    }


    /// <summary>
    /// Compares each room's current level with the value saved on the previous pass, and does the
    /// same for each building when the resident system is closed. It saves the new values, then
    /// schedules the change sequence 500 ms later, or FocusPrevRoom if nothing changed. When
    /// changes exist, the previous-open ids are reset so the sequence controls the camera.
    /// </summary>
    public void SwitchStatus()
    {
        if (!IsInLteFb)
        {
            return;
        }

        // With the resident system, non-harvest rooms report only increases. A room with no saved
        // value counts as changed only when it now sits at -1, which is recorded as a step from
        // -2.
        if (Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
        {
            SMap<RoomItemData, int> changedRoomSource = new SMap<RoomItemData, int>();
            foreach (RoomItemData data in _roomItemDataList)
            {
                int tempSaveId = LteFunctionId * 1000 + RoomStatusSaveFlag + data.Id;
                if (data.Id == _hme.personalAdventure.GetHarvestCoinRoomId())
                {
                    // The harvest-coin room tracks prosperity instead of a level, and the map
                    // stores the gain: saved 4 and now 6 records 2. Without a saved value nothing
                    // is recorded, and the current value becomes the baseline.
                    int prosperity = _hme.building.prosperityLvCoin();
                    if (HGameC.playerSave.hasInt(tempSaveId))
                    {
                        int saveProsperity = HGameC.playerSave.getInt(tempSaveId);
                        if (saveProsperity < prosperity)
                        {
                            changedRoomSource.put(data, prosperity - saveProsperity);
                        }
                    }

                    HGameC.playerSave.setInt(tempSaveId, prosperity);
                }
                else
                {
                    // -3 marks never saved; it is below every code GetRoomLevel returns.
                    int saveStatus = -3;
                    if (HGameC.playerSave.hasInt(tempSaveId))
                    {
                        saveStatus = HGameC.playerSave.getInt(tempSaveId);
                    }

                    if (saveStatus == -3 && data.Level == -1)
                    {
                        changedRoomSource.put(data, -2);
                    }
                    else if (saveStatus > -3 && data.Level > saveStatus)
                    {
                        // The older saved level is stored so the tips can first show the room at
                        // its previous level: saved 1 and now 3 records 1.
                        changedRoomSource.put(data, saveStatus);
                    }

                    HGameC.playerSave.setInt(tempSaveId, data.Level);
                }
            }

            if (changedRoomSource.Count > 0)
            {
                TimeDriver.instance.setTimeOut(() => { SwitchRoomStatus(changedRoomSource); }, 500);
                _hme.personalAdventure.PrevOpenLteRoomId = -1;
                _hme.personalAdventure.PrevOpenLteFbId = -1;
            }
            else
            {
                TimeDriver.instance.setTimeOut(FocusPrevRoom, 500);
            }

            // Marks that a pass has completed; the non-resident branch reads this flag to decide
            // whether differences count.
            HGameC.playerSave.setBool(LteFunctionId * 1000 + RoomStatusSaveFlag, true);
            return;
        }
        else
        {
            // Without the resident system, differences are ignored and only the baseline is saved
            // until a pass has set the flag. After that, any difference, up or down, is recorded
            // for rooms and for buildings above level 0.
            bool saveEnable = HGameC.playerSave.getBool(LteFunctionId * 1000 + RoomStatusSaveFlag);
            SMap<RoomItemData, int> changedRoomSource = new SMap<RoomItemData, int>();
            SList<FbData> fbList = new SList<FbData>();
            foreach (RoomItemData data in _roomItemDataList)
            {
                if (data.Id == _hme.personalAdventure.GetHarvestCoinRoomId())
                {
                    int prosperity = _hme.building.prosperityLvCoin();
                    // This branch reads the harvest room's saved value without checking hasInt
                    // first, unlike the resident branch.
                    int saveProsperity = HGameC.playerSave.getInt(LteFunctionId * 1000 + RoomStatusSaveFlag + data.Id);
                    if (saveProsperity < prosperity)
                    {
                        changedRoomSource.put(data, prosperity - saveProsperity);
                    }

                    HGameC.playerSave.setInt(LteFunctionId * 1000 + RoomStatusSaveFlag + data.Id, prosperity);
                }
                else
                {
                    int level = HGameC.playerSave.getInt(LteFunctionId * 1000 + RoomStatusSaveFlag + data.Id);
                    if (saveEnable && level != data.Level)
                    {
                        changedRoomSource.put(data, level);
                    }

                    HGameC.playerSave.setInt(LteFunctionId * 1000 + RoomStatusSaveFlag + data.Id, data.Level);
                }
            }

            foreach (FbData data in _fbDataList)
            {
                int level = GetFbLevel(data);
                if (level > 0)
                {
                    // Building keys are 526000 + 500 + id, plus another 200 for dresses, so
                    // function building 12 uses 526512 and dress 12 uses 526712. Only entries
                    // above level 0 are read or written.
                    int id = LteFunctionId * 1000 + FbStatusSaveFlag + data.Id;
                    if (data.IsDress)
                    {
                        id += FbDressStatusSaveFlag;
                    }

                    int lastLevel = HGameC.playerSave.getInt(id);
                    if (saveEnable && lastLevel != level)
                    {
                        fbList.add(data);
                    }

                    HGameC.playerSave.setInt(id, level);
                }
            }

            if (changedRoomSource.Count > 0 || fbList.Count > 0)
            {
                // Buildings are shown before rooms; see the SwitchRoomStatusByOrder overload that
                // takes the building list.
                TimeDriver.instance.setTimeOut(() => { SwitchRoomStatus(changedRoomSource, fbList); }, 500);
                _hme.personalAdventure.PrevOpenLteRoomId = -1;
                _hme.personalAdventure.PrevOpenLteFbId = -1;
            }
            else
            {
                TimeDriver.instance.setTimeOut(FocusPrevRoom, 500);
            }
        }

        HGameC.playerSave.setBool(LteFunctionId * 1000 + RoomStatusSaveFlag, true);
    }

    /// <summary>
    /// Starts the resident-system sequence. It disables building and UI touch and shows each
    /// changed non-harvest room's tips at its old level. A temporary copy is used, so the cached
    /// RoomItemData keeps its current level. It then steps through the rooms.
    /// </summary>
    private void SwitchRoomStatus(SMap<RoomItemData, int> changedRoomSource)
    {
        if (!IsInLteFb)
        {
            return;
        }

        if (changedRoomSource.Count <= 0)
        {
            FocusPrevRoom();
            return;
        }

        GGameC.touch.SetBuildingAndUITouchEnable(false);
        foreach (RoomItemData itemData in changedRoomSource.getKeys())
        {
            // The harvest room is skipped because its map value is a prosperity gain, not a level.
            if (itemData == null ||
                itemData.Id == _hme.personalAdventure.GetHarvestCoinRoomId())
            {
                continue;
            }

            int level = changedRoomSource[itemData];
            RoomItemData data = new RoomItemData
            {
                Id = itemData.Id,
                HarvestCoin = itemData.HarvestCoin,
                BuildId = itemData.BuildId,
                Entity = itemData.Entity,
                Level = level,
                MaxLevel = GetMaxLevel(itemData.Id)
            };
            HGameUI.sceneTips.RefreshComponent<LteTipsComponent>(data, data.Entity);
        }

        SwitchRoomStatusByOrder(changedRoomSource);
    }

    /// <summary>
    /// Handles one room per call, choosing the remaining room with the highest current level, then
    /// focusing it and applying its change. When the map is empty, it runs LteReady and turns touch
    /// back on 200 ms later.
    /// </summary>
    private void SwitchRoomStatusByOrder(SMap<RoomItemData, int> rest)
    {
        if (rest.Count <= 0)
        {
            LteReady();
            TimeDriver.instance.setTimeOut(() => { GGameC.touch.SetBuildingAndUITouchEnable(true); }, 200);
            return;
        }

        // Null keys sort as level -10, after any real level code; the harvest room, at level 0,
        // comes after every room at level 1 or more.
        RoomItemData item = rest.getKeys().OrderByDescending((RoomItemData i) => i != null ? i.Level : -10)
            .FirstOrDefault(i => i != null);
        // When only null keys remain, touch is turned back on and the sequence ends here.
        if (item == null)
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            return;
        }

        SwitchRoomStatusOut(rest, item);
    }

    private void SwitchRoomStatusOut(SMap<RoomItemData, int> rest, RoomItemData item)
    {
        FocusRoom(item.Id, delegate { SwitchRoomStatusIn(item, rest); });
    }

    /// <summary>
    /// Removes the room from the map first, so each step shrinks it. The harvest room shows its
    /// prosperity gain. Other rooms refresh their tips at the current level, then either update the
    /// for-sale display or place the new build when the level maps to a new build id. After the new
    /// build loads, the group's old and sibling items are cleared and destroyed and the room is
    /// re-initialized. The next step always follows 2000 ms later, whether or not the load has
    /// finished.
    /// </summary>
    private void SwitchRoomStatusIn(RoomItemData item, SMap<RoomItemData, int> rest)
    {
        int level = rest[item];
        rest.remove(item);
        if (item.Id == _hme.personalAdventure.GetHarvestCoinRoomId())
        {
            HGameUI.sceneTips.ShowLteProsperityUp(level);
            TimeDriver.instance.setTimeOut(() => { SwitchRoomStatusByOrder(rest); }, 2000);
            return;
        }

        HGameUI.sceneTips.RefreshComponent<LteTipsComponent>(item, item.Entity);
        int buildId = GetRoomBuildId(item.Id);
        if (item.BuildId == buildId)
        {
            item.Entity.ShowForSale(GetRoomLevel(item.Id) >= -1);
        }
        else
        {
            // The new build's config supplies itemIndex, which selects the item group to clean up
            // after loading.
            GBuildingItemConfig buildConfig = GBuildingItemConfig.getG(buildId);
            LteFbItemEntity entity = _room.SetBuildItem(buildId, false) as LteFbItemEntity;
            if (entity != null)
            {
                entity.Visible = true;
                entity.SetTypeIdLevel(LteFbItemEntity.Type.Lte, item.Id, 1);
                entity.assetLoadComplete += () =>
                {
                    TimeDriver.instance.callLater(() =>
                    {
                        GBuildingItemGroupConfig itemGroup = GBuildingItemGroupConfig.getG(_room.RoomId,
                            buildConfig.itemIndex);
                        if (itemGroup.oldBuildItem != buildId)
                        {
                            BuildItemEntity oldEntity = _room.GetBuildItemEntityById(itemGroup.oldBuildItem);
                            if (oldEntity != null)
                            {
                                Singleton<BuildItemProxy>.Instance.ClearGarbage(oldEntity, () =>
                                {
                                    oldEntity.roomEntity.RemoveItemEntity(oldEntity.itemID);
                                    oldEntity.Destroy();
                                });
                            }
                        }

                        foreach (int id in itemGroup.buildingItemIDs)
                        {
                            if (id != buildId)
                            {
                                BuildItemEntity otherEntity = _room.GetBuildItemEntityById(id);
                                if (otherEntity != null)
                                {
                                    Singleton<BuildItemProxy>.Instance.ClearGarbage(otherEntity, () =>
                                    {
                                        otherEntity.roomEntity.RemoveItemEntity(otherEntity.itemID);
                                        otherEntity.Destroy();
                                    });
                                }
                            }
                        }

                        InitRoomListItem(item);
                    });
                };
                entity.LoadAsset();
                item.Entity = entity;
            }

            // Recording the new build id keeps later comparisons with GetRoomBuildId in step with
            // what was placed.
            item.BuildId = buildId;
        }

        TimeDriver.instance.setTimeOut(() => { SwitchRoomStatusByOrder(rest); }, 2000);
    }

    /// <summary>
    /// 刷新房间和功能建筑
    /// </summary>
    /// <param name="rest"></param>
    /// <param name="fbList"></param>
    private void SwitchRoomStatus(SMap<RoomItemData, int> rest, SList<FbData> fbList)
    {
        if (rest.Count <= 0 && fbList.Count <= 0)
        {
            FocusPrevRoom();
            return;
        }

        GGameC.touch.SetBuildingAndUITouchEnable(false);
        foreach (RoomItemData itemData in rest.getKeys())
        {
            // The harvest room is skipped because its map value is a prosperity gain, not a level.
            if (itemData == null ||
                itemData.Id == _hme.personalAdventure.GetHarvestCoinRoomId())
            {
                continue;
            }

            int level = rest[itemData];
            RoomItemData data = new RoomItemData
            {
                Id = itemData.Id,
                HarvestCoin = itemData.HarvestCoin,
                BuildId = itemData.BuildId,
                Entity = itemData.Entity,
                Level = level,
                MaxLevel = GetMaxLevel(itemData.Id)
            };
            HGameUI.sceneTips.RefreshComponent<LteTipsComponent>(data, data.Entity);
        }

        SwitchRoomStatusByOrder(rest, fbList);
    }

    /// <summary>
    /// Buildings come first: while fbList still holds a non-null entry, that entry is focused and
    /// removed before any room is handled. Rooms then follow in descending level order.
    /// </summary>
    private void SwitchRoomStatusByOrder(SMap<RoomItemData, int> rest, SList<FbData> fbList)
    {
        if (rest.Count <= 0 && fbList.Count <= 0)
        {
            LteReady();
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            return;
        }

        FbData fb = fbList.FirstOrDefault(f => f != null);

        if (fb != null)
        {
            SwitchFbOut(rest, fbList, fb);
            return;
        }

        RoomItemData item = rest.getKeys().OrderByDescending((RoomItemData i) => i != null ? i.Level : -10)
            .FirstOrDefault(i => i != null);
        if (item == null)
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            return;
        }

        SwitchRoomStatusOut(rest, item, fbList);
    }

    private void SwitchRoomStatusOut(SMap<RoomItemData, int> rest, RoomItemData item, SList<FbData> fbList)
    {
        FocusRoom(item.Id, delegate { SwitchRoomStatusIn(item, rest, fbList); });
    }

    /// <summary>
    /// Same steps as the single-map SwitchRoomStatusIn, but it continues with the building-aware
    /// ordering.
    /// </summary>
    private void SwitchRoomStatusIn(RoomItemData item, SMap<RoomItemData, int> rest, SList<FbData> fbList)
    {
        int level = rest[item];
        rest.remove(item);
        if (item.Id == _hme.personalAdventure.GetHarvestCoinRoomId())
        {
            HGameUI.sceneTips.ShowLteProsperityUp(level);
            TimeDriver.instance.setTimeOut(() => { SwitchRoomStatusByOrder(rest, fbList); }, 2000);
            return;
        }

        HGameUI.sceneTips.RefreshComponent<LteTipsComponent>(item, item.Entity);
        int buildId = GetRoomBuildId(item.Id);
        if (item.BuildId == buildId)
        {
            item.Entity.ShowForSale(GetRoomLevel(item.Id) >= -1);
        }
        else
        {
            GBuildingItemConfig buildConfig = GBuildingItemConfig.getG(buildId);
            LteFbItemEntity entity = _room.SetBuildItem(buildId, false) as LteFbItemEntity;
            if (entity != null)
            {
                entity.Visible = true;
                entity.SetTypeIdLevel(LteFbItemEntity.Type.Lte, item.Id, 1);
                entity.assetLoadComplete += () =>
                {
                    TimeDriver.instance.callLater(() =>
                    {
                        GBuildingItemGroupConfig itemGroup = GBuildingItemGroupConfig.getG(_room.RoomId,
                            buildConfig.itemIndex);
                        if (itemGroup.oldBuildItem != buildId)
                        {
                            BuildItemEntity oldEntity = _room.GetBuildItemEntityById(itemGroup.oldBuildItem);
                            if (oldEntity != null)
                            {
                                Singleton<BuildItemProxy>.Instance.ClearGarbage(oldEntity, () =>
                                {
                                    oldEntity.roomEntity.RemoveItemEntity(oldEntity.itemID);
                                    oldEntity.Destroy();
                                });
                            }
                        }

                        foreach (int id in itemGroup.buildingItemIDs)
                        {
                            if (id != buildId)
                            {
                                BuildItemEntity otherEntity = _room.GetBuildItemEntityById(id);
                                if (otherEntity != null)
                                {
                                    Singleton<BuildItemProxy>.Instance.ClearGarbage(otherEntity, () =>
                                    {
                                        otherEntity.roomEntity.RemoveItemEntity(otherEntity.itemID);
                                        otherEntity.Destroy();
                                    });
                                }
                            }
                        }

                        InitRoomListItem(item);
                    });
                };
                entity.LoadAsset();
                item.Entity = entity;
            }

            item.BuildId = buildId;
        }

        TimeDriver.instance.setTimeOut(() => { SwitchRoomStatusByOrder(rest, fbList); }, 2000);
    }

    /// <summary>
    /// A building step only moves the camera; nothing about the building itself changes here.
    /// </summary>
    private void SwitchFbOut(SMap<RoomItemData, int> rest, SList<FbData> fbList, FbData item)
    {
        FocusFb(item, delegate { SwitchFbIn(rest, fbList, item); });
    }

    /// <summary>
    /// Continues as soon as the focus callback arrives, with no 2000 ms pause.
    /// </summary>
    private void SwitchFbIn(SMap<RoomItemData, int> rest, SList<FbData> fbList, FbData item)
    {
        fbList.removeObj(item);
        SwitchRoomStatusByOrder(rest, fbList);
    }

    /// <summary>
    /// Returns the camera to the room or function building the player had open before; when both
    /// ids are set, the building wins. It clears both ids, disables touch during the move and calls
    /// LteReady once the camera arrives. When not in Lte, it only runs LteReady.
    /// </summary>
    private void FocusPrevRoom()
    {
        if (!IsInLteFb)
        {
            LteReady();
            return;
        }

        Vector3 position = Vector3.zero;
        bool focus = false;

        if (_hme.personalAdventure.PrevOpenLteRoomId > 0)
        {
            RoomItemData data = GetRoomItemData(_hme.personalAdventure.PrevOpenLteRoomId);
            if (data?.Entity != null && data.Entity.transform != null)
            {
                position = data.Entity.transform.position;
                focus = true;
            }
        }

        if (_hme.personalAdventure.PrevOpenLteFbId > 0)
        {
            // Only function building entries are searched, never dress entries.
            FbData data = GetFbItemData(_hme.personalAdventure.PrevOpenLteFbId, false);
            if (data?.Entity != null && data.Entity.transform != null)
            {
                position = data.Entity.transform.position;
                focus = true;
            }
        }

        _hme.personalAdventure.PrevOpenLteRoomId = -1;
        _hme.personalAdventure.PrevOpenLteFbId = -1;
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        if (focus)
        {
            Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(position, () =>
            {
                GGameC.touch.SetBuildingAndUITouchEnable(true);
                LteReady();
            });
        }
        else
        {
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            LteReady();
        }
    }

    #region 收获

    /// <summary>
    /// End time of the harvest cooldown in milliseconds, compared with
    /// DateControl.getCurrentTimeMillis. It is set to -1 once that time has passed.
    /// </summary>
    private long _allRewardCoolDown;
    /// <summary>
    /// Offset for building save keys; see SwitchStatus.
    /// </summary>
    private const int FbStatusSaveFlag = 500;
    private const int FbDressStatusSaveFlag = 200;
    private long _allFbRewardCoolDown;

    /// <summary>
    /// Reloads the cooldown end from the player and sets up the harvest-all button. While time
    /// remains, it hides the effect and shows either the remaining time or, at the harvest cap, the
    /// claim text. Otherwise it shows the effect with the claim text. Example: an end at now +
    /// 90000 gives 90000 ms to format.
    /// </summary>
    private void RefreshBtnReceiveAward()
    {
        long now = DateControl.getCurrentTimeMillis();

        _allRewardCoolDown = _hme.building.HarvestCoolDown();
        long timer = long.MaxValue;
        if (_allRewardCoolDown > 0)
        {
            long stick = _allRewardCoolDown - now;
            if (stick > 0)
            {
                if (stick < timer)
                {
                    timer = stick;
                }
            }
            else
            {
                // A finished cooldown is set to -1 so later checks take the ready path without
                // subtracting.
                _allRewardCoolDown = -1;
                timer = -1;
            }
        }
        else
        {
            timer = -1;
        }

        if (timer > 0)
        {
            HGameUI.gameOuter.ShowLteRewardAllEffect(false);
            bool reachMax = _hme.building.isReachHarvestMax();
            HGameUI.gameOuter.ShowLteRewardAllTime(
                reachMax
                    ? _hme.building.GetHarvestClaimStr2()
                    : TimeUtils.getDayOrTimeStringByMillis2(timer, false, true), reachMax);
        }
        else
        {
            HGameUI.gameOuter.ShowLteRewardAllEffect(true);
            HGameUI.gameOuter.ShowLteRewardAllTime(_hme.building.GetHarvestClaimStr2(), false);
        }

        HGameUI.gameOuter.RefreshLteBtnReceiveAward();
    }

    /// <summary>
    /// One-second tick that uses the cooldown cached by RefreshBtnReceiveAward instead of reading
    /// it again. Once the end passes, the value becomes -1, so later ticks show the ready state
    /// until the next refresh. Exceptions are caught and logged instead of reaching TimeDriver.
    /// </summary>
    private void Update(int delay)
    {
        try
        {
            long now = DateControl.getCurrentTimeMillis();

            long timer = long.MaxValue;
            if (_allRewardCoolDown > 0)
            {
                long stick = _allRewardCoolDown - now;
                if (stick > 0)
                {
                    if (stick < timer)
                    {
                        timer = stick;
                    }
                }
                else
                {
                    _allRewardCoolDown = -1;
                    timer = -1;
                }
            }
            else
            {
                timer = -1;
            }

            if (timer > 0)
            {
                bool reachMax = _hme.building.isReachHarvestMax();
                HGameUI.gameOuter.ShowLteRewardAllTime(
                    reachMax
                        ? _hme.building.GetHarvestClaimStr2()
                        : TimeUtils.getDayOrTimeStringByMillis2(timer, false, true), reachMax);
            }
            else
            {
                HGameUI.gameOuter.ShowLteRewardAllEffect(true);
                HGameUI.gameOuter.ShowLteRewardAllTime(_hme.building.GetHarvestClaimStr2(), false);
            }
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

    /// <summary>
    /// Number of reward callbacks still expected from the last ReceiveNotGoldReward. The OnReceive
    /// handlers decrement it and send those rewards to _waitDropEntity. Each entry resets it to 0.
    /// </summary>
    private int _waitDropRewards;
    /// <summary>
    /// Entity that shows the pending drops; when null, the drops go to the shared reward popup.
    /// Each ReceiveNotGoldReward call overwrites it.
    /// </summary>
    private LteFbItemEntity _waitDropEntity;

    /// <summary>
    /// Claims non-coin rewards, only while online and when no earlier claim is still waiting.
    /// Without the resident system it first claims all function buildings, then each non-gold room
    /// that can be claimed. Each group that succeeds adds one to the pending count, however many
    /// rooms succeeded. Shows a tip when nothing was claimed and isShowTips is set. Returns whether
    /// anything was claimed.
    /// </summary>
    public bool ReceiveNotGoldReward(LteFbItemEntity entity = null, bool isShowTips = true)
    {
        if (!HGameC.player.hsystem.checkOnline()) return false;

        if (_waitDropRewards > 0)
        {
            return false;
        }

        if (!Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
        {
            bool canReceive = _hme.functionBuildingLevelUP.ReceiveAllBuilding();
            if (canReceive)
            {
                _waitDropRewards++;
            }

            bool restCanReceive = false;
            foreach (int id in HGameC.player.personalAdventure.GetNotGoldRoomIds())
            {
                if (_hme.personalAdventure.CheckCanReceiveReward(LteFunctionId, id)
                    && _hme.personalAdventure.receiveReward(LteFunctionId, id, true))
                {
                    restCanReceive = true;
                }
            }

            if (restCanReceive)
            {
                _waitDropRewards++;
            }

            if (!canReceive && !restCanReceive && isShowTips)
            {
                HGameUI.getTips().showText(GTextEnum.LteCantReceive2);
            }

            _waitDropEntity = entity;
            return canReceive || restCanReceive;
        }
        else
        {
            bool restCanReceive = false;
            foreach (int id in HGameC.player.personalAdventure.GetNotGoldRoomIds())
            {
                if (_hme.personalAdventure.CheckCanReceiveReward(LteFunctionId, id)
                    && _hme.personalAdventure.receiveReward(LteFunctionId, id, true))
                {
                    restCanReceive = true;
                }
            }

            if (restCanReceive)
            {
                _waitDropRewards++;
            }

            if (!restCanReceive && isShowTips)
            {
                HGameUI.getTips().showText(GTextEnum.LteCantReceive2);
            }

            _waitDropEntity = entity;
            return restCanReceive;
        }
    }

    /// <summary>
    /// Claims the harvest-coin room's reward; on success, the coin source display appears after the
    /// reward popup hides.
    /// </summary>
    public bool ReceiveGoldReward(bool isShowTips = true)
    {
        if (!HGameC.player.hsystem.checkOnline()) return false;

        bool canReceive =
            _hme.personalAdventure.receiveReward(LteFunctionId, _hme.personalAdventure.GetHarvestCoinRoomId(),
                isShowTips);
        if (canReceive)
        {
            HGameUI.awesomeItem.addHideOverCall(() => { HGameUI.gameOuter.ShowHarvestCoinFrom(); });
        }

        return canReceive;
    }

    /// <summary>
    /// Claim-all button, which calls receiveReward with room id 0. Without the resident system, a
    /// room success waits for its popup to hide and one tick more, then tries the building claim
    /// and chains that popup too before AfterReceiveReward. A building-only success waits for its
    /// own popup. With the resident system, only rooms are claimed. A tip appears when nothing
    /// succeeds.
    /// </summary>
    public void ReceiveAllReward()
    {
        if (!Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
        {
            if (_hme.personalAdventure.receiveReward(LteFunctionId, 0, false))
            {
                VibrationControl.play(VibrationType.col2);
                HGameUI.awesomeItem.addHideOverCall(() =>
                {
                    TimeDriver.instance.callLater(() =>
                    {
                        if (_hme.functionBuildingLevelUP.ReceiveAllBuilding())
                        {
                            HGameUI.awesomeItem.addHideOverCall(AfterReceiveReward);
                        }
                        else
                        {
                            AfterReceiveReward();
                        }
                    });
                });
            }
            else if (_hme.functionBuildingLevelUP.ReceiveAllBuilding())
            {
                VibrationControl.play(VibrationType.col2);
                HGameUI.awesomeItem.addHideOverCall(AfterReceiveReward);
            }
            else
            {
                HGameUI.getTips().showText(GTextEnum.LteCantReceive2);
            }
        }
        else
        {
            if (_hme.personalAdventure.receiveReward(LteFunctionId, 0, false))
            {
                VibrationControl.play(VibrationType.col2);
                HGameUI.awesomeItem.addHideOverCall(() => { TimeDriver.instance.callLater(AfterReceiveReward); });
            }
            else
            {
                HGameUI.getTips().showText(GTextEnum.LteCantReceive2);
            }
        }
    }

    /// <summary>
    /// Refreshes the item displays after claims; buildings are refreshed only while the resident
    /// system is closed.
    /// </summary>
    private void AfterReceiveReward()
    {
        RefreshRoomList();
        if (!Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
        {
            RefreshFbList();
        }

        HGameUI.gameOuter.ShowHarvestCoinFrom();
    }

    /// <summary>
    /// While a claim is pending, one reward message is counted against it and shown on the waiting
    /// entity if one is set. Otherwise the rewards go to the shared popup with argument 257.
    /// </summary>
    public void OnReceiveLteRoomReward(SList<ItemData> rewards)
    {
        if (_waitDropRewards > 0)
        {
            _waitDropRewards--;
            if (_waitDropEntity != null)
            {
                _waitDropEntity.ShowReward(rewards);
            }
            else
            {
                HGameUI.awesomeItem.show(rewards, false, 257);
            }
        }
        else
        {
            HGameUI.awesomeItem.show(rewards, false, 257);
        }
    }

    /// <summary>
    /// Same routing for function building rewards, using popup argument 221.
    /// </summary>
    public void OnReceiveFunctionBuildingReward(SList<ItemData> rewards)
    {
        if (_waitDropRewards > 0)
        {
            _waitDropRewards--;
            if (_waitDropEntity != null)
            {
                _waitDropEntity.ShowReward(rewards);
            }
            else
            {
                HGameUI.awesomeItem.show(rewards, false, 221);
            }
        }
        else
        {
            HGameUI.awesomeItem.show(rewards, false, 221);
        }
    }

    #endregion

    #region 引导方法

    /// <summary>
    /// 展示Mask
    /// </summary>
    public void ShowMask(int id)
    {
        try
        {
            RoomItemData item = GetRoomItemData(id);
            // Guide event 1028 and the building highlight fire only once the camera has reached
            // the room, which FocusRoom delays by 500 ms.
            FocusRoom(id, () =>
            {
                GameC.guide.triggerEvent(1028, "OnShowLteMask");
                HGameC.tutorial.AddHighLightForBuilding(item.Entity.transform, true, 400, true,
                    new Vector2(90, -100));
            });
        }
        catch (Exception e)
        {
            Ctrl.localLogError("LTE引导出错，忽略防止卡住" + e);
        }
    }

    /// <summary>
    /// 打开Mask后展示资源机器人剩余CD
    /// </summary>
    public void ShowCoolDown()
    {
    }

    /// <summary>
    /// 指定Mask淡入
    /// </summary>
    /// <param name="id"></param>
    public void ShowMask2(int id)
    {
        try
        {
            GetRoomItemData(id);
            HGameC.tutorial.func_MaskFadeIn();
        }
        catch (Exception e)
        {
            Ctrl.localLogError("LTE引导出错，忽略防止卡住" + e);
        }
    }

    /// <summary>
    /// 显示功能建筑提升界面的Mask
    /// </summary>
    public void ShowFbMask()
    {
        try
        {
            // In the non-resident case, touch stays blocked until the camera has focused the first
            // unlocked function building, and the focus callback restores it.
            GGameC.touch.SetBuildingAndUITouchEnable(false);
            if (!Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
            {
                FbData data = GetFbUnlockedItemData(false);
                // With no unlocked building, FocusFb calls back at once, so the mask still fades
                // in.
                FocusFb(data, () =>
                {
                    try
                    {
                        GGameC.touch.SetBuildingAndUITouchEnable(true);
                        HGameC.tutorial.func_MaskFadeIn();
                    }
                    catch (Exception e)
                    {
                        Ctrl.localLogError("LTE引导出错，忽略防止卡住" + e);
                    }
                });
            }
        }
        catch (Exception e)
        {
            Ctrl.localLogError("LTE引导出错，忽略防止卡住" + e);
        }
    }

    public void ShowFbCoolDown()
    {
        // After one second, guide event 1176 fires; if the reward popup is showing, it fires when
        // that popup hides.
        TimeDriver.instance.setTimeOut(() =>
        {
            try
            {
                if (HGameUI.awesomeItem.isShow)
                {
                    HGameUI.awesomeItem.addHideOverCall(() => { GameC.guide.triggerEvent(1176); });
                }
                else
                {
                    GameC.guide.triggerEvent(1176);
                }
            }
            catch (Exception e)
            {
                Ctrl.localLogError("功能建筑引导出错，忽略防止卡住" + e);
            }
        }, 1000);
    }

    /// <summary>
    /// 指定要显示的功能建筑的Mask淡入
    /// </summary>
    public void ShowFbMask2()
    {
        try
        {
            GetFbUnlockedItemData(false);
            HGameC.tutorial.func_MaskFadeIn();
        }
        catch (Exception e)
        {
            Ctrl.localLogError("功能建筑引导出错，忽略防止卡住" + e);
        }
    }

    #endregion

    /// <summary>
    /// Runs after status sequences and conversion popups. Offline, it only triggers guide event
    /// 1168. Without the resident system, any balance of currency 30 is sent for conversion, and
    /// guide event 1168 fires when the balance is zero. With it, a zero balance instead requests
    /// the compensation, unless it has already been taken.
    /// </summary>
    private void LteReady()
    {
        if (!_hme.hsystem.checkOnline())
        {
            GameC.guide.triggerEvent(1168);
            return;
        }

        if (!Singleton<LteResidentSysControl>.Instance.IsOpenLteResidentSystem())
        {
            if (_hme.hrole.getCurrency(30) > 0)
            {
                _hme.send(PersonalAdventureCurrencyConversionRequest.create(LteFunctionId));
            }
            else
            {
                GameC.guide.triggerEvent(1168);
            }

            return;
        }


        if (_hme.hrole.getCurrency(30) > 0)
        {
            _hme.send(PersonalAdventureCurrencyConversionRequest.create(LteFunctionId));
        }
        else
        {
            if (!_hme.functionBuildingLevelUP.getHPartData().lteCompensate)
            {
                _hme.functionBuildingLevelUP.lteCompensate();
            }
        }
    }

    /// <summary>
    /// Shows the conversion result and runs LteReady again when the popup closes, so the currency
    /// balance is checked once more.
    /// </summary>
    public void LteCurrencyToStar(int lteCurrencyNum, int starNum)
    {
        HGameUI.lteToStar.addHideOverCall(LteReady);
        HGameUI.lteToStar.show(lteCurrencyNum, starNum);
    }

    /// <summary>
    /// Same pattern for the function building compensation popup: LteReady runs again when it
    /// closes.
    /// </summary>
    public void FunctionBuildingToStar(DIntData compensate)
    {
        HGameUI.lteFbToStar.addHideOverCall(LteReady);
        HGameUI.lteFbToStar.show(compensate);
    }

    /// <summary>
    /// Per-room cache: Level holds the last GetRoomLevel code, BuildId the build currently placed,
    /// and Entity its scene object, which is null until placed.
    /// </summary>
    public class RoomItemData
    {
        public int Id;
        public bool HarvestCoin;
        public int BuildId;
        public LteFbItemEntity Entity;
        public int Level;
        public int MaxLevel;
    }

    /// <summary>
    /// Per-building cache. IsDress chooses between dress configs and function building configs, and
    /// Id keys the dress group or building config.
    /// </summary>
    public class FbData
    {
        public int Id;
        public LteFbItemEntity Entity;
        public bool IsDress;
    }
}
