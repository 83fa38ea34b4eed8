/*
 * Drives a visit to one merge-party building room. It looks up the config for a fixed function key
 * and checks the player has data for it. It then moves the camera along a configured path behind a
 * loading screen, enters the room and places every saved build item, and later quits again. The
 * config field doubles as the in-room flag: it is set when entry starts and nulled on quit or
 * Destroy. IsQuitting is raised by QuitRoom and rechecked inside each async entry step, so a quit
 * begun mid-load stops further entry work.
 */
using System;
using DG.Tweening;
using hotfix;
using ShineEngine;
using UI.Banquet;
using UnityEngine;
using Random = UnityEngine.Random;

public class DinnerPartyMergeRoomControl:Singleton<DinnerPartyMergeRoomControl>
{
    /// <summary>
    /// Non-null from the start of EnterRoom until quit or Destroy; RoomId, BuildingData and the
    /// guards below read it, so clearing it ends the session.
    /// </summary>
    public GDinnerPartyMergeMainConfig DinnerPartyMergeMainConfig;
    
    /// <summary>
    /// Set only in the SwitchRoomControl.EnterRoom callbacks and null before that, which
    /// RemoveBuildItem and LoadBuildItem check for.
    /// </summary>
    private RoomEntity Room;
    
    /// <summary>
    /// True from QuitRoom until the quit completes or doQuitRoom finds no config; while true,
    /// QuitRoom ignores repeat calls and pending entry callbacks stop early.
    /// </summary>
    private bool IsQuitting;

    public bool IsInDinnerPartyMergeRoomBuild => DinnerPartyMergeMainConfig != null;

    //晚宴派对idId
    private int functionID = 790;

    /// <summary>
    /// First entry of the config's building list, or -1 with no config; used as the room and
    /// camera-path key throughout.
    /// </summary>
    private int RoomId => DinnerPartyMergeMainConfig?.buildingIDs[0] ?? -1;
    
    /// <summary>
    /// Player data for functionID, read fresh on each access and null when the map has no entry;
    /// entry is refused when it is null.
    /// </summary>
    private DinnerPartyMergeData CurrentData
    {
        get
        {
            IntObjectMap<DinnerPartyMergeData> map = HGameC.player.dinnerPartyMerge.getHPartData().dinnerPartyDOMap;
            
            if(!map.contains(functionID))
                return null;
            
            return map.get(functionID);
        }
    }
    
    /// <summary>
    /// Saved state of this room, taken from CurrentData.buildingMap by RoomId; null when data,
    /// config or the room entry is missing, and then LoadAllBuildItem places nothing.
    /// </summary>
    private BuildingData BuildingData
    {
        get
        {
            IntObjectMap<BuildingData> dic = CurrentData?.buildingMap;
            if(dic != null && DinnerPartyMergeMainConfig != null && dic.contains(RoomId))
                return dic[RoomId];
            
            return null;
        }
    }

    public void Init()
    {
    }
    
    /// <summary>
    /// Common camera step for both entry paths. It returns silently without config or data, or
    /// during a quit. Otherwise it blocks touch and runs the configured camera path, passing two
    /// callbacks that re-enable touch; the second also calls HideLobby2 for this room, removes all
    /// characters and then runs cb, which does the room entry.
    /// </summary>
    private void LoadRoom(Action cb)
    {
        if (DinnerPartyMergeMainConfig == null)
            return;
        
        if (CurrentData == null)
            return;

        if (IsQuitting)
            return;
        
        Singleton<CameraMoveControl>.Instance.cameraMove.ActiveTouch(false);
        
        // The config's first three cameraPosition values form the position handed to the path
        // move, so the array needs at least three entries.
        Vector3 minCameraPosition = new Vector3(DinnerPartyMergeMainConfig.cameraPosition[0], DinnerPartyMergeMainConfig.cameraPosition[1], DinnerPartyMergeMainConfig.cameraPosition[2]);
        string cameraPath = DinnerPartyMergeMainConfig.cameraPath;
        SwitchRoomControl.MoveToCameraPath(RoomId, cameraPath, minCameraPosition, () =>
        {
            Singleton<CameraMoveControl>.Instance.cameraMove.ActiveTouch(true);
            // This callback is where the loading screen opened by doEnterRoom gets hidden.
            HGameUI.loadScene.hideLoad();
        },size =>
        {
            Singleton<BuildNewControl>.Instance.HideLobby2(RoomId);

            Singleton<CameraMoveControl>.Instance.cameraMove.ActiveTouch(true);
            
            Singleton<CharaterControl>.Instance.RemoveAllCharacter();
            
            cb?.Invoke();
        },true);
    }
    
    //进入房间
    public void EnterRoom()
    {
        // Ignored while a loading screen is up, so a second request during a transition cannot
        // start another entry.
        if (HGameUI.loadScene.isShow)
            return;
        
        // The config is assigned before the data check, so it is nulled again below on failure to
        // keep IsInDinnerPartyMergeRoomBuild false.
        DinnerPartyMergeMainConfig = GDinnerPartyMergeMainConfig.getG(functionID);

        if (DinnerPartyMergeMainConfig == null)
            return;
        
        if (CurrentData == null)
        {
            DinnerPartyMergeMainConfig = null;
            return;
        }

        //先收起界面
        if (HGameC.scene.isSceneID(SceneType.Game) && HGameUI.gameOuter.NeedMoveOuter())
        {
            // The outer UI is moved away first, and entry is delayed by GGlobal.moveItemDuration
            // to run after it.
            GGameC.player.dispatch(GameEvent.MoveCamera);
            TimeDriver.instance.setTimeOut(doEnterRoom,GGlobal.moveItemDuration);
            return;
        }
        
        doEnterRoom();
    }
    
    /// <summary>
    /// Opens the loading screen and, inside its callback, runs LoadRoom and then enters the room.
    /// IsQuitting is rechecked after each async step because QuitRoom can start while loading.
    /// </summary>
    private void doEnterRoom()
    {
        if (CurrentData == null)
            return;
        
        HGameUI.loadScene.showLoad(2, () =>
        {
            if (IsQuitting)
                return;
            
            LoadRoom(() =>
            {
                // Bounce stays off while inside the room; doQuitRoom turns it back on.
                Singleton<CameraMoveControl>.Instance.cameraMove.ActiveBounce(false);

                if (IsQuitting)
                    return;
                
                GMainC.audio.playSoundByID(327);

                // Room is kept for later item edits, then all saved items are placed and the party
                // panel opens.
                SwitchRoomControl.EnterRoom(RoomId, (room) =>
                {
                    Room = room;

                    LoadAllBuildItem();

                    HGameUI.dinnerPartyMerge.Open();
                });
            });
        },-1,800);
    }
    
    //从地宫等玩法中返回时进入房间
    public void EnterRoomAfterInner()
    {
        // Same entry steps as doEnterRoom but without the loading screen or config lookup. It
        // relies on the config still being set from an earlier EnterRoom, since LoadRoom returns
        // silently without it.
        LoadRoom(() =>
        {
            Singleton<CameraMoveControl>.Instance.cameraMove.ActiveBounce(false);

            if (IsQuitting)
                return;

            GMainC.audio.playSoundByID(327);

            SwitchRoomControl.EnterRoom(RoomId, (room) =>
            {
                Room = room;

                LoadAllBuildItem();

                HGameUI.dinnerPartyMerge.Open();
            });
        });
    }

    //退出房间
    public void QuitRoom(Action callback = null)
    {
        // No-op unless a session is active and no quit is already running; the flag is raised
        // before any delay, so repeat calls in that window are ignored.
        if (DinnerPartyMergeMainConfig == null)
            return;
        
        if (IsQuitting)
            return;
        
        IsQuitting = true;
        
        if (HGameC.scene.isSceneID(SceneType.Game) && HGameUI.gameOuter.NeedMoveOuter())
        {
            // As on entry, the outer UI move gets GGlobal.moveItemDuration before the quit proper
            // starts.
            GGameC.player.dispatch(GameEvent.MoveCamera);
            TimeDriver.instance.setTimeOut(() =>
            {
                doQuitRoom(callback);
            },GGlobal.moveItemDuration);
            return;
        }
        
        doQuitRoom(callback);
    }

    /// <summary>
    /// Performs the quit behind a loading screen by one of two routes, depending on whether LteFb
    /// is active. In each, the config and IsQuitting are cleared only after
    /// SwitchRoomControl.QuitRoom reports back.
    /// </summary>
    private void doQuitRoom(Action callback = null)
    {
        // The config can be gone by now, for example after Destroy during the delay; the flag is
        // then cleared so later quits are not blocked.
        if (DinnerPartyMergeMainConfig == null)
        {
            IsQuitting = false;
            return;
        }
        
        HGameUI.sceneTips.ClearSceneTips();
        // Undoes the ActiveBounce(false) set on entry.
        Singleton<CameraMoveControl>.Instance.cameraMove.ActiveBounce(true);

        // In LteFb the panel is hidden, state cleared and callback run first; only then is
        // EnterLteFb(false) called.
        if (Singleton<LteFbControl>.Instance.IsInLteFb)
        {
            HGameUI.loadScene.showLoad(2, () =>
            {
                SwitchRoomControl.QuitRoom(RoomId, () =>
                {
                    HGameUI.dinnerPartyMerge.hide();
                    DinnerPartyMergeMainConfig = null;

                    IsQuitting = false;
                    
                    GMainC.audio.playSoundByID(AudioEnum.Click);

                    callback?.Invoke();
                    
                    Singleton<LteFbControl>.Instance.EnterLteFb(false);
                });
            },-1,800);
        }
        else
        {
            HGameUI.loadScene.showLoad(2, () =>
            {
                HGameUI.dinnerPartyMerge.hide();
                
                // Rechecked inside the loading callback because Destroy may have run while the
                // screen was opening; the screen is then hidden and the quit abandoned.
                if (DinnerPartyMergeMainConfig == null)
                {
                    IsQuitting = false;
                    HGameUI.loadScene.hideLoad();
                    return;
                }
                
                SwitchRoomControl.QuitRoom(RoomId, () =>
                {
                    DinnerPartyMergeMainConfig = null;
            
                    // After leaving, block room resources are checked, characters quit adventure
                    // and building tasks refresh, all before the callback is scheduled.
                    Singleton<BuildBlockControl>.Instance.CheckBlockRoomRes();
                    IsQuitting = false;
            
                    Singleton<CharaterControl>.Instance.QuitAdventure();
                    
                    BuildingTaskUtil.OnRefreshBuildingTask();
                    
                    GMainC.audio.playSoundByID(AudioEnum.Click);
                    
                    // After 100 ms, if the loading screen is still up, callback and a card-pack
                    // check are attached to its hide completion and the screen is hidden.
                    // Otherwise callback runs directly and no card-pack check is made.
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        if (HGameUI.loadScene.isShow)
                        {
                            HGameUI.loadScene.setHideOverCall(callback);
                            HGameUI.loadScene.addHideOverCall(() =>
                            {
                                HGameUI.gameOuter.CheckCardCollectOpenPack();
                            });
                            HGameUI.loadScene.hideLoad();
                        }
                        else
                        {
                            callback?.Invoke();
                        }
                    }, 100);
                });
            },-1, 800);
        }
    }
    
    //强制退出建筑
    public void Destroy()
    {
        // Immediate teardown without loading screen or camera move: it removes the room entity and
        // clears the config, leaving IsQuitting, Room and the party panel as they are.
        if (DinnerPartyMergeMainConfig == null)
            return;
        
        Singleton<BuildNewControl>.Instance.RemoveRoomEntity(RoomId);
        DinnerPartyMergeMainConfig = null;
    }

    //==================================以下是内部功能块=========================================

    private void LoadAllBuildItem()
    {
        // Places saved items in three passes, then loads all assets together. The passes are
        // garbage items (passed true), then the old item of each configured group missing from the
        // player's map, then each group's chosen item above 0. Example: groups A and B with map
        // {A: 501, B: 0} show 501 for A and nothing for B, because B has an entry even though its
        // value is 0.
        HGameUI.sceneTips.HidePersonalTips();
        
        if (DinnerPartyMergeMainConfig == null)
            return;
        
        if(BuildingData == null)
            return;
        
        SList<BuildItemEntity> buildItemEntities = new SList<BuildItemEntity>();
        foreach (var garbageId in BuildingData.garbageSets)
        {
            buildItemEntities.add(Room.SetBuildItem(garbageId,true));
        }
        
        // Group ids come from the building config, not player data, so untouched groups still show
        // their default old item.
        foreach (var groupId in GBuildingMainConfig.getG(RoomId).oldBuildItem)
        {
            GBuildingItemGroupConfig itemGroupConfig = GBuildingItemGroupConfig.getG(RoomId, groupId);
            if (!BuildingData.buildingGroupMap.contains(itemGroupConfig.id) && itemGroupConfig.oldBuildItem > 0)
            {
                buildItemEntities.add(Room.SetBuildItem(itemGroupConfig.oldBuildItem));
            }
        }
        
        BuildingData.buildingGroupMap.forEach((group,item) =>
        {
            if(item > 0)
                buildItemEntities.add(Room.SetBuildItem(item));
        });
        
        // Assets load only after every entity has been created in Room.
        buildItemEntities.forEach(item =>
        {
            item.LoadAsset();
        });
        
    }
    
    //编辑模式发送拆除建筑
    public void RemoveBuildItem(int buildItemId, Action callback)
    {
        // Without a room the callback still runs, so the caller is not left waiting.
        if(Room == null)
        {
            callback?.Invoke();
            return;
        }
        
        var buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildItemId);
        if (buildItemEntity != null)
        {
            // The entity leaves the room and is destroyed only after ClearGarbage reports back;
            // callback runs last.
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
        // Swaps the shown item of the new item's group. RemoveOldBuild gets no callback, so
        // LoadNewBuild starts at once while the old item's removal may still be pending. callback
        // fires when the new item's animation or effect finishes.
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
        // The group is found from the new item's itemIndex in this room; only that group's default
        // old item is removed, and only if the room currently holds it.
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
        // callback runs at once when nothing had to be removed, otherwise after ClearGarbage.
        if(!containsBuild)
            callback?.Invoke();
    }
    
    //后显示新的
    private void LoadNewBuild(int buildItemId, Action callback)
    {
        // Places the item, plays a sound, and picks how to reveal it. With createAnimId, the build
        // animation runs after assetLoadComplete when the entity is already initialised, or after
        // spineLoadComplete otherwise; without it the entity is shown and ShowBuildEffect runs.
        // Each handler clears itself after firing so a later load does not repeat it.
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
            // Plain assignment here replaces any earlier assetLoadComplete handlers instead of
            // adding to them.
            buildItemEntity.assetLoadComplete = () =>
            {
                buildItemEntity.Visible = true;
                ShowBuildEffect(buildItemEntity, callback);
                buildItemEntity.assetLoadComplete = null;
            };
        }

        // Handlers are attached before LoadAsset so they are in place when the load completes.
        buildItemEntity.LoadAsset();
    }

    //任务引导额外用的获取建筑实例推动镜头的方法
    public void LoadTaskBuild(int buildItemId, Action<BuildItemEntity> callback)
    {
        // Hands the caller an entity for this item. An existing one with a transform is returned
        // at once; otherwise a new one is placed and returned after its asset loads. An unknown id
        // yields null.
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
    /// Spawns the configured particle effect on each sprite of the entity and removes it after 2
    /// seconds. callback runs at that timeout whether or not the effect loaded, and at once when no
    /// effect is configured or the entity is null.
    /// </summary>
    private void ShowBuildEffect(BuildItemEntity buildItemEntity, Action callback)
    {
        if(string.IsNullOrEmpty(DinnerPartyMergeMainConfig.buildEffect))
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
        // Set by the timeout, so an effect that finishes loading after 2 seconds spawns nothing
        // and no instance outlives the cleanup.
        bool expired = false;
        LoadControl.loadOne(DinnerPartyMergeMainConfig.buildEffect, () =>
        {
            try
            {
                if (!expired)
                {
                    foreach (SpriteRenderer uiImage in buildItemEntity.transform.GetComponentsInChildren<SpriteRenderer>())
                    {
                        Vector2 size = uiImage.size;
                    
                        // Renderers without a sprite, or smaller than 0.1 on either axis, get no
                        // effect.
                        if(uiImage.sprite == null || size.x < 0.1f || size.y < 0.1f)
                            continue;

                        GameObject eff = GameObject.Instantiate(LoadControl.getResource(DinnerPartyMergeMainConfig.buildEffect) as GameObject);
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
                                // Particle shape is the sprite size divided by buildEffectScale,
                                // with z left 0; a 4 x 2 sprite with scale 2 gives shape (2, 1,
                                // 0).
                                shape.scale = new Vector3(size.x / DinnerPartyMergeMainConfig.buildEffectScale,
                                    size.y / DinnerPartyMergeMainConfig.buildEffectScale);
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
            
            // The resource is released after the load callback whether instancing ran, was skipped
            // or threw, since exceptions are swallowed above.
            LoadControl.unloadOne(DinnerPartyMergeMainConfig.buildEffect);
        });

        TimeDriver.instance.setTimeOut(() =>
        {
            // Expiry is marked before cleanup; entries that compare null, such as ones destroyed
            // with their parent, are skipped.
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
