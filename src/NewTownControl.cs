/*
 * Runs a town scene chosen by a function id: entering it, loading its room items, handling reward,
 * unlock and lottery responses, and leaving it. ClickEnterNewTown checks a chain of guards, raises
 * _isMoveOuter and asks the state machine for the NEWTOWN state behind a loading screen.
 * DoEnterNewTown moves the camera, enters the room, builds _roomItemMap entries and starts a
 * 1-second interval. The flags _isMoveOuter, _isEntering, _isInNewTown and _isQuitting mark the
 * phases, and IsInNewTown is true during any of the first three. Player-part requests (GetReward,
 * UnlockRoom) and the OnGotReward and OnUnlockRoom handlers share _functionId, _room and
 * _roomItemMap to move the camera, tint renderers and refresh tip components.
 */
using System;
using System.Linq;
using DG.Tweening;
using PeltaLor.Analysis;
using ShineEngine;
using Spine;
using Spine.Unity;
using Tripeaks.Utils;
using Tripeaks.Manager;
using TriPeaks.Global;
using UnityEngine;

/// <summary>
/// 新小镇控制
/// </summary>
public class NewTownControl : Singleton<NewTownControl>
{
    /// <summary>
    /// Property ids are resolved once. The colour code writes _Color on ordinary materials and
    /// _Brightness on Spine skeleton materials.
    /// </summary>
    private static readonly int Brightness = Shader.PropertyToID("_Brightness");
    private static readonly int Color = Shader.PropertyToID("_Color");

    /// <summary>
    /// Assigned only in the EnterRoom1 callback, so it stays null until the first entry finishes.
    /// LoadRooms, SetAllColor and the unlock path all dereference it.
    /// </summary>
    private RoomEntity _room;
    
    private bool _isMoveOuter;
    private bool _isInNewTown;
    private bool _isEntering;
    private bool _isQuitting;
    /// <summary>
    /// Handle of the TimeDriver interval that drives Update. A value above 0 means a live interval,
    /// and it is reset to -1 after each clear.
    /// </summary>
    private int _updateInterval;

    /// <summary>
    /// Selects the config and data used by MainConfig and Data. DoQuitNewTown sets it to -1, and
    /// Destroy only touches the room when it is above 0.
    /// </summary>
    private int _functionId;

    /// <summary>
    /// True from the start of a lottery sequence until OnLotteryComplete. It is set both by
    /// OnLottery and by the automatic lottery request in OnGotReward.
    /// </summary>
    public bool IsLottery = false;
    /// <summary>
    /// Becomes true 5000 ms after the lottery result is shown. OnLotteryComplete needs it, so an
    /// early tap cannot end the sequence.
    /// </summary>
    private bool _canCompleteLottery;

    /// <summary>
    /// Each entry is the set of room ids lit in one flash step of the lottery. It is filled by
    /// LotterySetBright and drained by ShowQueue.
    /// </summary>
    private readonly SQueue<IntSet> _lotteryQueue = new SQueue<IntSet>();
    /// <summary>
    /// Opaque white; its red channel of 1 is also the brightness written to Spine materials.
    /// </summary>
    private static readonly UnityEngine.Color BrightColor = new UnityEngine.Color(1f, 1f, 1f, 1f);

    private HPlayer Hme => HGameC.player;
    public bool IsInNewTown => _isMoveOuter || _isEntering || _isInNewTown;
    
    private GNewTownMainConfig MainConfig => GNewTownMainConfig.getG(_functionId);
    private NewTownPart Part => Hme.newTown;
    /// <summary>
    /// Reads the current function's data from the player part, so _functionId must be set before
    /// any access.
    /// </summary>
    private NewTownOneData Data => Part.getHPartData().functionDataMap[_functionId];

    /// <summary>
    /// Resets only the phase flags; _functionId, the interval handle and the cached room map are
    /// left as they are.
    /// </summary>
    public void Init()
    {
        _isEntering = false;
        _isInNewTown = false;
        _isMoveOuter = false;
        _isQuitting = false;
    }

    #region 进入小镇
    /// <summary>
    /// Each guard returns silently, except the hotfix check, which shows a prompt first. The scene
    /// switch-action check is skipped while the town guide runs.
    /// </summary>
    public void ClickEnterNewTown(int funcId)
    {
        var mainConfig = GNewTownMainConfig.getG(funcId);
        if (mainConfig == null)
        {
            return;
        }
        
        if (!HGameUI.gameOuter.IsGuidingNewTown)
        {
            if (HGameC.player.hscene.hasSwitchAction())
            {
                return;
            }
        }

        if (IsInNewTown)
        {
            return;
        }

        if (DinnerPartyRoomControl.Instance.IsInDinnerPartyRoomBuild)
        {
            return;
        }

        if (DinnerPartyMergeRoomControl.Instance.IsInDinnerPartyMergeRoomBuild)
        {
            return;
        }

        if (AdventureControl.Instance.IsInAdventure)
        {
            return;           
        }

        if (HGameUI.novice.isShow)
        {
            return;
        }

        if (BuildingTaskActionController.Instance.isInTaskActionID(99999))
        {
            return;
        }

        if (!GameC.resourceInfo.checkDelayHotfix(mainConfig.hotfixInfoId))
        {
            DelayHotfixTool.showPromptText(mainConfig.hotfixInfoId);
            return;
        }

        // These steps run only after every guard has passed, ending with the scene transition.
        Tripeaks.Utils.WinManager.Instance.CancelPopAction(55);
        EventTracker.Instance().LogEventThinkData("town_enter");
        HGameC.playerUtil.EnterFunction(funcId);
        EnterNewTown(funcId);
    }

    /// <summary>
    /// Raises _isMoveOuter first so that IsInNewTown turns true at once, which makes later clicks
    /// return during loading.
    /// </summary>
    private void EnterNewTown(int funcId)
    {
        _isMoveOuter = true;
        if (HGameC.scene.isSceneID(SceneType.Game) && HGameUI.gameOuter.NeedMoveOuter())
        {
            //收起玩家房间副本入口
            GGameC.player.dispatch(GameEvent.MOVE_OA_NEWTOWN);
        }
        // Once the loading screen is up, it requests the NEWTOWN state with funcId. 500 ms after
        // the state change reports back, it hides the loading screen if it is still shown.
        HGameUI.loadScene.showLoad(SceneType.Game, () =>
        {
            Singleton<GameStateMachine>.Instance.ChangeState(GameStateEnum.NEWTOWN, result =>
            {
                TimeDriver.instance.setTimeOut(()=>
                {
                    if (HGameUI.loadScene.isShow)
                    {
                        HGameUI.loadScene.hideLoad();
                    }
                }, 500);
            }, funcId);
        });
    }

    /// <summary>
    /// Clears the pending-transition flag, then ignores the call if an entry is already in
    /// progress.
    /// </summary>
    public void DoEnterNewTown(int funcId)
    {
        _isMoveOuter = false;
        
        if (_isEntering)
        {
            return;
        }

        _isEntering = true;
        IsLottery = false;
        _canCompleteLottery = false;

        // Must be set before MainConfig is read, because MainConfig looks up its config by
        // _functionId.
        _functionId = funcId;

        var mainConfig = MainConfig;
        if (mainConfig == null)
        {
            return;
        }
        
        var roomPath = string.Format(ConstData.cameraPath, mainConfig.roomId);
        
        // The first callback is empty. The second receives a size, hides the lobby for the town
        // room and enters that room.
        SwitchRoomControl.MoveToCameraPath(mainConfig.roomId, roomPath, Vector3.zero, () =>
        {
        }, size =>
        {
            //小镇房间状态同步
            Singleton<BuildNewControl>.Instance.HideLobby2(mainConfig.roomId);

            SwitchRoomControl.EnterRoom1(mainConfig.roomId, room =>
            {
                // _room has to be assigned before LoadRooms, which places build items on it. The
                // flags switch from entering to inside here.
                _room = room;
                HGameUI.gameOuter.EnterNewTown();
                Singleton<CharaterControl>.Instance.RemoveAllCharacter();
                _isEntering = false;
                _isInNewTown = true;

                LoadRooms();
                
                // AfterEnterNewTown runs 2000 ms after the room is entered, decoupled from asset
                // loading.
                TimeDriver.instance.setTimeOut(AfterEnterNewTown, 2000);

                // Clears any earlier interval before starting a new one, so only one 1000 ms
                // Update tick is active.
                if (_updateInterval > 0)
                {
                    TimeDriver.instance.clearInterval(_updateInterval);
                    _updateInterval = -1;
                }
                _updateInterval = TimeDriver.instance.setInterval(Update, 1000);
            });
        });
    }

    /// <summary>
    /// While guiding, it only fires the enter guide event. Otherwise, if the part reports
    /// IsNeedReward3, it requests reward type 3, which OnGotReward routes to OnLottery; if not, it
    /// fires the guide event.
    /// </summary>
    private void AfterEnterNewTown()
    {
        if (HGameUI.gameOuter.IsGuidingNewTown)
        {
            NewTownReady();
            return;
        }
        
        //根据需求弹窗要在这里弹
        if (Part.IsNeedReward3)
        {
            Hme.hrole.delayRefreshCoin.reStart();
            Part.GetReward(_functionId, 3);
        }
        else
        {
            NewTownReady();
        }
    }

    private void NewTownReady()
    {
        GameC.guide.triggerEvent(GuideEventType.NEWTOWN_ENTER);
    }
    #endregion


    #region 退出小镇
    /// <summary>
    /// Guarded against re-entry by _isQuitting and ignored when not in town. The flag stays raised
    /// until DoQuitNewTown clears it.
    /// </summary>
    public void QuitNewTown(int enterState)
    {
        if (_isQuitting)
        {
            return; 
        }

        if (!IsInNewTown)
        {
            return;
        }

        _isQuitting = true;

        if (HGameC.scene.isSceneID(SceneType.Game) && HGameUI.gameOuter.NeedMoveOuter())
        {
            //收起玩家房间副本入口
            GGameC.player.dispatch(GameEvent.MOVE_OA_NEWTOWN);
        }

        HGameUI.loadScene.showLoad(SceneType.Game, () =>
        {
            // Only BUILD_NEW is kept as the target; any other enterState falls back to
            // NORMAL_LEVEL.
            var type = enterState == GameStateEnum.BUILD_NEW ? GameStateEnum.BUILD_NEW : GameStateEnum.NORMAL_LEVEL;
            Singleton<GameStateMachine>.Instance.ChangeState(type, result =>
            {
                TimeDriver.instance.setTimeOut(()=>
                {
                    // The hide-over callback is registered before hideLoad, so CheckIconsFly runs
                    // once the loading screen has gone.
                    HGameUI.loadScene.setHideOverCall(() =>
                    {
                        HGameUI.gameOuter.CheckIconsFly();
                    });
                    if (HGameUI.loadScene.isShow)
                    {
                        HGameUI.loadScene.hideLoad();
                    }
                }, 500);
            });
        });
    }

    /// <summary>
    /// Clears the inside and quitting flags. The room entity and the town UI are removed only when
    /// the next state is NORMAL_LEVEL or BUILD_NEW. The callback gets true synchronously.
    /// </summary>
    public void DoQuitNewTown(int nextType, Action<bool> callback = null)
    {
        _isInNewTown = false;
        _isQuitting = false;

        GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownError");

        HGameUI.sceneTips.RemoveNewTown();

        if (nextType == GameStateEnum.NORMAL_LEVEL || nextType == GameStateEnum.BUILD_NEW)
        {
            // Reads MainConfig, which depends on _functionId, so this must run before _functionId
            // is reset at the end.
            Singleton<BuildNewControl>.Instance.RemoveRoomEntity(MainConfig.roomId);
            HGameUI.gameOuter.QuitNewTownScene();
            
            Singleton<CharaterControl>.Instance.QuitAdventure();
        }

        if (_updateInterval > 0)
        {
            TimeDriver.instance.clearInterval(_updateInterval);
            _updateInterval = -1;
        }

        if (callback != null)
        {
            callback(true);
        }

        // Set last so that earlier MainConfig lookups in this method still resolve.
        _functionId = -1;
    }
    #endregion

    /// <summary>
    /// Resets every flag and stops the interval. The room entity is removed only while a function
    /// id above 0 is still set, which is not the case after DoQuitNewTown.
    /// </summary>
    public void Destroy()
    {
        _isMoveOuter = false;
        _isInNewTown = false;
        _isEntering = false;
        _isQuitting = false;
        
        if (_functionId > 0)
        {
            Singleton<BuildNewControl>.Instance.RemoveRoomEntity(MainConfig.roomId);
        }
        if (_updateInterval > 0)
        {
            TimeDriver.instance.clearInterval(_updateInterval);
            _updateInterval = -1;
        }
    }
    
    /// <summary>
    /// Per-room state: the config id, the build id currently placed, whether the room is unlocked,
    /// and the entity loaded for it. Entity is null when SetBuildItem did not return a
    /// NewTownItemEntity.
    /// </summary>
    private class RoomItemData
    {
        public int Id;
        public int BuildId;
        public bool IsUnlocked;
        public NewTownItemEntity Entity;
    }
    
    /// <summary>
    /// 房间建筑没有用到，但过渡界面需要建筑定位、
    /// 玩法先用build表，然后调到小镇的坐标，建筑最后再改设计的表
    /// </summary>
    private readonly IntObjectMap<RoomItemData> _roomItemMap = new IntObjectMap<RoomItemData>();
    /// <summary>
    /// Builds the map only while it is empty, so unlock state is read from Data.roomSet on the
    /// first entry only. Later entries reuse cached BuildId and IsUnlocked, which
    /// OnUnlockRoomAfterCamera keeps current. Each item is then placed on _room.
    /// </summary>
    private void LoadRooms()
    {
        if (_roomItemMap.Count <= 0)
        {
            foreach (var roomConfig in GNewTownRoomConfig.getGDic())
            {
                var id = roomConfig.id;
                var isUnlocked = Data.roomSet.contains(roomConfig.id);
                _roomItemMap.put(id, new RoomItemData
                {
                    Id = id,
                    BuildId = isUnlocked ? roomConfig.unlockedBuildId : roomConfig.lockedBuildId,
                    IsUnlocked = isUnlocked
                });
            }
        }

        foreach (var itemData in _roomItemMap)
        {
            if (_room.SetBuildItem(itemData.BuildId) is NewTownItemEntity entity)
            {
                entity.Visible = true;
                entity.SetData(itemData.Id, itemData.IsUnlocked);
                // Tips are refreshed only after the asset has loaded, deferred with callLater.
                entity.assetLoadComplete += () =>
                {
                    TimeDriver.instance.callLater(() =>
                    {
                        InitRoomItemList(itemData);
                    });
                };
                entity.LoadAsset();
                // InitRoomItemList reads Entity, so it must be assigned before the deferred
                // handler runs.
                itemData.Entity = entity;
            }
            else
            {
                // Without an entity the tip component is refreshed at once, with whatever Entity
                // the item already holds.
                InitRoomItemList(itemData);
            }
        }
    }

    /// <summary>
    /// Called late, after an asset load, so the town may already have been left. It refreshes a tip
    /// only for ids that have a room config.
    /// </summary>
    private void InitRoomItemList(RoomItemData itemData)
    {
        //附着装载等待资源加载可能退出了，这里需要检查
        if (!IsInNewTown)
        {
            return;
        }
        
        if (itemData == null)
        {
            return;
        }
        var roomId = itemData.Id;
        if (GNewTownRoomConfig.getG(roomId) != null)
        {
            HGameUI.sceneTips.RefreshComponent<NewTownTipsComponent>(roomId, itemData.Entity);
        }
    }
    
    /// <summary>
    /// When offline, it fires the error guide event and ends guiding. Online, only rooms 1 and 2
    /// request a reward, passing the room id as the reward type that OnGotReward maps to the same
    /// currency slot.
    /// </summary>
    public void OnClickRoomReward(int roomId, NewTownItemEntity entity)
    {
        if (!Hme.hsystem.checkOnline())
        {
            GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownError");
            HGameUI.gameOuter.IsGuidingNewTown = false;
            return;
        }
        
        GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownClickRoom");
        
        Hme.hrole.delayRefreshCoin.reStart();
        switch (roomId)
        {
            case 1:
            case 2:
                Hme.newTown.GetReward(_functionId, roomId);
                break;
        }
    }
    
    /// <summary>
    /// The callback is always invoked. It runs at once when outside the town or when the room has
    /// no usable entity; otherwise it runs 500 ms after the camera, at size 5, reaches the room.
    /// </summary>
    public void FocusRoom(int roomId, Action callback = null)
    {
        if (!IsInNewTown)
        {
            callback?.Invoke();
            return;
        }

        var roomItemData = _roomItemMap[roomId];
        if (roomItemData?.Entity == null || roomItemData.Entity.transform == null)
        {
            callback?.Invoke();
            return;
        }

        Singleton<CameraMoveControl>.Instance.SetCameraSizeParallel(5);
        Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(roomItemData.Entity.transform.position, () =>
        {
            TimeDriver.instance.setTimeOut(() =>
            {
                callback?.Invoke();
            }, 500);
        });
    }
    
    /// <summary>
    /// Checks run in order: online state, item present and still locked, config, player level,
    /// building task, then cost. The first failure returns, and only the level, task and cost
    /// failures show feedback.
    /// </summary>
    public void UnlockRoom(int roomId)
    {
        if (!Hme.hsystem.checkOnline())
        {
            GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownError");
            HGameUI.gameOuter.IsGuidingNewTown = false;
            return;
        }
        
        GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownClickRoom");
        
        var roomItemData = _roomItemMap[roomId];
        if (roomItemData == null || roomItemData.IsUnlocked)
        {
            return;
        }
        
        var roomConfig = GNewTownRoomConfig.getG(roomId);
        if (roomConfig == null)
        {
            return;
        }
        if (roomConfig.unlockLevel > 0 && Hme.hrole.getNormalLeveLevel() < roomConfig.unlockLevel)
        {
            // For example, unlockLevel 10 with the player at level 8 shows the tip with 10.
            HGameUI.getTips().showText(string.Format(GTextEnum.Newtown_text_1, roomConfig.unlockLevel));
            return;
        }
        if (roomConfig.unlockBuildingTaskId > 0 && !Hme.building.isMainTaskFinsih(roomConfig.unlockBuildingTaskId))
        {
            // Integer division drops the last three digits; for example, task id 12005 is shown as
            // 12.
            HGameUI.getTips().showText(string.Format(GTextEnum.Newtown_text_2, roomConfig.unlockBuildingTaskId / 1000));
            return;
        }
        if (roomConfig.unlockCost != null && roomConfig.unlockCost.key > 0 && roomConfig.unlockCost.value > 0 &&
            !Hme.hrole.hasCurrency(roomConfig.unlockCost.key, roomConfig.unlockCost.value))
        {
            // Lacking coins opens the shop and lacking KingDiamand shows a tip. Any other currency
            // returns with no feedback.
            switch (roomConfig.unlockCost.key)
            {
                case CurrencyType.Coin:
                    Hme.hrole.openShop();
                    break;
                case CurrencyType.KingDiamand:
                    HGameUI.getTips().showText(GTextEnum.Newtown_text_6);
                    break;
            }
            return;
        }
        Part.UnlockRoom(_functionId, roomId);
    }

    /// <summary>
    /// Disables touch; it is turned back on in OnUnlockRoomRefreshTips after the unlock effect. The
    /// camera then frames the room before the build item is swapped.
    /// </summary>
    public void OnUnlockRoom(int roomId)
    {
        var roomConfig = GNewTownRoomConfig.getG(roomId);
        var roomData = _roomItemMap[roomId];
        if (roomConfig == null || roomData == null)
        {
            return;
        }
        
        GUIControl.setTouchEnabled(false, 30000);
        
        if (roomConfig.addReward != null && roomConfig.addReward.Length > 0)
        {
            Singleton<CameraMoveControl>.Instance.SetCameraSizeParallel(8);

            Vector3 targetPos;
            if (roomConfig.addReward.Length >= 2)
            {
                // With two or more reward entries the target is the midpoint of the anchors of
                // rooms 1 and 2, whatever keys the entries hold.
                targetPos = (_roomItemMap[1].Entity.Anchor.position + _roomItemMap[2].Entity.Anchor.position) / 2;
            }
            else
            {
                targetPos = _roomItemMap[roomConfig.addReward[0].key].Entity.Anchor.position;
            }

            // Averaged with the unlocked room's anchor. For example, the room at (4,0,0) with
            // rooms 1 and 2 at (0,0,0) and (2,0,0) gives a midpoint of (1,0,0) and a final target
            // of (2.5,0,0).
            targetPos = (roomData.Entity.Anchor.position + targetPos) / 2;

            Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(targetPos, () =>
            {
                OnUnlockRoomAfterCamera(roomId);
            });
        }
        else
        {
            Singleton<CameraMoveControl>.Instance.SetCameraSizeParallel(6);
            Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(roomData.Entity.Anchor.position, () =>
            {
                OnUnlockRoomAfterCamera(roomId);
            });
        }
    }

    /// <summary>
    /// Places unlockedBuildId on the room. After its asset loads, it removes the group's old item
    /// and every other item of the same group, then plays the unlock tips.
    /// </summary>
    private void OnUnlockRoomAfterCamera(int roomId)
    {
        var roomConfig = GNewTownRoomConfig.getG(roomId);
        var roomItemData = _roomItemMap[roomId];
        if (roomConfig == null || roomItemData == null)
        {
            return;
        }
        var newBuildId = roomConfig.unlockedBuildId;

        var buildConfig = GBuildingItemConfig.getG(newBuildId);
        if (_room.SetBuildItem(newBuildId) is NewTownItemEntity entity)
        {
            entity.Visible = true;
            entity.SetData(roomId, true);
            entity.assetLoadComplete += () =>
            {
                TimeDriver.instance.callLater(() =>
                {
                    // The group is found by the room id and the new build's item index. Every id
                    // in the group except the new one is treated as an entity to remove.
                    var groupConfig = GBuildingItemGroupConfig.getG(_room.RoomId, buildConfig.itemIndex);
                    if (groupConfig.oldBuildItem != newBuildId)
                    {
                        var oldEntity = _room.GetBuildItemEntityById(groupConfig.oldBuildItem);
                        if (oldEntity != null)
                        {
                            // 移除老建筑，生成新建筑时需要把老建筑移除，否则会导致TaskGuide arrowPos null，老建筑会挡住新建筑，新建筑会看不见
                            Singleton<BuildItemProxy>.Instance.ClearGarbage(oldEntity, () =>
                            {
                                oldEntity.roomEntity.RemoveItemEntity(oldEntity.itemID);
                                oldEntity.Destroy();
                            });
                        }
                    }
                    foreach (var buildId in groupConfig.buildingItemIDs)
                    {
                        if (buildId != newBuildId)
                        {
                            var otherEntity = _room.GetBuildItemEntityById(buildId);
                            if (otherEntity != null)
                            {
                                // 移除老建筑，生成新建筑时需要把老建筑移除，否则会导致TaskGuide arrowPos null，老建筑会挡住新建筑，新建筑会看不见
                                Singleton<BuildItemProxy>.Instance.ClearGarbage(otherEntity, () =>
                                {
                                    otherEntity.roomEntity.RemoveItemEntity(otherEntity.itemID);
                                    otherEntity.Destroy();
                                });
                            }
                        }
                    }

                    OnUnlockRoomRefreshTips(roomItemData);
                });
            };
            entity.LoadAsset();
            roomItemData.Entity = entity;
        }
        // Updated synchronously, before the asset loads, so later lookups already see the room as
        // unlocked.
        roomItemData.BuildId = newBuildId;
        roomItemData.IsUnlocked = true;
    }

    /// <summary>
    /// When the unlock effect ends, it shows the next tip, re-enables touch and fires the unlock
    /// guide event. Coin flights start in parallel.
    /// </summary>
    private void OnUnlockRoomRefreshTips(RoomItemData roomItemData)
    {
        HGameUI.sceneTips.NewTownShowUnlockEffect(roomItemData.Id, roomItemData.Entity, ()=>
        {
            HGameUI.sceneTips.NewTownRefreshNext();
            GUIControl.setTouchEnabled(true, 30000);
            GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownUnlockRoom");
        });

        var roomConfig = GNewTownRoomConfig.getG(roomItemData.Id);
        //炸开的特效飞奖励
        if (roomConfig.addReward != null && roomConfig.addReward.Length > 0)
        {
            foreach (var addReward in roomConfig.addReward)
            {
                // Each reward entry uses its key as the target room id and its value as the coin
                // count. Coins fly from the unlocked room's anchor to that room's anchor.
                var roomId = addReward.key;
                var coinCount = addReward.value;
                var roomData = _roomItemMap[roomId];
                var startPos = HGameUI.gameOuter.GetLocalPosByEntityPos(roomItemData.Entity.Anchor.position);
                var endPos = HGameUI.gameOuter.GetLocalPosByEntityPos(roomData.Entity.Anchor.position);
                HGameUI.gameOuter.FlyAddGold(startPos, endPos, Hme.hbag.createItem(GCurrencyConfig.getG(CurrencyType.Coin).bindItemID, coinCount),
                    () => { HGameUI.sceneTips.NewTownShowUpCoinEffect(roomData.Id); });
            }
        }
    }
    #region 领奖 & 抽奖

    /// <summary>
    /// Ignores responses for any function other than the current one. Types 0 to 2 fly coins and
    /// type 3 starts the lottery, which adds no items here.
    /// </summary>
    public void OnGotReward(int funcId, int rewardType, int roomId)
    {
        if (funcId != _functionId)
        {
            return;
        }
        
        var itemList = new SList<ItemData>();
        var rewardPos = Vector3.zero;
        DIntData currencyData;
        switch (rewardType)
        {
            // Type 0 collects both slots but flies them from the gold position of slot 1.
            case 0:
                currencyData = Part.GetNewTownRewardCurrencyNum(funcId, 1);
                itemList.add(Hme.hbag.createItem(GCurrencyConfig.getG(currencyData.key).bindItemID, currencyData.value));
                currencyData = Part.GetNewTownRewardCurrencyNum(funcId, 2);
                itemList.add(Hme.hbag.createItem(GCurrencyConfig.getG(currencyData.key).bindItemID, currencyData.value));
                rewardPos = HGameUI.sceneTips.NewTownGetRewardGoldPosition(1);
                break;
            case 1:
            case 2:
                currencyData = Part.GetNewTownRewardCurrencyNum(funcId, rewardType);
                itemList.add(Hme.hbag.createItem(GCurrencyConfig.getG(currencyData.key).bindItemID, currencyData.value));
                rewardPos = HGameUI.sceneTips.NewTownGetRewardGoldPosition(rewardType);
                break;
            case 3:
                OnLottery(roomId);
                break;
        }

        // One coin flight per collected item, each firing the got-reward guide event. Type 0
        // therefore fires it twice.
        if (itemList.size() > 0)
        {
            var localPos = HGameUI.gameOuter.GetLocalPosByWorldPos(rewardPos);
            for (int i = 0; i < itemList.size(); i++)
            {
                HGameUI.commonColumn.FlyCoinReward(localPos, ()=>
                {
                    GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownGotReward");
                });
            }
        }

        // 1000 ms later, only after a type 2 reward, it chains a lottery request if the player is
        // still in town, not quitting, eligible and online.
        TimeDriver.instance.setTimeOut(() =>
        {
            if (IsInNewTown && !_isQuitting &&
                rewardType == 2 && Hme.newTown.CheckNewTownLottery(_functionId) && Hme.hsystem.checkOnline())
            {
                HGameUI.commonColumn.ChangeToDataById(HGameFlyIconsType.FLY_ICONS_FACTORY);
                IsLottery = true;
                Hme.hrole.delayRefreshCoin.reStart();
                Hme.newTown.GetReward(_functionId, 3);
            }
        }, 1000);

        RefreshTipsComponentByType(rewardType);
    }

    /// <summary>
    /// Built from the first three config values with alpha 1 on every access. For Spine materials
    /// only its red channel is used as brightness.
    /// </summary>
    private UnityEngine.Color DarkColor => new UnityEngine.Color(MainConfig.lotteryDarkColor[0], MainConfig.lotteryDarkColor[1],
        MainConfig.lotteryDarkColor[2], 1);

    /// <summary>
    /// The timeline runs as follows. After scale time plus wait time it darkens everything over
    /// lotteryStartDarkTime and follows the centre room. After lotteryStartDarkTime more, it
    /// flashes rooms. For example, 300 + 200 starts the darkening at 500 ms, and a dark time of 800
    /// starts the flashing at 1300 ms.
    /// </summary>
    public void OnLottery(int roomId)
    {
        HGameUI.commonColumn.ChangeToDataById(HGameFlyIconsType.FLY_ICONS_FACTORY);
        IsLottery = true;
        GUIControl.setTouchEnabled(false, 30000);
        HGameUI.gameOuter.changeMoveState(GameOuterController.STATE_FOCUS);
        HGameUI.sceneTips.NewTownPlayLottery();
        GMainC.audio.playSoundByID(404);

        var centerRoomConfig = GNewTownRoomConfig.getG(MainConfig.lotteryCenterRoom);

        TimeDriver.instance.setTimeOut(() =>
        {
            SetAllColor(false, MainConfig.lotteryStartDarkTime);

            Singleton<CameraMoveControl>.Instance.FollowNewTownBuilding(centerRoomConfig.unlockedBuildId,
                MainConfig.lotteryCameraSize, () => { }, MainConfig.lotteryStartFocusTime);

            TimeDriver.instance.setTimeOut(() =>
            {
                ShowLottery(roomId, () =>
                {
                    HGameUI.sceneTips.NewTownStartShowLotteryResult(roomId);

                    // After lotteryWaitSpineTime it focuses the winning room, shows the result,
                    // and allows completion 5000 ms later.
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        //聚焦到抽中的房间
                        var roomConfig = GNewTownRoomConfig.getG(roomId);
                        Singleton<CameraMoveControl>.Instance.FollowNewTownBuilding(roomConfig.unlockedBuildId,
                            MainConfig.lotteryResultFocusSize, () => { }, MainConfig.lotteryResultFocusTime, 1.2f);
                        
                        HGameUI.sceneTips.NewTownShowLotteryResult(roomId);

                        TimeDriver.instance.setTimeOut(() => { _canCompleteLottery = true; }, 5000);
                    }, MainConfig.lotteryWaitSpineTime);

                    TimeDriver.instance.setTimeOut(() =>
                    {
                        GMainC.audio.playSoundByID(407);
                    }, 1);
                });
            }, MainConfig.lotteryStartDarkTime);
        }, MainConfig.lotteryStartScaleTime + MainConfig.lotteryWaitStartTime);
    }

    /// <summary>
    /// Needs both an active lottery and the 5000 ms delay to have passed. Both flags are cleared
    /// before the effects so repeated calls return.
    /// </summary>
    public void OnLotteryComplete()
    {
        if (!IsLottery)
        {
            return;
        }

        if (!_canCompleteLottery)
        {
            return;
        }
        
        HGameUI.commonColumn.ChangeToDataById(HGameFlyIconsType.FLY_ICONS_BASE_MERGE);
        IsLottery = false;
        _canCompleteLottery = false;

        Singleton<CameraMoveControl>.Instance.ClearCameraFollow();

        // Coins fly from this fixed local position, and touch comes back when that flight
        // finishes.
        var localPos = new Vector3(-100, 200);

        HGameUI.commonColumn.FlyCoinReward(localPos, ()=>
        {
            GUIControl.setTouchEnabled(true, 30000);
        });

        SetAllColor(true, MainConfig.lotteryResumeTime);
        HGameUI.sceneTips.NewTownCompleteLottery();
        HGameUI.gameOuter.changeMoveState(GameOuterController.STATE_NORMAL);
        GMainC.audio.playSoundByID(1);
    }

    /// <summary>
    /// Ordinary renderers get `material.color` on their per-renderer material instances. Spine
    /// renderers get _Brightness on shared materials, set to the colour's red channel. When time is
    /// 0 or below the change is instant; otherwise it is tweened over time/1000 seconds, so 800
    /// becomes 0.8 s.
    /// </summary>
    private void SetAllColor(bool isBright, int time = 0)
    {
        var color = isBright ? BrightColor : DarkColor;

        var renderers = _room.transform.GetComponentsInChildren<Renderer>();
        foreach (var render in renderers)
        {
            try
            {
                if (render.transform.GetComponent<SkeletonAnimation>() == null)
                {
                    foreach (var material in render.materials)
                    {
                        if (material.HasProperty(Color))
                        {
                            if (time <= 0)
                            {
                                material.color = color;
                            }
                            else
                            {
                                ShortcutExtensions.DOColor(material, color, time / 1000f);
                            }
                        }
                    }
                }
                else
                {
                    foreach (var material in render.sharedMaterials)
                    {
                        if (material.HasProperty(Brightness))
                        {
                            if (time <= 0)
                            {
                                material.SetFloat(Brightness, color.r);
                            }
                            else
                            {
                                DOTween.To(() => material.GetFloat(Brightness), x => material.SetFloat(Brightness, x),
                                    color.r, time / 1000f);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Ctrl.localLogError(e);
            }
        }
        
        HGameUI.sceneTips.NewTownSetAllLottery(true, time);
    }

    private void ShowLottery(int resultRoomId, Action callback)
    {
        LotterySetBright(resultRoomId, callback);
    }

    /// <summary>
    /// Picks one brightness pattern with MathUtils.randomInt(allConfig.Length) and keeps only
    /// unlocked rooms in each group. A group left empty still counts as a step. A final step lights
    /// every unlocked room. For example, pattern [[1,3],[2,4]] with rooms {1,2,3} unlocked gives
    /// the steps {1,3}, {2} and {1,2,3}.
    /// </summary>
    private void LotterySetBright(int resultRoomId, Action callback)
    {
        _lotteryQueue.clear();

        var unlockedSet = Data.roomSet;
        var allConfig = MainConfig.lotteryBrightRoomOrder;
        var index = MathUtils.randomInt(allConfig.Length);
        foreach (var roomList in allConfig[index])
        {
            var rooms = new IntSet();
            foreach (var roomId in roomList)
            {
                if (unlockedSet.Contains(roomId))
                {
                    rooms.add(roomId);
                }
            }
            _lotteryQueue.offer(rooms);
        }
        _lotteryQueue.offer(unlockedSet);

        GMainC.audio.playSoundByID(405);
        // After the last step it waits lotteryBrightTime+1 ms, darkens everything, waits
        // lotteryWaitResultTime+1 ms, then lights only the winning room and calls back.
        ShowQueue(() =>
        {
            TimeDriver.instance.setTimeOut(()=>
            {//全灭
                SetAllColor(false);
                HGameUI.sceneTips.NewTownSetAllLottery(false);
                TimeDriver.instance.setTimeOut(()=>
                {//中奖高亮
                    SetRoomColor(_roomItemMap[resultRoomId], true);
                    GMainC.audio.playSoundByID(406);
                    callback?.Invoke();
                }, MainConfig.lotteryWaitResultTime+1);
            }, MainConfig.lotteryBrightTime+1);
        });
    }

    /// <summary>
    /// Recurses until the queue is empty. Each step waits lotteryBrightTime+1 ms, darkens all
    /// rooms, waits lotteryDarkTime+1 ms, then lights that step's rooms. So each step takes
    /// brightTime + darkTime + 2 ms.
    /// </summary>
    private void ShowQueue(Action callback)
    {
        if (_lotteryQueue.isEmpty())
        {
            callback?.Invoke();
            return;
        }
        
        TimeDriver.instance.setTimeOut(() =>
        {
            //暗
            SetAllColor(false);
            HGameUI.sceneTips.NewTownSetAllLottery(false);
            TimeDriver.instance.setTimeOut(()=>
            {
                _lotteryQueue.poll().forEach(roomId =>
                {
                    SetRoomColor(_roomItemMap[roomId], true);
                });
                ShowQueue(callback);
            }, MainConfig.lotteryDarkTime + 1);
        }, MainConfig.lotteryBrightTime + 1);
    }
    
    /// <summary>
    /// Same material rules as SetAllColor, limited to one room's renderers and always applied at
    /// once. It needs Entity to be loaded.
    /// </summary>
    private void SetRoomColor(RoomItemData roomItemData, bool isBright)
    {
        var color = isBright ? BrightColor : DarkColor;

        var renderers = roomItemData.Entity.transform.GetComponentsInChildren<Renderer>();
        foreach (var render in renderers)
        {
            try
            {
                if (render.transform.GetComponent<SkeletonAnimation>() == null)
                {
                    foreach (var material in render.materials)
                    {
                        if (material.HasProperty(Color))
                        {
                            material.color = color;
                        }
                    }
                }
                else
                {
                    foreach (var material in render.sharedMaterials)
                    {
                        if (material.HasProperty(Brightness))
                        {
                            material.SetFloat(Brightness, color.r);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Ctrl.localLogError(e);
            }
        }
        
        HGameUI.sceneTips.NewTownSetLottery(roomItemData.Id, true, isBright);
    }
    #endregion
    
    /// <summary>
    /// Ticked every 1000 ms by the interval started on entry.
    /// </summary>
    private void Update(int time)
    {
    }

    #region UI预制体刷新

    /// <summary>
    /// Gold refreshes both reward rooms and plays both coin effects. Gold1 and Gold2 handle a
    /// single room, and Lottery refreshes both rooms without effects.
    /// </summary>
    private void RefreshTipsComponentByType(int type)
    {
        switch (type)
        {
            default:
                break;
            case NewTownRewardType.Gold:
                RefreshTipsComponentById(NewTownRoomConfig.FirstRoomId);
                RefreshTipsComponentById(NewTownRoomConfig.SecondRoomId);
                
                HGameUI.sceneTips.NewTownShowGotCoinEffect(NewTownRoomConfig.FirstRoomId);
                HGameUI.sceneTips.NewTownShowGotCoinEffect(NewTownRoomConfig.SecondRoomId);
                break;
            case NewTownRewardType.Gold1:
                RefreshTipsComponentById(NewTownRoomConfig.FirstRoomId);
                
                HGameUI.sceneTips.NewTownShowGotCoinEffect(NewTownRoomConfig.FirstRoomId);
                break;
            case NewTownRewardType.Gold2:
                RefreshTipsComponentById(NewTownRoomConfig.SecondRoomId);
                
                HGameUI.sceneTips.NewTownShowGotCoinEffect(NewTownRoomConfig.SecondRoomId);
                break;
            case NewTownRewardType.Lottery:
                RefreshTipsComponentById(NewTownRoomConfig.FirstRoomId);
                RefreshTipsComponentById(NewTownRoomConfig.SecondRoomId);
                break;
        }
    }

    /// <summary>
    /// Expects the id to exist in _roomItemMap with a placed entity.
    /// </summary>
    private void RefreshTipsComponentById(int id)
    {
        HGameUI.sceneTips.RefreshComponent<NewTownTipsComponent>(id, _roomItemMap[id].Entity);
    }
    #endregion

    #region Gudie

    /// <summary>
    /// Focuses the room, then highlights its entity with scale 300 for the first room, 600 for the
    /// second and 400 for any other. The unlock guide event fires only when the room is already
    /// unlocked.
    /// </summary>
    public void ShowMask(int id)
    {
        if (!IsInNewTown)
        {
            GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownError");
            return;
        }

        RoomItemData item;

        // The try covers only code run before ShowMask returns; a focus callback that runs later
        // through the camera or a timer falls outside it.
        try
        {
            item = _roomItemMap[id];
            if (item == null)
            {
                return;
            }

            FocusRoom(id, () =>
            {
                int scale;
                switch (id)
                {
                    case NewTownRoomConfig.FirstRoomId:
                        scale = 300;
                        break;
                    case NewTownRoomConfig.SecondRoomId:
                        scale = 600;
                        break;
                    default:
                        scale = 400;
                        break;
                }
                HGameC.tutorial.AddHighLightForBuilding2(item.Entity.transform, true, scale);
                GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnShowNewTownMask");
                if (item.IsUnlocked)
                {
                    GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownUnlockRoom");
                }
            });
        }
        catch (Exception e)
        {
            Ctrl.localLogError("新小镇引导出错，忽略防止卡住" + e);
            GameC.guide.triggerEvent(GuideEventType.CustomEvent, "OnNewTownError");
            HGameUI.gameOuter.IsGuidingNewTown = false;
        }
    }

    /// <summary>
    /// Delegates the stage-3 reward mask to the scene tips.
    /// </summary>
    public void ShowReward3StageMask()
    {
        HGameUI.sceneTips.NewTownShowReward3StageMask();
    }
    
    #endregion
}
