/*
 * Runs a visit to one banquet building room through the game state machine. EnterRoom records the
 * state to return to and switches to BanquetTerritory behind a loading screen. DoEnterRoom and
 * DoQuitRoom do the room work: camera path, room entry, item placement, panel and teardown.
 * QuitRoom raises IsQuitting and switches back to the recorded state, and DoQuitRoom clears both
 * the config and the flag. The config field is the in-room flag read by RoomId, BuildingData and
 * the guards.
 */
using System;
using DG.Tweening;
using hotfix;
using ShineEngine;
using UnityEngine;
using Random = UnityEngine.Random;

public class DinnerPartyRoomControl : Singleton<DinnerPartyRoomControl>
{
    /// <summary>
    /// Set by EnterRoom and again by DoEnterRoom, nulled by DoQuitRoom or Destroy; RoomId,
    /// BuildingData and the guards read it.
    /// </summary>
    public GDinnerPartyMainConfig DinnerPartyMainConfig;
    
    private RoomEntity Room;

    public bool IsInDinnerPartyRoomBuild => DinnerPartyMainConfig != null;
    
    /// <summary>
    /// Raised by QuitRoom and lowered only by DoQuitRoom; while set, QuitRoom and DoEnterRoom
    /// return early.
    /// </summary>
    public bool IsQuitting;
    
    //晚宴派对idId
    private int functionID = 677;

    //进入小游戏之前的状态
    private int enterState = GameState.Game;

    /// <summary>
    /// First building id of the config, or -1 without one.
    /// </summary>
    private int RoomId => DinnerPartyMainConfig?.buildingIDs[0] ?? -1;
    
    /// <summary>
    /// Fresh lookup of functionID in the player's data map on each access; null when absent.
    /// </summary>
    private DinnerPartyData CurrentData
    {
        get
        {
            IntObjectMap<DinnerPartyData> map = HGameC.player.dinnerParty.getHPartData().dinnerPartyDOMap;
            
            if(!map.contains(functionID))
                return null;
            
            return map.get(functionID);
        }
    }

    /// <summary>
    /// This room's saved state; null if data, config or the room entry is missing.
    /// </summary>
    private BuildingData BuildingData
    {
        get
        {
            IntObjectMap<BuildingData> dic = CurrentData?.buildingMap;
            if(dic != null && DinnerPartyMainConfig != null && dic.contains(RoomId))
                return dic[RoomId];
            
            return null;
        }
    }

    public void Init()
    {
       
    }

    public void EnterRoom()
    {
        // No entry while a loading screen is showing.
        if (HGameUI.loadScene.isShow)
            return;
        
        DinnerPartyMainConfig = GDinnerPartyMainConfig.getG(functionID);

        if (DinnerPartyMainConfig == null)
            return;
        
        // The config is set first, then cleared again if the player has no data, keeping
        // IsInDinnerPartyRoomBuild false.
        if (CurrentData == null)
        {
            DinnerPartyMainConfig = null;
            return;
        }
        
        // The outer UI move is dispatched, and entry continues without waiting for it.
        if (HGameC.scene.isSceneID(SceneType.Game) && HGameUI.gameOuter.NeedMoveOuter())
            GGameC.player.dispatch(GameEvent.MoveCamera);
        
        if (Singleton<GameStateMachine>.Instance.CurrentState == GameState.Game 
            || Singleton<GameStateMachine>.Instance.CurrentState == GameState.Train
            || Singleton<GameStateMachine>.Instance.CurrentState == GameState.UniqueDecorate
            || Singleton<GameStateMachine>.Instance.CurrentState == GameState.Graph)
            enterState = Singleton<GameStateMachine>.Instance.CurrentState;
        
        // Inside the loading screen the state changes to BanquetTerritory; 500 ms after that
        // change reports back, the loading screen is hidden if still up.
        HGameUI.loadScene.showLoad(2, () =>
        {
            Singleton<GameStateMachine>.Instance.ChangeState(GameState.BanquetTerritory, result =>
            {
                //强刷黑屏bug，加个定时刷一下
                TimeDriver.instance.setTimeOut(() =>
                {
                    if (HGameUI.loadScene.isShow)
                        HGameUI.loadScene.hideLoad();
                }, 500);
            });
        },-1, 800);
    }
    
    /// <summary>
    /// Does the room part of entry: it re-reads the config, then runs the camera path with no first
    /// callback. In the second callback it calls HideLobby2, removes characters and stops bounce.
    /// Unless a quit has begun, it then enters via EnterRoom1, places all items and opens the
    /// banquet panel. No loading screen is hidden here; EnterRoom's timer does that.
    /// </summary>
    public void DoEnterRoom()
    {
        if (CurrentData == null)
            return;

        if (IsQuitting)
            return;
        
        DinnerPartyMainConfig = GDinnerPartyMainConfig.getG(functionID);
        if (DinnerPartyMainConfig == null)
            return;
        
        Vector3 minCameraPosition = new Vector3(DinnerPartyMainConfig.cameraPosition[0], DinnerPartyMainConfig.cameraPosition[1], DinnerPartyMainConfig.cameraPosition[2]);
        string cameraPath = DinnerPartyMainConfig.cameraPath;
        SwitchRoomControl.MoveToCameraPath(RoomId, cameraPath, minCameraPosition, null,size =>
        {
            Singleton<BuildNewControl>.Instance.HideLobby2(RoomId);
                
            Singleton<CharaterControl>.Instance.RemoveAllCharacter();
            
            Singleton<CameraMoveControl>.Instance.cameraMove.ActiveBounce(false);
            
            if (IsQuitting)
                return;
            
            GMainC.audio.playSoundByID(327);

            SwitchRoomControl.EnterRoom1(RoomId, (room) =>
            {
                Room = room;

                LoadAllBuildItem();

                HGameUI.banquet.Open();
            });
            
        },true);
    }

    /// <summary>
    /// Starts the quit: it raises IsQuitting, clears scene tips, turns bounce back on and, behind
    /// the loading screen, returns to enterState. Room cleanup is left to DoQuitRoom.
    /// </summary>
    public void QuitRoom(Action callback = null)
    {
        if (DinnerPartyMainConfig == null)
            return;
        
        if (IsQuitting)
            return;
        
        IsQuitting = true;
        
        if (HGameC.scene.isSceneID(SceneType.Game) && HGameUI.gameOuter.NeedMoveOuter())
            GGameC.player.dispatch(GameEvent.MoveCamera);

        HGameUI.sceneTips.ClearSceneTips();
        Singleton<CameraMoveControl>.Instance.cameraMove.ActiveBounce(true);
        HGameUI.loadScene.showLoad(2, () =>
        {
            // Returns to the state recorded by EnterRoom, Game by default.
            Singleton<GameStateMachine>.Instance.ChangeState(enterState);
            //强刷黑屏bug，加个定时刷一下
            TimeDriver.instance.setTimeOut(() => {
                // After 500 ms, callback is chained to the loading screen's hide if it is still
                // up, otherwise run directly.
                if (HGameUI.loadScene.isShow) {
                    HGameUI.loadScene.addHideOverCall(() => {
                        callback?.Invoke();
                    });
                    HGameUI.loadScene.hideLoad();
                } else {
                    callback?.Invoke();
                }
            }, 500);
        },-1, 800);
    }

    /// <summary>
    /// Finishes the quit: it removes the room entity, hides the panel, clears config and
    /// IsQuitting, plays the click and refreshes building tasks. Without a config it returns and
    /// leaves IsQuitting unchanged.
    /// </summary>
    public void DoQuitRoom()
    {
        if (DinnerPartyMainConfig == null)
            return;
        
        Singleton<CameraMoveControl>.Instance.cameraMove.ActiveBounce(true);
        
        Singleton<BuildNewControl>.Instance.RemoveRoomEntity(RoomId);
        HGameUI.banquet.hide();
        DinnerPartyMainConfig = null;
        
        IsQuitting = false;
        GMainC.audio.playSoundByID(AudioEnum.Click);
        BuildingTaskUtil.OnRefreshBuildingTask();
    }

    /// <summary>
    /// Immediate teardown without a loading screen; IsQuitting and the panel are left untouched.
    /// </summary>
    public void Destroy()
    {
        if (DinnerPartyMainConfig == null)
            return;
        
        Singleton<BuildNewControl>.Instance.RemoveRoomEntity(RoomId);
        DinnerPartyMainConfig = null;
    }
    
    //==================================以下是内部功能块=========================================
    private void LoadAllBuildItem()
    {
        // Places saved items in three passes: garbage items, then the old default of each
        // configured group missing from the player's map, then each group's chosen item above 0.
        // Assets load only once every entity exists.
        HGameUI.sceneTips.HidePersonalTips();
        
        if (DinnerPartyMainConfig == null)
            return;
        
        if(BuildingData == null)
            return;
        
        SList<BuildItemEntity> buildItemEntities = new SList<BuildItemEntity>();
        foreach (var garbageId in BuildingData.garbageSets)
        {
            buildItemEntities.add(Room.SetBuildItem(garbageId,true));
        }
        
        foreach (var groupId in GBuildingMainConfig.getG(RoomId).oldBuildItem)
        {
            GBuildingItemGroupConfig itemGroupConfig = GBuildingItemGroupConfig.getG(RoomId, groupId);
            if (!BuildingData.buildingGroupMap.contains(itemGroupConfig.id) && itemGroupConfig.oldBuildItem > 0)
            {
                buildItemEntities.add(Room.SetBuildItem(itemGroupConfig.oldBuildItem));
            }
        }

        BuildingData.buildingGroupMap.forEach((group, item) =>
        {
            if(item > 0)
                buildItemEntities.add(Room.SetBuildItem(item));
        });

        buildItemEntities.forEach(item =>
        {
            item.LoadAsset();
        });
        
    }
    
    //编辑模式发送拆除建筑
    public void RemoveBuildItem(int buildItemId, Action callback)
    {
        // Without a room the callback still runs; otherwise the entity is removed and destroyed
        // only after ClearGarbage completes.
        if(Room == null)
        {
            callback?.Invoke();
            return;
        }
        
        var buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildItemId);
        if (buildItemEntity != null)
        {
            Singleton<BuildItemProxy>.Instance.ClearGarbage(buildItemEntity, () =>
            {
                Room.RemoveItemEntity(buildItemEntity.itemID);
                buildItemEntity.Destroy();
                callback?.Invoke();
            });
        }
        else
        {
            callback?.Invoke();
        }
    }
    
    //重新加载当前建筑面板建筑
    public void LoadBuildItem(int buildItemId, Action callback)
    {
        // RemoveOldBuild is not awaited, so the new item starts loading at once; callback fires
        // when its reveal animation or effect ends.
        if(Room == null)
        {
            callback?.Invoke();
            return;
        }
        
        RemoveOldBuild(buildItemId,null);
        LoadNewBuild(buildItemId,callback);
    }
    
    //先移除旧的
    private void RemoveOldBuild(int newBuildId, Action callback)
    {
        // Removes the default old item of the new item's group, only if the room currently holds
        // it; callback runs at once when nothing was removed.
        GBuildingItemConfig newItemConfig = GBuildingItemConfig.getG(newBuildId);
        GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(RoomId, newItemConfig.itemIndex);
        
        bool containsBuild = false;
        if (groupConfig.oldBuildItem > 0 && Room.ItemEntity.ContainsKey(groupConfig.oldBuildItem))
        {
            var buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(groupConfig.oldBuildItem);
            if (buildItemEntity != null)
            {
                containsBuild = true;
                Singleton<BuildItemProxy>.Instance.ClearGarbage(buildItemEntity, () =>
                {
                    Room?.RemoveItemEntity(buildItemEntity.itemID);
                    //只隐藏的话水管颜色不会更新
                    buildItemEntity.Destroy();
                    callback?.Invoke();
                });
            }
        }
        if(!containsBuild)
            callback?.Invoke();
    }
    
    //后显示新的
    private void LoadNewBuild(int buildItemId, Action callback)
    {
        // With createAnimId, the build animation plays after assetLoadComplete if the entity is
        // already initialised, or after spineLoadComplete otherwise; without it the entity is
        // shown and ShowBuildEffect runs. Handlers clear themselves after one run, and the effect
        // path assigns its handler rather than adding it.
        GBuildingItemConfig config = GBuildingItemConfig.getG(buildItemId);
        if (config == null)
        {
            callback?.Invoke();
            return;
        }

        BuildItemEntity buildItemEntity = Room.SetBuildItem(buildItemId);

        GMainC.audio.playSoundByID(328);
        if (config.createAnimId > 0)
        {
            if (buildItemEntity.IsInit)
            {
                buildItemEntity.assetLoadComplete += () =>
                {
                    buildItemEntity.Visible = true;
                    //解锁后更换建筑动画
                    Singleton<BuildAnimControl>.Instance.Play(buildItemEntity.gameObject, config.createAnimId, true,
                        callback);
                    buildItemEntity.assetLoadComplete = null;
                };
            }
            else
            {
                buildItemEntity.spineLoadComplete += () =>
                {
                    //解锁后更换建筑动画
                    Singleton<BuildAnimControl>.Instance.Play(buildItemEntity.gameObject, config.createAnimId, true,
                        callback);
                    buildItemEntity.spineLoadComplete = null;
                };
            }
        }
        else
        {
            buildItemEntity.assetLoadComplete = () =>
            {
                buildItemEntity.Visible = true;
                ShowBuildEffect(buildItemEntity, callback);
                buildItemEntity.assetLoadComplete = null;
            };
        }

        buildItemEntity.LoadAsset();
    }

    //任务引导额外用的获取建筑实例推动镜头的方法
    public void LoadTaskBuild(int buildItemId, Action<BuildItemEntity> callback)
    {
        // Returns an existing entity with a transform at once, otherwise places the item and
        // returns it after loading; an unknown id gives null.
        var config = GBuildingItemConfig.getG(buildItemId);
        if (config == null)
        {
            callback?.Invoke(null);
            return;
        }

        BuildItemEntity buildItemEntity = Room.GetBuildItemEntityById(buildItemId);
        if (buildItemEntity == null || buildItemEntity.transform == null)
        {
            buildItemEntity = Room.SetBuildItem(buildItemId);
            buildItemEntity.assetLoadComplete += () => { callback.Invoke(buildItemEntity); };
            buildItemEntity.LoadAsset();
        }
        else
        {
            callback.Invoke(buildItemEntity);
        }
    }
    
    /// <summary>
    /// Attaches the configured effect to each sprite of at least 0.1 by 0.1, scaling particle
    /// shapes by size over buildEffectScale; a 3 x 1.5 sprite with scale 1.5 gives shape (2, 1, 0).
    /// After 2000 ms, callback runs and all instances are destroyed.
    /// </summary>
    private void ShowBuildEffect(BuildItemEntity buildItemEntity, Action callback)
    {
        // An empty or missing effect name goes straight to the callback.
        if(string.IsNullOrEmpty(DinnerPartyMainConfig.buildEffect))
        {
            callback?.Invoke();
            return;
        }
            
        if(buildItemEntity == null)
        {
            callback?.Invoke();
            return;
        }

        SList<GameObject> effList = new SList<GameObject>();
        // Shared with the timeout; once it is set, a late load spawns nothing.
        bool expired = false;
        LoadControl.loadOne(DinnerPartyMainConfig.buildEffect, () =>
        {
            try
            {
                if (!expired)
                {
                    foreach (SpriteRenderer uiImage in buildItemEntity.transform.GetComponentsInChildren<SpriteRenderer>())
                    {
                        Vector2 size = uiImage.size;
                    
                        if(uiImage.sprite == null || size.x < 0.1f || size.y < 0.1f)
                            continue;

                        GameObject eff = GameObject.Instantiate(LoadControl.getResource(DinnerPartyMainConfig.buildEffect) as GameObject);
                        effList.add(eff);
                    
                        var tran = eff.transform;
                        tran.SetParent(uiImage.transform);
                        tran.localPosition = Vector3.zero;
                        tran.localScale = Vector3.one;
                        tran.rotation = Quaternion.identity;
                    
                        foreach (ParticleSystem particleSystem in eff.GetComponentsInChildren<ParticleSystem>())
                        {
                            if (particleSystem.shape.enabled)
                            {
                                var shape = particleSystem.shape;
                                shape.scale = new Vector3(size.x / DinnerPartyMainConfig.buildEffectScale,
                                    size.y / DinnerPartyMainConfig.buildEffectScale);
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
            
            // Released after the load callback even if instancing threw, since exceptions are
            // swallowed above.
            LoadControl.unloadOne(DinnerPartyMainConfig.buildEffect);
        });

        TimeDriver.instance.setTimeOut(() =>
        {
            // callback does not wait for the effect to load; it runs at the 2 second mark
            // regardless.
            expired = true;
            callback?.Invoke();
            foreach (GameObject eff in effList)
            {
                if (eff != null)
                    GameObject.Destroy(eff);
            }
        }, 2000);
    }
}
