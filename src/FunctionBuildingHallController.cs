/*
 * Drives the scene presentation of function-building level-ups and their reward drops on the outer
 * game view. PlayBuildingLevelUpAnim queues per-building callbacks three seconds apart.
 * StartBuildingLevelUp swaps the old building item for the new one; outside DLC and personal
 * adventure it also locks UI touch and building input, moves the camera and clears the old item.
 * It then hands off to TryPlayCurrentEntityAnim and PlayCurrentEntityAnim, which lift the locks
 * when the create animation ends, with currentItemEntity as the state the three share.
 * RefreshDownTime keeps one claim-cooldown timer per building group, and ShowBoxReward spawns item
 * icons at building positions and flies them to the coin counter or off screen.
 */
using System;
using DG.Tweening;
using AlriZa.AssetBundleLoader;
using ShineEngine;
using src.game.view.tool;
using TriPeaks.Core;
using Tripeaks.Utils;
using UnityEngine;

/// <summary>
/// 功能性建筑大厅控制
/// </summary>
public class FunctionBuildingHallController : Singleton<FunctionBuildingHallController>
{
    /// <summary>
    /// True from the start of a level-up sequence until its OnComplete; while it is set, further
    /// PlayBuildingLevelUpAnim calls are ignored rather than queued.
    /// </summary>
    public bool IsPlay;
    /// <summary>
    /// Item entity created by the latest StartBuildingLevelUp; the animation methods read this
    /// field when their deferred callbacks run, not when those callbacks are registered.
    /// </summary>
    private BuildLevelUpItemEntity currentItemEntity;
    /// <summary>
    /// Maps a building group id to the TimeDriver timeout index of its pending claim-cooldown
    /// timer, so a refresh can cancel the previous timer and ClearDownTime can cancel all of them.
    /// </summary>
    private readonly IntIntMap _countDownIndexDic = new IntIntMap();

    private HPlayer hme
    {
        get
        {
            return HGameC.player;
        }
    }


    /// <summary>
    /// 播放功能性建筑升级动画
    /// </summary>
    /// <param name="list"></param>
    /// <param name="callbackItem"></param> 播放某一项升级动画回调
    /// <param name="callbackAll"></param> 播放所有项升级动画回调
    public void PlayBuildingLevelUpAnim(SList<FunctionBuildingLevelUPOneData> list, Action<int, int> callbackItem, Action callbackAll)
    {
        // An empty list or an already running sequence returns at once, so neither callbackItem
        // nor callbackAll is invoked in those cases.
        if (list.isEmpty() || IsPlay)
        {
            return;
        }

        //动画升序
        if (list.Count > 1)
        {
            list.sort((x, y) => x.id.CompareTo(y.id));
        }
        IsPlay = true;
        // Each entry adds a callback followed by a 3-second gap, e.g. ids 5, 2, 8 play as 2, 5, 8
        // at 0 s, 3 s and 6 s, and OnComplete fires after about 9 s.
        Sequence sequence = DOTween.Sequence();
        foreach (var oneAnimData in list)
        {
            sequence.AppendCallback(()=> { PlayRewardAim(oneAnimData,callbackItem); });
            sequence.AppendInterval(3f);
        }
        sequence.OnComplete(() =>
        {
            // Reset before callbackAll runs, so that callback is able to start a new sequence.
            IsPlay = false;
            callbackAll?.Invoke();
        });
    }

    /// <summary>
    /// 播放水晶动画
    /// </summary>
    /// <param name="data"></param>
    /// <param name="callback"></param>
    private void PlayRewardAim(FunctionBuildingLevelUPOneData data, Action<int, int> callback)
    {
        //展示下个建筑解锁          
        if (data == null)
        {
            return;
        }

        // The level-up config is looked up by group id and level; a missing config ends quietly,
        // like null data, without the item callback.
        GFunctionBuildingLevelUPConfig levelUpConfig = GFunctionBuildingLevelUPConfig.getG(data.id, data.level);
        if (levelUpConfig==null)
        {
            return;
        }
        // The item callback fires only when no building entity exists yet for the config's item,
        // and outside personal adventure all open windows are closed first; if an entity exists,
        // nothing happens here.
        BuildItemEntity entity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(levelUpConfig.buildItemID);
        if (entity == null)
        {
            if (!Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure)
            {
                Tripeaks.Utils.WinManager.Instance.CloseAll();
            }
            callback?.Invoke(data.id,data.level);
        }
    }

    /// <summary>
    /// 功能性建筑升级 逻辑处理
    /// 1. 增加功能性建筑解锁进度
    /// 2. 解锁后进行表现
    /// </summary>
    public void StartBuildingLevelUp(RoomEntity roomEntity, int lastItemId, int groupId, int level)
    { 
        // Precondition: a config must exist for groupId and level, and SetBuildItem must return a
        // BuildLevelUpItemEntity, since both results are dereferenced without checks.
        GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(groupId, level); 
        bool isDlc = Singleton<DlcControl>.Instance.isInDlc;
        bool isPersonalAdventure = Singleton<PersonalAdventureControl>.Instance.IsInPersonalAdventure;
        // In DLC or personal adventure the new item appears at once and the old one is removed,
        // with no camera move, input lock or create animation.
        if (isDlc || isPersonalAdventure)
        {
            currentItemEntity = roomEntity.SetBuildItem(config.buildItemID, false) as BuildLevelUpItemEntity; 
            currentItemEntity.Visible = true; 
            currentItemEntity.SetLevel(level);
            currentItemEntity.LoadAsset();
            int lastID = lastItemId;
            if (lastID > 0)
            {
                BuildItemEntity lastEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(lastID);
                if (lastEntity != null)
                {
                    lastEntity.roomEntity.RemoveItemEntity(lastEntity.itemID);
                    lastEntity.Destroy();
                }
            }
        }
        else
        {
            // Main-scene path: the waiting state, hidden outer UI, disabled touch and forbidden
            // building input stay in force until the callback built in TryPlayCurrentEntityAnim
            // restores them.
            HGameUI.gameOuter.SetWaitStage(true);
            HGameUI.gameOuter.HideAllUI();
            GUIControl.setTouchEnabled(false);
            Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
            currentItemEntity = roomEntity.SetBuildItem(config.buildItemID, false) as BuildLevelUpItemEntity; 
            // Kept hidden until PlayCurrentEntityAnim shows it, so the create animation is the
            // first thing seen of the new item.
            currentItemEntity.Visible = false;
            currentItemEntity.SetLevel(level);
            currentItemEntity.LoadAsset();

            int lastID = lastItemId;
            if (lastID > 0)
            {
                BuildItemEntity lastEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(lastID);
                if (lastEntity != null && lastEntity.gameObject != null)
                {
                    //老的清理 镜头移动
                    float cameraToTargetDisY = Mathf.Abs(lastEntity.transform.position.y - 43.3f);
                    // The camera target sits back along -Z from the old item by the height
                    // difference over tan(0.5235988); e.g. an item at y 13.3 gives dY 30 and dZ
                    // about 51.96, so the camera goes to the item position minus 51.96 on Z.
                    float cameraToTargetDisZ = cameraToTargetDisY / Mathf.Tan(0.5235988f);
                    Vector3 targetPos = lastEntity.transform.position - cameraToTargetDisZ * Vector3.forward;
                    Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(targetPos, () =>
                    { 
                        //清垃圾
                        Singleton<BuildItemProxy>.Instance.ClearGarbage(lastEntity, () =>
                        {
                            // Removal and destruction wait for both the camera move and the
                            // garbage clearing to finish, and only then does the new item animate.
                            lastEntity.roomEntity.RemoveItemEntity(lastEntity.itemID);
                            lastEntity.Destroy();
                            TryPlayCurrentEntityAnim();
                        });
                    });
                }
                else
                {
                    // An old id with no entity or no loaded GameObject skips the camera move and
                    // clearing and goes straight to the new item.
                    TryPlayCurrentEntityAnim();
                }
            }
            else
            {
                // 不存在老的 直接播放
                TryPlayCurrentEntityAnim();
            }
        }
    }
    
    /// <summary>
    /// Plays the new item's create animation once its model exists. If the asset has not loaded,
    /// the work is stored in assetLoadComplete and first moves the camera to the new item; if
    /// already loaded, it plays in place without a camera move. Both branches end by lifting the
    /// locks set in StartBuildingLevelUp and showing the claim tip for the item index when
    /// IsCanReward allows.
    /// </summary>
    void TryPlayCurrentEntityAnim()
    {
        //播放动画 + 移动镜头 模型
        if (currentItemEntity.gameObject == null)
        {
            currentItemEntity.assetLoadComplete = () =>
            {
                Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(currentItemEntity.transform.position, () =>
                {
                    PlayCurrentEntityAnim(() =>
                    {
                        GUIControl.setTouchEnabled(true);
                        Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                        HGameUI.gameOuter.SetWaitStage(false); 
                        // Like the already-loaded path below, the claim tip is shown only when
                        // IsCanReward is true.
                        if (HGameC.player.functionBuildingLevelUP.IsCanReward(currentItemEntity.buildingItemConfig.itemIndex))
                        {
                            HGameUI.sceneTips.SetBuildingLevelUpVisible(currentItemEntity.buildingItemConfig.itemIndex, true);
                        }
                    });
                });
            };
        }
        else
        {
            //首页刷新出动画
            PlayCurrentEntityAnim(() =>
            {
                GUIControl.setTouchEnabled(true);
                Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                HGameUI.gameOuter.SetWaitStage(false);
                if (HGameC.player.functionBuildingLevelUP.IsCanReward(currentItemEntity.buildingItemConfig.itemIndex))
                {
                    HGameUI.sceneTips.SetBuildingLevelUpVisible(currentItemEntity.buildingItemConfig.itemIndex,true);
                }
            });
        }
    }

    /// <summary>
    ///  播放模型动画
    /// </summary>
    /// <param name="callback"></param>
    void PlayCurrentEntityAnim(Action callback)
    {
        // The delay is the create animation's length clamped at zero; a zero or negative length
        // runs the callback synchronously, before this method returns.
        int interval = 0;
        
        currentItemEntity.Visible = true;
        interval = Mathf.Max(interval, Singleton<BuildAnimControl>.Instance.GetAnimationTime(currentItemEntity.gameObject, currentItemEntity.buildingItemConfig.createAnimId));
        Singleton<BuildAnimControl>.Instance.Play(currentItemEntity.gameObject, currentItemEntity.buildingItemConfig.createAnimId, true);

        if (interval > 0)
        {
            // The callback is delayed through TimeDriver, the same timer used for the cooldowns
            // and reward-drop pauses.
            TimeDriver.instance.setTimeOut(() =>
            {
                callback?.Invoke();
            }, interval);
        }
        else
        {
            callback?.Invoke();
        }
    }
     
    /// <summary>
    /// 刷新功能性水晶领取CD
    /// </summary>
    public void RefreshDownTime(FunctionBuildingLevelUPOneData oneData)
    {
        // The group id serves both as the timer key and as the index passed to
        // SetBuildingLevelUpVisible.
        int levelId = oneData.id;
        GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(oneData.id, oneData.level);
        // Groups whose config has a positive heritageCD get no timer here.
        if (config.heritageCD > 0)
        {
            return;
        }
        
        // Remaining cooldown in milliseconds is the start time plus rewardItemCD times 1000, minus
        // now; e.g. start 1,000,000, CD 60 and now 1,030,000 give 30,000, so the tip appears 30 s
        // later. A result of zero or less schedules nothing.
        long r = (oneData.cdStartTime + config.rewardItemCD * 1000) - DateControl.getCurrentTimeMillis();
        if (r > 0)
        {
            // Any earlier timer for the same group is cancelled, so at most one can fire per
            // group.
            if (_countDownIndexDic.contains(levelId))
            {
                TimeDriver.instance.clearTimeOut(_countDownIndexDic.get(levelId));
            }
            int index = TimeDriver.instance.setTimeOut(() =>
            {
                TimeDriver.instance.clearTimeOut(_countDownIndexDic.get(levelId));
                // On expiry the tip is shown only while the main view is the current scene and no
                // DLC is active; otherwise the timer ends with no effect.
                if (HGameC.scene.isSceneID(Tripeaks.Data.SceneType.MainView) && !Singleton<DlcControl>.Instance.isInDlc)
                {
                    HGameUI.sceneTips.SetBuildingLevelUpVisible(levelId, true);
                }
            }, (int)r);
            _countDownIndexDic.put(oneData.id, index);
        }
    }

    /// <summary>
    /// Cancels every pending cooldown timer and empties the map; tips that are already visible are
    /// not touched.
    /// </summary>
    public void ClearDownTime()
    {
        _countDownIndexDic.forEachS((id, timeIndex) =>
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
        });
        _countDownIndexDic.clear();
    }

    #region 功能性建筑实用水晶开箱动画 

    /// <summary>
    /// 弹出建筑奖励掉落动画
    /// </summary>
    /// <param name="buildingIds">建筑ID列表</param>
    /// <param name="items">奖励列表</param>
    public void ShowBoxReward(SList<int> buildingIds, SList<ItemData> items)
    { 
        //只在主界面弹出
        if (!HGameUI.gameOuter.isShow)
        {
            // Nothing is spawned and touch is not locked unless the outer game UI is showing.
            return;
        }
        UIObject box = HGameUI.gameOuter.GetFunctionBuildingBoxRewardRoot();
        UIObject simpleItem = HGameUI.gameOuter.GetItemCommon2Element();
        // Touch is disabled once for the whole batch and re-enabled by each coin or prop flight as
        // it ends, so the first icon to land turns touch back on.
        if (items.size() > 0)
        {
            GGameC.touch.SetBuildingAndUITouchEnable(false);
        }
        for (int i = 0; i < items.size(); i++)
        {
            ItemData item = items.get(i);
            // buildingIds is read by the same index as items, so it needs at least as many entries
            // as items.
            Vector3 itemBuildPos = GetBuildingItemWorldPosition(buildingIds.get(i));
            // The building's world position is projected through the main camera to screen space,
            // then into box-local coordinates via the UI camera.
            Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(Singleton<CameraMoveControl>.Instance.mainCamera, itemBuildPos);
            Vector2 localPos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(box.transform, screenPos, UIControl.getUICameraComponent(), out localPos);
            
            GameObject itemCommonObj = UnityEngine.Object.Instantiate(simpleItem.gameObject, box.transform);
            //初始位置
            itemCommonObj.transform.localPosition = new Vector3(localPos.x + 5, localPos.y + 120, 0);
            
            UIElement_itemCommon2 itemCommon2 = new UIElement_itemCommon2();
            itemCommon2.init(itemCommonObj);
            itemCommon2.setActive(true);
            ItemCommonShowTool tool = new ItemCommonShowTool(itemCommon2, CommonTextPosition.UP, false);
            tool.itemData(item);
            
            //随机坐标点
            Vector3 start = itemCommon2.transform.localPosition; 
            float randomPosX = MathUtils.randomRangeF(-100, 100);
            // The first six icons take fixed X offsets from RandomRewardPositionX, alternating
            // sides of the start point; later ones use a random X between -100 and 100.
            if (i < RandomRewardPositionX.Length)
            {
                randomPosX = RandomRewardPositionX[i];
            }
            // The end point drops 200 below the start with up to ±50 of X jitter; e.g. index 1
            // with zero jitter gives an offset of (75, -200), and GetMidPosition turns that into a
            // control offset of (25, 66.7), so the icon arcs up before falling.
            Vector3 randomPos = new Vector3(randomPosX, -200) + RandomPosition(50f, 0);
            Vector3 end = start + randomPos;
            Vector3 mid = start + GetMidPosition(randomPos);
            Vector3[] path = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(start, end, mid);
            // After the 0.5 s fall and a further 200 ms pause, gold icons fly to the coin counter
            // and all other icons fly off screen.
            itemCommon2.transform.DOLocalPath(path, 0.5f, PathType.CatmullRom).SetEase(Ease.InCubic).OnComplete(() =>
            { 
                TimeDriver.instance.setTimeOut(() =>
                {
                    if (tool.isTargetCurrency(Tripeaks.Data.CurrencyType.GOLD))
                    {
                        FlyCoin(itemCommon2.gameObject);
                    }
                    else
                    {
                        FlyProp(itemCommon2.gameObject);
                    }
                }, 200);
            });
        }

        // buildClass opens 2000 ms after the call, whether or not the icon flights have finished.
        TimeDriver.instance.setTimeOut(() =>
        { 
            HGameUI.buildClass.Open(false);
        }, 2000);
    }
    
    /// <summary>
    /// 随机生成坐标
    /// </summary>
    /// <param name="deltaX">坐标偏移量</param>
    /// <param name="deltaY">坐标偏移量</param>
    /// <returns></returns>
    private Vector3 RandomPosition(float deltaX, float deltaY)
    {
        // Builds a Vector2 that converts to Vector3 with Z 0; each axis is random between -delta
        // and delta, so a zero delta fixes that axis at 0.
        return new Vector2(MathUtils.randomRangeF(-deltaX, deltaX), MathUtils.randomRangeF(-deltaY, deltaY));
    }

    /// <summary>
    /// 计算二阶贝塞尔控制点坐标
    /// </summary>
    /// <param name="delta">Vector3</param>
    /// <returns></returns>
    private Vector3 GetMidPosition(Vector3 delta)
    {
        // The control offset is a third of the horizontal move with the vertical sign flipped,
        // e.g. (60, -200) gives (20, 66.7), which pulls the curve above the start.
        float x = delta.x / 3;
        float y = -delta.y / 3;
        return new Vector3(x,y);
    }
    
    /// <summary>
    /// 飞金币
    /// </summary>
    private void FlyCoin(GameObject obj)
    {
        // The start position is read before reparenting to the SModel root.
        Vector3 startPos = obj.transform.localPosition;
        Vector3 pos = HGameUI.commonColumn.GetGoldPos() + new Vector3(25, -45);
        // The control point is centred at the coin counter's X and the start height, then spread
        // by up to ±100 in X and ±150 in Y.
        Vector3 goldPos = new Vector3(pos.x, startPos.y);
        obj.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
        obj.SetActive(true);
        Vector3 randomPos = goldPos + RandomPosition(100f, 150);
        Vector3[] path = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(startPos, pos, randomPos);
        obj.transform.DOLocalPath(path, 1.2f, PathType.CatmullRom).SetEase(Ease.InCubic).onComplete = () =>
        {
            // On arrival, touch is re-enabled, the gold display is updated and animated, and the
            // icon is destroyed.
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            HGameUI.commonColumn.AddDynamicGold();
            HGameUI.commonColumn.PlayGoldScaleAnim();
            HGameUI.commonColumn.PlayGoldEffect();
            obj.SetActive(false);
            GameObject.Destroy(obj);
        };
    }

    /// <summary>
    /// 飞道具
    /// </summary>
    private void FlyProp(GameObject obj)
    {
        obj.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
        obj.SetActive(true);
        // The icon first moves 100 up and right over 0.5 s, then to a local point half the screen
        // width plus 100 across and half the screen height plus 100 down.
        Vector3 end = new Vector3(Screen.width / 2 + 100, -Screen.height / 2 - 100);
        Sequence sequence = DOTween.Sequence();
        sequence.Append(obj.transform.DOLocalMove(obj.transform.localPosition + new Vector3(100, 100), 0.5f));
        sequence.Append(obj.transform.DOLocalMove(end, 0.5f)).OnComplete(() =>
        {  
            GGameC.touch.SetBuildingAndUITouchEnable(true);
            obj.SetActive(false);
            GameObject.Destroy(obj);
        });
    }

    /// <summary>
    /// 获取建筑位置
    /// </summary>
    /// <param name="buildingId">建筑Id</param>
    /// <returns></returns>
    private Vector3 GetBuildingItemWorldPosition(int buildingId)
    { 
        // Resolves the building's current level config to its item id and room, then uses the
        // level-up entity's Anchor; the player data, both configs and the room entity must exist,
        // as none are null-checked.
        FunctionBuildingLevelUPOneData data = this.hme.functionBuildingLevelUP.GetLevelUpDataById(buildingId);
        GFunctionBuildingLevelUPConfig levelUPConfig = GFunctionBuildingLevelUPConfig.getG(data.id, data.level);
        GBuildingItemConfig buildingItemConfig = GBuildingItemConfig.getG(levelUPConfig.buildItemID);
        int roomID = buildingItemConfig.roomId;
        //功能建筑在钻石建筑下方 建筑体量较小 需要镜头移动到那个位置
        BuildLevelUpItemEntity e = Singleton<BuildNewControl>.Instance.GetRoomEntityById(roomID).GetBuildItemEntityById(levelUPConfig.buildItemID) as BuildLevelUpItemEntity;
        Vector3 pos;
        if (e != null && e.Anchor != null)
        {
            pos = e.Anchor.transform.position;
        }
        else
        {
            // Fixed world position used whenever the entity or its Anchor is missing.
            pos = new Vector3(36.8f, -2.4f, -31.6f);
        }
        return pos;
    }

    #endregion

    /// <summary>
    /// 查询某一个建筑是否解锁
    /// </summary>
    public bool IsBuildItemUnLock(int itemId, FunctionBuildingLevelUPOneData oneData)
    {
        //存在对应itemConfig
        if (GBuildingItemConfig.getG(itemId) == null)
        {
            return false;
        }
        
        if (oneData == null)
        {
            return false;
        }

        //建筑是否已解锁
        GFunctionBuildingLevelUPConfig levelUpConfig = GFunctionBuildingLevelUPConfig.getG(oneData.id, oneData.level);
        if (levelUpConfig == null)
        {
            return false;
        }
        
        // True only when the current level's config points at this item; an item belonging to
        // another level of the same group returns false.
        return levelUpConfig.buildItemID == itemId;
    }
    
    /// <summary>
    /// Fixed X offsets for the first six reward icons; icons past the sixth fall back to random
    /// offsets in ShowBoxReward.
    /// </summary>
    private static readonly int [] RandomRewardPositionX = new int[] { -25, 75, -125, 175, -225, 275 };
}
