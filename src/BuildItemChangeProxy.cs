/*
 * Drives the in-scene preview and commit of build item choices for one slot group of a room. Init
 * gathers every item of the group into buildItemEntitys, creating hidden entities for missing
 * ones, and records the item that was visible (m_origin_ItemId) and the entities to hide.
 * ChangeBuildItem then swaps the visible choice, and EndChangeBuildItem keeps the chosen entity,
 * destroys the rest and resets all session state through ClearBuildItemChangeData. A separate
 * multi-preview path shows a whole set of items, optionally staggered by timers;
 * changeMultiBuildItems starts it and EndChangeMultiItems later restores the backed-up entities
 * and destroys the preview copies. ChangeBuildItemDirect and SetBuildItemByBuildId replace a
 * slot's entity at once, without a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShineEngine;
using UnityEngine;
using TriPeaks.UI;
using UnityEngine.Events;

public class BuildItemChangeProxy : Singleton<BuildItemChangeProxy>
{
    // 待替换的老的道具id
    private int m_origin_ItemId = -1;
    // 当前选择的道具id
    private int currentSelectItemId = -1;
    /// <summary>
    /// Id of a group item that already existed but was hidden when Init ran; EndChangeBuildItem
    /// only hides that entity instead of destroying it. With several such items, only the last one
    /// in config order is remembered.
    /// </summary>
    private int cacheBuildTask = -1;
    // 教学备份地建筑
    private SList<BuildItemEntity> multiPreviewOldItems = new SList<BuildItemEntity>();
    /// <summary>
    /// Handles returned by TimeDriver.setTimeOut for staggered multi-preview changes, kept so
    /// EndChangeMultiItems can finish them all and then clear the list.
    /// </summary>
    private SList<int> _timeOutIndexs = new SList<int>();


    /// <summary>
    /// Together with m_roomId, identifies the group Init last loaded. Init returns early when both
    /// match, and -1 forces a full reload next time.
    /// </summary>
    private int m_groupId;
    private int m_roomId;
    /// <summary>
    /// Every item of the current group, keyed by building item id. It is null when no session is
    /// open, which the public entry points test for.
    /// </summary>
    private Dictionary<int, BuildItemEntity> buildItemEntitys;
    /// <summary>
    /// Entities to hide once the chosen item is shown: the group item visible at Init (unless it is
    /// the chosen one) plus the old build items of the group and its relation groups. It is
    /// readonly and reused, so Init empties it rather than replacing it.
    /// </summary>
    private readonly SList<BuildItemEntity> _entitiesToHide = new SList<BuildItemEntity>();
    /// <summary>
    /// Room that owns the session's entities; items are added to or removed from it when the
    /// session ends.
    /// </summary>
    private RoomEntity roomEntity;
    /// <summary>
    /// Set per change request. When true, the session end plays the kept entity's create animation
    /// and delays the callback by its length.
    /// </summary>
    private bool isNewBuild;
    private bool m_isInit;
    private bool m_hasLock = false;
    /// <summary>
    /// Old build items of the group and of its relation groups, found by Init. They are shown again
    /// when the group had no visible item, and destroyed once a chosen entity is committed.
    /// </summary>
    private List<BuildItemEntity> oldBuildEntityArray;

    /// <summary>
    /// Loads group groupId of room roomId into buildItemEntitys for a selection session in which
    /// selectbuildId is about to be shown. For a new group, the previous group's entities are first
    /// removed from their room and destroyed, except the one whose id equals m_origin_ItemId.
    /// </summary>
    public void Init(int groupId, int roomId, int selectbuildId)
    {
        // Emptied before the early return, so a repeat call for the same group keeps the cached
        // entities but leaves nothing to hide.
        _entitiesToHide.clear();
        if (groupId == m_groupId && m_roomId == roomId)
        {
            return;
        }
        // 清理上一次的建筑数据
        if (buildItemEntitys != null)
        {
            foreach (var kv in buildItemEntitys)
            {
                var entity = kv.Value;
                // 避免销毁被替换过来的新地产
                if (entity != null && roomEntity != null && entity.itemID != m_origin_ItemId && entity.buildingItemConfig != null)
                {
                    // 移除引用关系
                    roomEntity.RemoveItemEntity(entity.buildingItemConfig.id);
                    entity.Destroy();
                }
            }
        }
        m_groupId = groupId;
        m_roomId = roomId;
        currentSelectItemId = -1;
        roomEntity = Singleton<BuildNewControl>.Instance.RoomEntityDic[m_roomId];
        if (roomEntity == null)
        {
            // 界面加载过早，这里的服务器数据还没加载
            m_groupId = -1;
            return;
        }
        // 保存场景设置区域列表
        var bigBuildItem = GBuildingItemGroupConfig.getG(m_roomId, m_groupId);
        // Capacity is the group size. Dictionary.Add below throws if the config lists the same id
        // twice.
        buildItemEntitys = new Dictionary<int, BuildItemEntity>(bigBuildItem.buildingItemIDs.Length);
        for (int i = 0; i < bigBuildItem.buildingItemIDs.Length; i++)
        {
            var buildingItemID = bigBuildItem.buildingItemIDs[i];
            BuildItemEntity itemEntity = roomEntity.GetBuildItemEntityById(buildingItemID);
            if (itemEntity != null)
            {
                // 存在， 并且是显示的道具，就赋值为原始道具id
                if (itemEntity.Visible)
                {
                    // With several visible items, the last one in config order becomes the origin.
                    // Example: ids 11, 12, 13 with 12 visible and selectbuildId 13 give origin 12,
                    // and entity 12 is queued for hiding.
                    m_origin_ItemId = buildingItemID;
                    if (m_origin_ItemId != selectbuildId)
                    {
                        _entitiesToHide.add(itemEntity);
                    }
                }
                else
                {
                    cacheBuildTask = buildingItemID;
                }
            }
            else
            {
                // 不存在，就创建一个隐藏的道具
                itemEntity = roomEntity.CreateBuildItem(buildingItemID);
                // New entities start hidden, so nothing appears until ChangeBuildItem selects one.
                // If the asset has no transform yet at that point, ChangeBuildItem waits for
                // assetLoadComplete.
                itemEntity.Visible = false;
                itemEntity.LoadAsset();
            }
            buildItemEntitys.Add(buildingItemID, itemEntity);
        }
        oldBuildEntityArray = new List<BuildItemEntity>();
        // 切换道具前先激活被切换道具及其关联道具
        var buildItemGroup = GBuildingItemGroupConfig.getG(m_roomId, m_groupId);
        // Relation groups are only examined when this group's own old item exists; each relation
        // group's old item is then hidden and recorded the same way.
        if (buildItemGroup.oldBuildItem > 0)
        {
            BuildItemEntity oldItemEntity = roomEntity.GetBuildItemEntityById(buildItemGroup.oldBuildItem);
            if (oldItemEntity != null)
            {
                _entitiesToHide.add(oldItemEntity);
                oldBuildEntityArray.Add(oldItemEntity);
                for (int i = 0; i < buildItemGroup.relationIDs.Length; i++)
                {
                    int groupId2 = buildItemGroup.relationIDs[i];
                    GBuildingItemGroupConfig buildItemGroup2 = GBuildingItemGroupConfig.getG(m_roomId, groupId2);
                    BuildItemEntity oldItemEntity2 = roomEntity.GetBuildItemEntityById(buildItemGroup2.oldBuildItem);
                    if (oldItemEntity2 != null)
                    {
                        _entitiesToHide.add(oldItemEntity2);
                        oldBuildEntityArray.Add(oldItemEntity2);
                    }
                }
            }
        }
        // Input stays forbidden until EndChangeBuildItem re-enables it outside a building task.
        Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
        m_isInit = true;
        
    }

    /// <summary>
    /// Multi-preview for a skin set. It forbids input, grays every room except roomId and moves the
    /// camera; the rest runs in the move-complete callback. There, each id in
    /// buildConfig.buildingItems is previewed at once, or, with anim, in ascending id order 400 ms
    /// apart. EndChangeMultiItems undoes all of it.
    /// </summary>
    public void changeMultiBuildItems(int roomId, GBuildingGroupSkinConfig buildConfig,bool anim = false)
    {
        Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
        Singleton<BuildNewControl>.Instance.SetBuildGrayExcludeRoomId(roomId);
        Vector3 cameraPos = new Vector3(buildConfig.cameraPos[0], buildConfig.cameraPos[1], buildConfig.cameraPos[2]);
        Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(cameraPos, () =>
        {
            // The camera size change runs 1200 ms after the move completes, independent of the
            // item timers.
            TimeDriver.instance.setTimeOut(() =>
            {
               Singleton<CameraMoveControl>.Instance.cameraMove.SetCameraSize(buildConfig.cameraDepth);
            }, 1200);
            
            
            var buildItemIDs = buildConfig.buildingItems;
            if (anim)
            {
                // 驱动创建顺序按id排序 从小到大
                buildItemIDs = buildConfig.buildingItems.OrderBy(x => x).ToArray();
            }
            // 延时操作需要做一次道具备份
            multiPreviewOldItems.clear();
            // Both lists start empty for this preview; EndChangeMultiItems only restores or
            // destroys what is added from here on.
            multiPreviewItems = new SList<BuildItemEntity>();
            Singleton<CharaterControl>.Instance.ChangeAllCharacterState(false);
            RoomEntity roomEntity1 = Singleton<BuildNewControl>.Instance.RoomEntityDic[roomId];
            for (int i = 0; i < buildItemIDs.Length; i++)
            {
                var buildingItemID = buildItemIDs[i];
                if (anim)
                {
                    changeMultiBuildItemDelay(roomEntity1, buildingItemID, i);
                }
                else
                {
                    changeMultiBuildItem(roomEntity1, buildingItemID);
                }
            }
        });
    }

    /// <summary>
    /// Same flow as the skin overload, but the ids come from every entry of
    /// GBuildingCollectionItemConfig. The config only supplies the room, the camera position and
    /// the camera depth.
    /// </summary>
    public void changeMultiBuildItems(GDiyCollectionMainConfig config,bool anim = false)
    {
        Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
        Singleton<BuildNewControl>.Instance.SetBuildGrayExcludeRoomId(config.roomId);
        Vector3 cameraPos = new Vector3(config.cameraPos[0], config.cameraPos[1], config.cameraPos[2]);
        Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(cameraPos, () =>
        {
            TimeDriver.instance.setTimeOut(() =>
            {
                Singleton<CameraMoveControl>.Instance.cameraMove.SetCameraSize(config.cameraDepth); 
            }, 1200);
            // 延时操作需要做一次道具备份
            multiPreviewOldItems.clear();
            multiPreviewItems = new SList<BuildItemEntity>();
            Singleton<CharaterControl>.Instance.ChangeAllCharacterState(false);
            RoomEntity roomEntity1 = Singleton<BuildNewControl>.Instance.RoomEntityDic[config.roomId];
            
            IntList buildIds = new IntList();
            // Without anim, the ids are previewed in the order forEachValue yields them.
            GBuildingCollectionItemConfig.getGDic().forEachValue(c=> buildIds.add(c.id));
            int[] buildItemIDs = buildIds.toArray();
            if (anim)
            {
                // 驱动创建顺序按id排序 从小到大
                buildItemIDs = buildIds.OrderBy(x => x).ToArray();
            }
            for (int i = 0; i < buildItemIDs.Length; i++)
            {
                var buildingItemID = buildItemIDs[i];
                if (anim)
                {
                    changeMultiBuildItemDelay(roomEntity1, buildingItemID, i);
                }
                else
                {
                    changeMultiBuildItem(roomEntity1,buildingItemID);
                }
            }
            
        });
    }

    
    //冒泡排序
    private int[] BuildItemIdBubbleSort(int[] buildIds)
    {
        // Sorts the array in place in ascending order and returns the same array; each pass moves
        // the largest remaining value to the end. Example: 3, 1, 2 becomes 1, 3, 2 and then 1, 2,
        // 3 in the first pass, and the second pass swaps nothing.
        for (int i = 0; i < buildIds.Length - 1; i++)
        {
            for (int j = 0; j < buildIds.Length - 1 - i; j++)
            {
                if (buildIds[j] > buildIds[j + 1])
                {
                    var temp = buildIds[j + 1];
                    buildIds[j + 1] = buildIds[j];
                    buildIds[j] = temp;
                }
            }
        }
        return buildIds;
    }
    
    
    /// <summary>
    /// Schedules one changeMultiBuildItem call index × 400 ms from now and records the timer
    /// handle.
    /// </summary>
    private void changeMultiBuildItemDelay(RoomEntity roomEntity1, int buildId, int index)
    {
        int delay = (int)((index * 0.4f) * 1000);
        // Index 0 computes 0 and is raised to 1 ms; index 3 gives 1200 ms.
        if (delay <= 0)
        {
            delay = 1;
        }

        int timeOutIndex = TimeDriver.instance.setTimeOut(() =>
        {
            changeMultiBuildItem(roomEntity1,buildId);
        }, delay);
        // The handle lets EndChangeMultiItems finish timers that have not fired yet.
        _timeOutIndexs.add(timeOutIndex);
    }

    /// <summary>
    /// Shows item buildId in its slot, found through the config's roomId and itemIndex. A different
    /// item occupying the slot is hidden via SetCacheVisible and backed up. A missing or different
    /// occupant causes a new entity in roomEntity1, tracked as a preview copy. An occupant that
    /// already is buildId is made visible and also backed up. The shown entity then plays its show
    /// animation and switches to the high material.
    /// </summary>
    private void changeMultiBuildItem(RoomEntity roomEntity1, int buildId)
    {
        GBuildingItemConfig buildItemConfig = GBuildingItemConfig.getG(buildId);
        BuildItemEntity itemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(buildItemConfig.roomId, buildItemConfig.itemIndex);
        if (itemEntity != null && itemEntity.itemID != buildId)
        {
            itemEntity.SetCacheVisible(false);
            multiPreviewOldItems.add(itemEntity);
        }
        
        if (itemEntity == null || itemEntity.itemID != buildId)
        {
            itemEntity = roomEntity1.CreateBuildItem(buildId, false);
            itemEntity.LoadAsset();
            // multiPreviewItems stays null until a changeMultiBuildItems call has run its camera
            // callback.
            if (multiPreviewItems != null)
            {
                multiPreviewItems.add(itemEntity);
            }
        }
        else
        {
            itemEntity.SetCacheVisible(true);
            multiPreviewOldItems.add(itemEntity);
        }

        // Queued actions are cleared first, so only these two run in this execution.
        itemEntity.ClearBuildAction();
        itemEntity.AddBuildAction(BuildAction.PlayShowAnim);
        itemEntity.AddBuildAction(BuildAction.ChangeToHighMat);
        itemEntity.ExcuteBuildAction();
    }

    

    /// <summary>
    /// Entities created for the current multi-preview; EndChangeMultiItems removes them from the
    /// room and destroys them.
    /// </summary>
    private SList<BuildItemEntity> multiPreviewItems;
    /// <summary>
    /// Ends a multi-preview. It finishes pending staggered timers, makes the backed-up entities
    /// visible and stops their brightness effect, and destroys the preview copies. It then
    /// re-enables input, room colors, free camera and characters. roomId must be the room the
    /// copies were created in, since they are removed through that room.
    /// </summary>
    public void EndChangeMultiItems(int roomId)
    {
        
        _timeOutIndexs.forEach(index =>
        {
            TimeDriver.instance.finishTimeOut(index);
        });
        _timeOutIndexs.clear();
        RoomEntity roomEntity = Singleton<BuildNewControl>.Instance.RoomEntityDic[roomId];
        for (int i = 0; i < multiPreviewOldItems.Count; i++)
        {
            // Every backed-up entity is set visible, including ones hidden because another item
            // took their slot.
            multiPreviewOldItems[i].SetCacheVisible(true);
            Singleton<BuildItemProxy>.Instance.ChangeSpriteState(multiPreviewOldItems[i], false);
        }

        if (multiPreviewItems != null)
        {
            for (int i = 0; i < multiPreviewItems.Count; i++)
            {
                roomEntity.RemoveItemEntity(multiPreviewItems[i].buildingItemConfig.id);
                multiPreviewItems[i].Destroy();
            }
            multiPreviewItems.clear();
        }
        Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
        Singleton<BuildNewControl>.Instance.RevertBuildGray();
        Singleton<CameraMoveControl>.Instance.ClearCameraFollow();
        Singleton<CharaterControl>.Instance.ChangeAllCharacterState(true);
    }

    /// <summary>
    /// Opens or continues a selection session for the group and shows buildId. Characters are
    /// frozen only outside a building task.
    /// </summary>
    public void ChangeBuildItem(int roomId, int itemGroupId, int buildId, bool isNewBuild = false)
    {
        if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
        {
            Singleton<CharaterControl>.Instance.ChangeAllCharacterState(false);
        }
        Init(itemGroupId, roomId, buildId);
        ChangeBuildItem(buildId, isNewBuild);
    }
    
    private void HideEntities(SList<BuildItemEntity> entities)
    {
        foreach (var t in entities)
        {
            if (t != null) t.Visible = false;
        }
    }
    
    /// <summary>
    /// Entity waiting for its asset, so that ShowItemChange can hide the others and play its change
    /// animation.
    /// </summary>
    private BuildItemEntity _entityToShow;
    /// <summary>
    /// assetLoadComplete handler for _entityToShow. It defers hiding and the change animation with
    /// callLater and unsubscribes itself, so it runs once per subscription. Exceptions are logged,
    /// not rethrown.
    /// </summary>
    private void ShowItemChange()
    {
        try
        {
            TimeDriver.instance.callLater(() =>
            {
                HideEntities(_entitiesToHide);
                _entityToShow?.PlayChangeAnim();
            });
            _entityToShow.assetLoadComplete -= ShowItemChange;
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }
        
    }
    
    /// <summary>
    /// Switches the visible choice within the loaded group. The previous choice is hidden first.
    /// The change animation plays when switching from another choice or when the target was hidden,
    /// and waits for assetLoadComplete if the entity has no transform yet. Choosing the already
    /// visible item as the first choice only hides the others.
    /// </summary>
    private void ChangeBuildItem(int buildItemId, bool isNewBuild)
    {
        this.isNewBuild = isNewBuild;
        // 更改的道具刚好是当前选中的道具
        if (buildItemId == currentSelectItemId)
        {
            // 隐藏其他显示的道具
            HideEntities( _entitiesToHide);
            return;
        }
        // 如果之前已经选中了道具，则隐藏之前的道具
        if (currentSelectItemId > 0)
        {
            // The indexer throws for a missing key. currentSelectItemId only takes ids that passed
            // the ContainsKey check below.
            buildItemEntitys[currentSelectItemId].Visible = false;
        }
        // 没有找到道具实体则不做处理 || 播放更改动画 || 播放加载动画
        if (!buildItemEntitys.ContainsKey(buildItemId))
        {
            // An id outside the group leaves the selection unchanged, although the previous choice
            // was already hidden above.
            HideEntities( _entitiesToHide);
            return;
        }

        BuildItemEntity itemEntity = buildItemEntitys[buildItemId];
        if (currentSelectItemId > 0 || !itemEntity.Visible)
        {
            // A null transform means the asset is not loaded yet, so hiding and the animation move
            // into ShowItemChange.
            if (itemEntity.transform == null)
            {
                _entityToShow = itemEntity;
                itemEntity.assetLoadComplete += ShowItemChange;
            }
            else
            {
                HideEntities(_entitiesToHide);
                itemEntity.PlayChangeAnim();
            }
        }
        else
        {
            HideEntities(_entitiesToHide);
        }
        // 改成显示状态
        itemEntity.Visible = true;
       
        // Clearing drops actions queued by an earlier selection, so LockCamera is present only
        // when added below.
        itemEntity.ClearBuildAction();
        // 改变选择状态
        if (GPersonalAdventureLevelUPConfig.getG(buildItemId) == null)
        {
            // 个性化任务的加工机没有动画所以不能锁，个性化任务锁了的话镜头就会一直跟随
            itemEntity.AddBuildAction(BuildAction.LockCamera);
        }
        
        itemEntity.AddBuildAction(BuildAction.PlayShowAnim);
        itemEntity.AddBuildAction(BuildAction.ChangeToHighMat);
        itemEntity.ExcuteBuildAction();

        // Recorded after the actions so the next call knows which entity to hide.
        currentSelectItemId = buildItemId;

        // 播放道具的表演
        if (Singleton<BuildingTaskActionController>.Instance.isInTask)
        {
            var buildItemConfig = GBuildingItemConfig.getG(currentSelectItemId);
            if (buildItemConfig != null && buildItemConfig.buildBehavior.Length > 0)
            {
                // Each buildBehavior row is read as [npc id, behavior id]; NPCs that are not found
                // are skipped.
                for (int i = 0; i < buildItemConfig.buildBehavior.Length; i++)
                {
                    CharaterEntity npcEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(buildItemConfig.buildBehavior[i][0],false);
                    if (npcEntity != null)
                    {
                        npcEntity.PlayBehavior(buildItemConfig.buildBehavior[i][1],false);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 显示新道具，隐藏老道具播放滑出动画
    /// </summary>
    /// <param name="buildId"></param>
    public void EndChangeBuildItem(int buildId, bool needCharacterActive = true,Action callback = null)
    {
        // Without an open session there is nothing to commit, so input and characters are left as
        // they are.
        if (buildItemEntitys == null)
        {
            return;
        }
        // A negative buildId restores the item visible at Init. If there was none (m_origin_ItemId
        // is -1), no group entity matches the choice, and every one except cacheBuildTask is
        // destroyed.
        if (buildId < 0)
        {
            //退出改变道具，直接显示进入时的道具
            currentSelectItemId = m_origin_ItemId;
        }
        else
        {
            currentSelectItemId = buildId;
        }
        // Inside a building task, input stays forbidden and characters keep their state.
        EndChangeBuildItem(callback);
        if (!Singleton<BuildingTaskActionController>.Instance.isInTask)
        {
            Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
            Singleton<CharaterControl>.Instance.ChangeAllCharacterState(needCharacterActive);
        }
    }
    
    /// <summary>
    /// Hides the current choice without ending the session. It does nothing when there is no
    /// session, no choice, or the choice is not in the group.
    /// </summary>
    public void HideCurrentBuildItem()
    {
        if (buildItemEntitys == null)
        {
            return;
        }
        if (currentSelectItemId <= 0)
        {
            return;
        }
        if (!buildItemEntitys.ContainsKey(currentSelectItemId))
        {
            return;
        }
        buildItemEntitys[currentSelectItemId].Visible = false;
    }
    private void EndChangeBuildItem(Action callback = null)
    {
        // Commits currentSelectItemId. The chosen entity is registered with the room, and the
        // origin is destroyed if something else was chosen. Other group entities are destroyed,
        // except cacheBuildTask, which is only hidden. The callback fires after a delay, while the
        // session data is cleared right away.
        if (buildItemEntitys == null)
        {
            callback?.Invoke();
            ClearBuildItemChangeData();
            return;
        }

        
        // 隐藏所有的道具并销毁
        foreach (var kv in buildItemEntitys)
        {
            // Example: group 11, 12, 13 with origin 12, choice 13 and cacheBuildTask 11. Entry 13
            // destroys 12 and registers 13, entry 11 is hidden, and entry 12 is skipped here
            // because the choice branch handled it.
            int itemId = kv.Key;
            BuildItemEntity itemEntity = kv.Value;
            // 当前选择道具，且是非原始道具， 则销毁原始道具
            if (currentSelectItemId == itemId)
            {
                if (currentSelectItemId != m_origin_ItemId && buildItemEntitys.ContainsKey(m_origin_ItemId))
                {
                    var originItemEntity = buildItemEntitys[m_origin_ItemId];
                    if (originItemEntity != null)
                    {
                        roomEntity.RemoveItemEntity(originItemEntity.buildingItemConfig.id);
                        originItemEntity.Destroy();
                    }
                }
                // 组内道具移除自己
                if (buildItemEntitys.ContainsKey(currentSelectItemId))
                {
                    var currenteEntity = buildItemEntitys[currentSelectItemId];
                    if (currenteEntity != null)
                    {
                        roomEntity.AddItemEntity(currenteEntity.buildingItemConfig.id, currenteEntity);
                    }
                }
            }
            else if (itemId != m_origin_ItemId)
            {
                if (itemEntity != null)
                {
                    // 不为原始类型， 隐藏并销毁
                    if (itemId == cacheBuildTask)
                    {
                        itemEntity.Visible = false;
                    }
                    else
                    {
                        if (roomEntity != null)
                        {
                            roomEntity.RemoveItemEntity(itemEntity.buildingItemConfig.id);
                        }
                        itemEntity.Destroy();
                    }
                }
            }
        }
        // 如果m_origin_ItemId为-1，说明是第一次进入该区域显示老的道具
        if (m_origin_ItemId == -1 && oldBuildEntityArray != null)
        {
            for (int i = 0; i < oldBuildEntityArray.Count; i++)
            {
                if (oldBuildEntityArray[i] != null)
                {
                    oldBuildEntityArray[i].Visible = true;
                }
            }
        }
        // Wait in ms before the callback. A new build raises it to the create animation time from
        // GetAnimationTime, never below 100.
        int delays = 100;
        if (currentSelectItemId > 0 && buildItemEntitys.ContainsKey(currentSelectItemId))
        {
            var currenteEntity = buildItemEntitys[currentSelectItemId];
            // A chosen entity without a gameObject ends the session at once. The callback is
            // called without delay, and the create animation and old-item removal are skipped.
            if (currenteEntity == null || currenteEntity.gameObject == null)
            {
                callback?.Invoke();
                ClearBuildItemChangeData();
                return;
            }
            // 改变显示道具
            currenteEntity.Visible = true;
            // 颜色还原
            Singleton<BuildItemProxy>.Instance.ChangeSpriteState(currenteEntity, false);
            if (isNewBuild)
            {
                // Example: an animation time of 800 gives delays 800, while a time of 40 keeps
                // 100.
                delays = Mathf.Max(delays,Singleton<BuildAnimControl>.Instance.GetAnimationTime(currenteEntity.gameObject, currenteEntity.buildingItemConfig.createAnimId));
                Singleton<BuildAnimControl>.Instance.Play(currenteEntity.gameObject,
                    currenteEntity.buildingItemConfig.createAnimId);
                if (currenteEntity.relationBuildItemEntity != null)
                {
                    for (int i = 0; i < currenteEntity.relationBuildItemEntity.Count; i++)
                    {
                        Singleton<BuildAnimControl>.Instance.Play(currenteEntity.relationBuildItemEntity[i].gameObject,currenteEntity.relationBuildItemEntity[i].buildingItemConfig.createAnimId);
                    }
                }
            }
           
            // 移除需要移除的采集道具
            if (oldBuildEntityArray != null)
            {
                // Old build items are destroyed only when a chosen entity was kept; otherwise they
                // stay as set above.
                for (int i = 0; i < oldBuildEntityArray.Count; i++)
                {
                    BuildItemEntity btemp = oldBuildEntityArray[i];
                    if (btemp != null && btemp.buildingItemConfig != null)
                    {
                        roomEntity.RemoveItemEntity(btemp.buildingItemConfig.id);
                        btemp.Destroy();
                    }
                }
            }
        }
        if (delays > 0)
        {
            TimeDriver.instance.setTimeOut(() =>
            {
                if (callback != null)
                {
                    callback();
                }
            }, delays);
        }
        else
        {
            if (callback != null)
            {
                callback();
            }
        }
        // Runs before the delayed callback, so the callback already sees a closed session.
        ClearBuildItemChangeData();
    }

    /// <summary>
    /// Kills every brightness tween and resets all session fields. Setting m_groupId to -1 makes
    /// the next Init load its group in full.
    /// </summary>
    private void ClearBuildItemChangeData()
    {
        Singleton<BuildItemProxy>.Instance.ClearItemEffectTweener();
        buildItemEntitys.Clear();
        isNewBuild = false;
        buildItemEntitys = null;
        currentSelectItemId = -1;
        m_origin_ItemId = -1;
        cacheBuildTask = -1;
        roomEntity = null;
        m_groupId = -1;
        m_roomId = -1;
        m_isInit = false;
        m_hasLock = false;
        if (oldBuildEntityArray != null)
        {
            oldBuildEntityArray.Clear();
        }
        oldBuildEntityArray = null;
    }

    /// <summary>
    /// 还原道具，并改变支持到roomId groupId 下的buildId
    /// </summary>
    /// <param name="roomId"></param>
    /// <param name="groupId"></param>
    /// <param name="buildId"></param>
    public void ChangeBuildItemComplete(int roomId, int groupId, int buildId, bool isNewBuild = false,bool lockCamera = true)
    {
        // Set here because the session path reads the field, while the direct path receives it as
        // an argument.
        this.isNewBuild = isNewBuild;
       // With an open session, the choice is committed through EndChangeBuildItem and lockCamera
       // is not used. Otherwise the item is placed directly and never hidden first.
       if (buildItemEntitys != null && buildItemEntitys.Count > 0)
       {
           EndChangeBuildItem(buildId);
       }
       else
       {
           ChangeBuildItemDirect(roomId,groupId,buildId,isNewBuild,false,lockCamera);
       }
    }

    /// <summary>
    /// Hides whatever entity occupies slot groupId of the room, without destroying it.
    /// </summary>
    public void HideBuildItemByGroupId(int roomId, int groupId)
    {
        BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(roomId, groupId);
        if (buildItemEntity != null)
        {
            buildItemEntity.Visible = false;
        }
    }

    /// <summary>
    /// Replaces the slot's occupant with buildId, without animation or camera work. The occupant is
    /// always removed and destroyed, even when it already is buildId. The entity is then looked up
    /// by id or created through SetBuildItem with false and loaded.
    /// </summary>
    public void SetBuildItemByBuildId(int roomId, int groupId, int buildId)
    {
        RoomEntity roomEntity = Singleton<BuildNewControl>.Instance.RoomEntityDic[roomId];
        BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(roomId, groupId);
        if (buildItemEntity != null)
        {
            buildItemEntity.Visible = false;
            roomEntity.RemoveItemEntity(buildItemEntity.itemID);
            buildItemEntity.Destroy();
        }

        directbuildItemEntity = roomEntity.GetBuildItemEntityById(buildId);
        if (directbuildItemEntity == null)
        {
            directbuildItemEntity = roomEntity.SetBuildItem(buildId, false);
            if (directbuildItemEntity == null)
            {
                return;
            }
            directbuildItemEntity.LoadAsset();
        }
    }
    
    /// <summary>
    /// Last entity placed by SetBuildItemByBuildId or ChangeBuildItemDirect; BuildItemLoadComplete
    /// reads it when an asset finishes loading.
    /// </summary>
    private BuildItemEntity directbuildItemEntity;

    /// <summary>
    /// Places buildId in the slot at once, optionally hidden and with a camera lock. 1200 ms later
    /// it shows the entity, plays the create animation for a new build and destroys the group's old
    /// build item. It returns without action when the room is unknown or the entity cannot be
    /// created.
    /// </summary>
    public void ChangeBuildItemDirect(int roomId,int groupId,int buildId,bool isNewBuild = false,bool needHide = false,bool lockCamera = true)
    {
        if (Singleton<BuildNewControl>.Instance.RoomEntityDic == null || !Singleton<BuildNewControl>.Instance.RoomEntityDic.ContainsKey(roomId))
        {
            return;
        }
        RoomEntity roomEntity = Singleton<BuildNewControl>.Instance.RoomEntityDic[roomId];
        BuildItemEntity buildItemEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(roomId,groupId);
        // An occupant that already is buildId is kept and reused below.
        if (buildItemEntity != null && buildItemEntity.itemID != buildId)
        {
            buildItemEntity.Visible = false;
            roomEntity.RemoveItemEntity(buildItemEntity.itemID);
            buildItemEntity.Destroy();
        }
        directbuildItemEntity = roomEntity.GetBuildItemEntityById(buildId);
        if (directbuildItemEntity == null)
        {
            directbuildItemEntity = roomEntity.SetBuildItem(buildId);
            if (directbuildItemEntity == null)
            {
                return;
            }
            directbuildItemEntity.LoadAsset();
        }
        if (needHide)
        {
            directbuildItemEntity.Visible = false;
        }

        if (lockCamera)
        {
            directbuildItemEntity.AddBuildAction(BuildAction.LockCamera);
        }
        directbuildItemEntity.ExcuteBuildAction();
        
        // Captured in a local so the timer acts on this entity even if another direct change
        // reassigns directbuildItemEntity within the 1200 ms.
        var changedEntity = directbuildItemEntity;
        TimeDriver.instance.setTimeOut(() =>
        {
            if (needHide)
            {
                changedEntity.Visible = true;
            }
            if (isNewBuild)
            {
                if (changedEntity.gameObject == null)
                {
                    // The field is pointed back at this entity because BuildItemLoadComplete reads
                    // the field, not the captured local.
                    directbuildItemEntity = changedEntity;
                    changedEntity.assetLoadComplete += BuildItemLoadComplete;
                }
                else
                {
                    Singleton<BuildAnimControl>.Instance.Play(changedEntity.gameObject,changedEntity.buildingItemConfig.createAnimId);
                }
            }
            
            // The old build item is destroyed only after the delay, so it stays in the scene while
            // the new entity loads and appears.
            var groupConfig = GBuildingItemGroupConfig.getG(roomId, groupId);
            if (groupConfig.oldBuildItem > 0)
            {
                BuildItemEntity oldbuildItemEntity =
                    roomEntity.GetBuildItemEntityById(groupConfig.oldBuildItem);
                if (oldbuildItemEntity != null)
                {
                    roomEntity.RemoveItemEntity(groupConfig.oldBuildItem);
                    oldbuildItemEntity.Destroy();
                }
            }
        },1200);
    }
    
    /// <summary>
    /// Plays the create animation once the pending entity's asset has loaded, and unsubscribes
    /// itself. It returns without playing when the gameObject or config is missing; any exception
    /// is discarded.
    /// </summary>
    private void BuildItemLoadComplete()
    {
        try
        {
            directbuildItemEntity.assetLoadComplete -= BuildItemLoadComplete;
            if (directbuildItemEntity.gameObject == null ||
                directbuildItemEntity.buildingItemConfig == null)
            {
                return;
            }
            
            Singleton<BuildAnimControl>.Instance.Play(directbuildItemEntity.gameObject,
                directbuildItemEntity.buildingItemConfig.createAnimId);
        }
        catch (Exception)
        {
        }
        
    }

    public void ChangeBuildItemForDirector(int roomId, int groupId, int buildId)
    {
    }
}
