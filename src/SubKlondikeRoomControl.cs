/*
 * Manages entering and leaving a mini-game room whose config is looked up by level. Entering
 * checks the room's hotfix bundle, moves the camera, hides the lobby, and loads the room with any
 * missing build items created hidden. LoadBuildItem later reveals a new item with animation and
 * effect, then removes the item it replaces. KlondikeConfig is the shared state: non-null means in
 * a room, and RoomId derives from it, so async callbacks compare against an id captured earlier to
 * drop stale results. Init registers the resource-loaded listener that runs callbacks queued by
 * CheckResource, and Destroy removes it.
 */
using System;
using ShineEngine;
using hotfix;
using UnityEngine;
using Random = System.Random;
using Object = UnityEngine.Object;
using UnityEngine.Assertions;

public class SubKlondikeRoomControl : Singleton<SubKlondikeRoomControl>
{
    public RoomEntity Room;
    public GSubGameKlondikeConfig KlondikeConfig;

    /// <summary>
    /// True as soon as a config is assigned, before the room has finished loading.
    /// </summary>
    public bool IsInRoom
    {
        get { return KlondikeConfig != null; }
    }

    /// <summary>
    /// -1 when no config is set.
    /// </summary>
    private int RoomId
    {
        get { return KlondikeConfig?.buildId ?? -1; }
    }
    public void Init()
    {
        // The listener id is kept so Destroy can unregister it.
        _loadResourceListenerId = HGameC.player.addListener(17, OnLoadResourceOver);
    }

    /// <summary>
    /// cb receives the room id on success and -1 on failure: quitting, no config for the level, a
    /// missing required bundle, or a room change during the camera move.
    /// </summary>
    public void EnterRoom(int funcId, int level, Action<int> cb=null)
    {
        if(IsQuitting)
        {
            cb?.Invoke(-1);
            return;
        }
        // State is cleared first so a pending camera callback from a different room sees a changed
        // RoomId and aborts.
        Room = null;
        KlondikeConfig = null;
        KlondikeConfig = GSubGameKlondikeConfig.getG(level);
        if (KlondikeConfig == null)
        {
            cb?.Invoke(-1);
            return;
        }

        // With isMust set, a missing bundle shows a prompt and returns false, so the config is
        // dropped; a present bundle runs the callback synchronously inside CheckResource.
        if (!CheckResource(KlondikeConfig.bundleHotfixInfoID,true, () =>
            {
                EnterRoomAfterLoadResource(cb);
            }))
        {
            KlondikeConfig = null;
            cb?.Invoke(-1);
        }

        // The next level's bundle is checked without the must flag and without a callback, so if
        // it is missing nothing is prompted or queued; this runs even when entering failed.
        var nextLevelConfig = GSubGameKlondikeConfig.getG(level+1);
        if (nextLevelConfig != null)
        {
            CheckResource(nextLevelConfig.bundleHotfixInfoID);
        }
    }

    private void EnterRoomAfterLoadResource(Action<int> cb)
    {
        // Returns without calling cb, so a caller waiting here gets no result.
        if (KlondikeConfig == null)
        {
            return;
        }
        // 玩家定位到相机指定位置
        var cameraPos = new Vector3(KlondikeConfig.cameraPosition[0], KlondikeConfig.cameraPosition[1],  KlondikeConfig.cameraPosition[2]);
        // Captured before the asynchronous camera move so the callback can detect a quit or a
        // switch to another room.
        var roomId  = RoomId;
        SwitchRoomControl.MoveToCameraPath(roomId, null, cameraPos, null, (float size) =>
        {
            if (IsQuitting || RoomId != roomId)
            {
                cb?.Invoke(-1);
                return;
            }
            Singleton<BuildNewControl>.Instance.HideLobby2(roomId);
            
            Singleton<CharaterControl>.Instance.RemoveAllCharacter();
            Singleton<CameraMoveControl>.Instance.cameraMove.ActiveBounce(false);
            // 加载建筑物
            SwitchRoomControl.EnterRoom1(roomId, (RoomEntity room) =>
            {
                // Room is set only here; until this runs Room is null and LoadBuildItem just
                // invokes its callback.
                Room = room;
                LoadAllBuildItem();
                cb?.Invoke(roomId);
            });
        }, true);
    }

    public bool IsQuitting;
    /// <summary>
    /// Runs fully synchronously, so IsQuitting is true only during this call; callback runs on
    /// every path, including when no room is active.
    /// </summary>
    public void QuitRoom(Action callback = null)
    {
        if (KlondikeConfig == null)
        {
            callback?.Invoke();
            return;
        }

        if (IsQuitting)
        {
            callback?.Invoke();
            return;
        }
        
        IsQuitting = true;
        
        Room = null;
        Singleton<CameraMoveControl>.Instance.cameraMove.ActiveBounce(true);
        // Must come before KlondikeConfig is cleared, because RoomId reads it and would otherwise
        // be -1.
        Singleton<BuildNewControl>.Instance.RemoveRoomEntity(RoomId);
        
        KlondikeConfig = null;
        IsQuitting = false;
        callback?.Invoke();
    }

    /// <summary>
    /// Unlike QuitRoom, this leaves camera bounce and Room untouched; it unregisters the listener
    /// even when no room is active.
    /// </summary>
    public void Destroy()
    {
        if(_loadResourceListenerId>0)
        {
            HGameC.player.removeListener(_loadResourceListenerId);
        }
        if (KlondikeConfig == null)
        {
            return;
        }
        Singleton<BuildNewControl>.Instance.RemoveRoomEntity(RoomId); 
        KlondikeConfig = null;
    }

    /// <summary>
    /// Items already present with a transform are kept; the rest are created hidden, then the room
    /// loads all of them in one call.
    /// </summary>
    private void LoadAllBuildItem()
    {
        if (KlondikeConfig == null)
        {
            return;
        }
        
        foreach (var buildItemId in KlondikeConfig.itemIds)
        {
            BuildItemEntity buildItemEntity = Room.GetBuildItemEntityById(buildItemId);
            if (buildItemEntity == null || buildItemEntity.transform == null)
            {
                buildItemEntity = Room.SetBuildItem(buildItemId, false);
                buildItemEntity.Visible = false;
            }
        }
        Room.LoadBuildItem();
    }
  
    /// <summary>
    /// The old item is removed after a 300 timeout whether or not the new one has appeared;
    /// callback belongs only to the new item's chain.
    /// </summary>
    public void LoadBuildItem(int buildItemId, Action callback)
    {
        if (Room == null)
        {
            callback?.Invoke();
            return;
        }

        LoadNewBuild(buildItemId, callback);
        TimeDriver.instance.setTimeOut(() =>
        {
            RemoveOldBuild(buildItemId,null);
        }, 300);
    }
    
    /// <summary>
    /// Finds the group for the new item's itemIndex in this room; a positive oldBuildItem that is
    /// still in the room is cleared, removed and destroyed, and callback runs once either way.
    /// </summary>
    private void RemoveOldBuild(int newBuildId, Action callback)
    {
        
        GBuildingItemConfig newBuildItemConfig = GBuildingItemConfig.getG(newBuildId);
        GBuildingItemGroupConfig buildItemGroupConfig = GBuildingItemGroupConfig.getG(RoomId, newBuildItemConfig.itemIndex);
        if (Room == null || buildItemGroupConfig == null)
        {
            callback?.Invoke();
            return;
        }
        bool hasOldBuildItem = false;
        if (buildItemGroupConfig.oldBuildItem > 0 &&
            Room.ItemEntity.ContainsKey(buildItemGroupConfig.oldBuildItem))
        {
            BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(buildItemGroupConfig.oldBuildItem);
            if (buildItemEntity != null)
            {
                hasOldBuildItem = true;
                Singleton<BuildItemProxy>.Instance.ClearGarbage(buildItemEntity, () =>
                {
                    // Room may have been cleared by a quit before ClearGarbage finishes, hence the
                    // null-conditional.
                    Room?.RemoveItemEntity(buildItemEntity.itemID);
                    buildItemEntity.Destroy();
                    callback?.Invoke();
                });
            }
        }

        if (!hasOldBuildItem)
        {
            callback?.Invoke();
        }
    }
    /// <summary>
    /// With createAnimId &gt; 0 the create animation waits for asset load if the entity is already
    /// initialised, or for Spine load if not, and then plays the effect. Without it a scale
    /// animation plays instead. Handlers are attached before LoadAsset so a completion cannot be
    /// missed, and each clears the event it is attached to so it runs once.
    /// </summary>
    private void LoadNewBuild(int buildItemId, Action callback)
    {
        // Room is not checked here; LoadBuildItem checks it before calling.
        GBuildingItemConfig config = GBuildingItemConfig.getG(buildItemId);
        if (config == null)
        {
            callback?.Invoke();
            return;
        }

        BuildItemEntity buildItemEntity = Room.SetBuildItem(buildItemId, false);

        GMainC.audio.playSoundByID(328, true);
        buildItemEntity.Visible = true;
        if (config.createAnimId > 0)
        {
            if (buildItemEntity.IsInit)
            {
                buildItemEntity.assetLoadComplete += () =>
                {
                    Singleton<BuildAnimControl>.Instance.Play(buildItemEntity.gameObject, config.createAnimId, true,
                        () => { ShowBuildEffect(buildItemEntity, callback); });
                    buildItemEntity.assetLoadComplete = null;
                };
            }
            else
            {
                buildItemEntity.spineLoadComplete += () =>
                {
                    Singleton<BuildAnimControl>.Instance.Play(buildItemEntity.gameObject, config.createAnimId, true,
                        () => { ShowBuildEffect(buildItemEntity, callback); });
                    buildItemEntity.spineLoadComplete = null;
                };
            }
        }
        else
        {
            buildItemEntity.assetLoadComplete += () =>
            {
                PlayScaleAni(buildItemEntity, callback);
                buildItemEntity.assetLoadComplete = null;
            };
        }

        buildItemEntity.LoadAsset();
    }
    
    /// <summary>
    /// The entity or its transform can be gone by the time assets load; the callback then runs
    /// without any effect.
    /// </summary>
    private void PlayScaleAni(BuildItemEntity buildItemEntity, Action callback)
    {
        if (buildItemEntity == null || buildItemEntity.transform == null)
        {
            callback?.Invoke();
            return;
        }

        buildItemEntity.PlayScaleAni(delegate { ShowBuildEffect(buildItemEntity, callback); });
    }

    /// <summary>
    /// One completion effect is spawned per visible sprite (both sides at least 0.1) and per Spine
    /// loader. Sprite effects get their particle shape scaled to sprite size /
    /// lteRoomCompletedScale; for example, size 4x2 with scale 2 gives 2x1. Spine effects use a
    /// fixed 5. The callback runs on a fixed 1000 timer, independent of when the asset finishes
    /// loading; the cleanup runs 1000 after the effects are spawned.
    /// </summary>
    private void ShowBuildEffect(BuildItemEntity buildItemEntity, Action callback)
    {
     
        if (string.IsNullOrEmpty(GGlobal.lteRoomCompletedEffect))
        {
            callback?.Invoke();
            return;
        }

        if (buildItemEntity == null)
        {
            callback?.Invoke();
            return;
        }
        
        var effList = new SList<GameObject>();
        LoadControl.loadOne(GGlobal.lteRoomCompletedEffect, () =>
        {
            GMainC.audio.playSoundByID(354, true);
            // An exception stops spawning for the rest, but what was spawned is still unloaded and
            // scheduled for destruction, since those steps sit outside the try.
            try
            {
                var sps = buildItemEntity.transform.GetComponentsInChildren<SpriteRenderer>();
                foreach (var sp in sps)
                {
                    var size = sp.size;
                    if (sp.sprite == null || size.x < 0.1f || size.y < 0.1f)
                    {
                        continue;
                    }

                    var lightGo = Object.Instantiate(LoadControl.getResource(GGlobal.lteRoomCompletedEffect) as GameObject);
                    effList.add(lightGo);
                    var transfrom = lightGo.transform;
                    transfrom.SetParent(sp.transform);
                    transfrom.localPosition = Vector3.zero;
                    transfrom.localScale = Vector3.one;
                    transfrom.rotation = Quaternion.identity;

                    var parGroup = lightGo.GetComponentsInChildren<ParticleSystem>();
                    foreach (var parSystem in parGroup)
                    {
                        if (parSystem.shape.enabled)
                        {
                            var shape = parSystem.shape;
                            shape.scale = new Vector3(size.x / GGlobal.lteRoomCompletedScale, size.y / GGlobal.lteRoomCompletedScale);
                        }
                    }
                }

                SkeletonAnimationLoader[] spineAniGroup = buildItemEntity.transform.GetComponentsInChildren<SkeletonAnimationLoader>();
                foreach (var ani in spineAniGroup)
                {
                    var lightGo = Object.Instantiate(LoadControl.getResource(GGlobal.lteRoomCompletedEffect) as GameObject);
                    effList.add(lightGo);
                    var transform = lightGo.transform;
                    transform.SetParent(ani.transform);
                    transform.localPosition = Vector3.zero;
                    transform.localScale = Vector3.one;
                    transform.rotation = Quaternion.identity;
                        
                    var parGroup = lightGo.GetComponentsInChildren<ParticleSystem>();
                    foreach (var parSystem in parGroup)
                    {
                        if (parSystem.shape.enabled)
                        {
                            var shape = parSystem.shape;
                            shape.scale = new Vector3(5, 5, 5);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Ctrl.localLogError(e);
            }

            // Unloaded only after all copies have been instantiated in this callback.
            LoadControl.unloadOne(GGlobal.lteRoomCompletedEffect);
            TimeDriver.instance.setTimeOut(() =>
            {
                foreach (var obj in effList)
                {
                    if (obj != null)
                        Object.Destroy(obj);
                }
            }, 1000);
            
        }, -1);
        
        // 特效 使用写死的光效
        TimeDriver.instance.setTimeOut(() =>
        {
            callback?.Invoke();
        }, 1000);
    }

    
    /// <summary>
    /// Callbacks waiting for a bundle id, one per id; each is removed before it runs so it fires
    /// only once.
    /// </summary>
    private readonly IntObjectMap<Action> _afterLoadResourceMap = new IntObjectMap<Action>();
    private int _loadResourceListenerId;

    /// <summary>
    /// Non-int payloads and ids without a queued callback are ignored; exceptions from the callback
    /// are logged rather than rethrown.
    /// </summary>
    private void OnLoadResourceOver(object obj)
    {
        try
        {
            int id;
            if (obj is int)
            {
                id = (int)obj;
            }
            else
            {
                return;
            }

            if (!_afterLoadResourceMap.contains(id))
            {
                return;
            }

            var cb = _afterLoadResourceMap.get(id);
            _afterLoadResourceMap.remove(id);
            if (cb == null)
            {
                return;
            }

            cb();
        }
        catch (Exception e)
        {
            Ctrl.errorLog(e);
        }
    }

    /// <summary>
    /// Returns false only when isMust is set and the bundle is missing. Examples: bundle present
    /// gives cb now and true; missing with isMust gives a prompt, false and a dropped cb; missing
    /// without isMust queues cb under id for event 17 and returns true.
    /// </summary>
    private bool CheckResource(int id, bool isMust = false, Action cb = null)
    {
        if (GameC.resourceInfo.checkDelayHotfix(id))
        {
            cb?.Invoke();
            return true;
        }

        if (isMust)
        {
            DelayHotfixTool.showPromptText(id);
            return false;
        }

        if (cb != null)
        {
            _afterLoadResourceMap.put(id, cb);
        }

        return true;
    }
}
