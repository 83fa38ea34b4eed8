/*
 * Drives a personal adventure room. Entering moves the camera into the configured room, loads a
 * build item for each qualifying furniture, then reveals the room behind a mask with staggered
 * tips; quitting tears this down. Furniture levels and unlock state come from the player's
 * personalAdventure data, keyed by functionID and the room config id. LoadAllBuildItem builds a
 * LoadBuildItemData list, LoadBuildItem loads each entity and counts completions against that
 * list, and the last completion runs the caller's callback. For the item whose build id equals
 * spineBuildId, an animation, a completion effect and PlayCompleteAction follow in turn, ending in
 * UpdateLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;

public class PersonalAdventureControl : Singleton<PersonalAdventureControl>
{
    /// <summary>
    /// Overwritten by EnterAdventure with the id it is given.
    /// </summary>
    public int functionID = 526;
    /// <summary>
    /// Currency kind of the adventure's own coin (its icon is the clover)
    /// </summary>
    public const int TYPE_COIN = 1;
    
    /// <summary>
    /// RoomId holds the mainId passed to EnterAdventure, which is also the config key; the scene
    /// room id is personalAdventureRoomConfig.roomId. Room is the entity returned by EnterRoom1.
    /// </summary>
    private int RoomId;
    private RoomEntity Room;

    /// <summary>
    /// Null when the player data has no entry for functionID; EnterAdventure then does nothing.
    /// </summary>
    public PersonalAdventureOneData CurrentData
    {
        get
        {
            IntObjectMap<PersonalAdventureOneData> dataMap = HGameC.player.personalAdventure.getHPartData().functionDataMap;
            if (dataMap.contains(functionID))
            {
                return dataMap.@get(functionID);
            }

            return null;
        }
    }
    
    public GPersonalAdventureRoomConfig personalAdventureRoomConfig;

    /// <summary>
    /// The config is set by EnterAdventure and set back to null by QuitAdventure and Destroy, so it
    /// doubles as the in-adventure flag.
    /// </summary>
    public bool IsInPersonalAdventure
    {
        get { return personalAdventureRoomConfig != null; }
    }

    /// <summary>
    /// The list is rebuilt on every load pass. The map survives between passes until Enter or Quit
    /// and only detects furniture loaded before. The count tracks completions in the current pass.
    /// </summary>
    private List<LoadBuildItemData> _loadBuildItemDatas = new List<LoadBuildItemData>();
    private IntObjectMap<LoadBuildItemData> _loadBuildItemDataDic = new IntObjectMap<LoadBuildItemData>();
    private int _loadItemCount = 0;
    /// <summary>
    /// Room level at the end of the last pass; LoadBuildItem compares the new level with it to
    /// detect a room level-up.
    /// </summary>
    private int _currentLevel = 0;

    public void Init()
    {
    }

    public void EnterAdventure(int functionID, int mainId, Action<int> cb = null)
    {
        // Set before CurrentData is read, because the lookup is keyed by this field.
        this.functionID = functionID;
        if (CurrentData == null)
        {
            return;
        }

        // Emptying the map makes the first pass treat every furniture as new, so its tips are
        // staggered.
        _loadBuildItemDataDic.clear();
        RoomId = mainId;
        personalAdventureRoomConfig = GPersonalAdventureRoomConfig.getG(mainId);
        _currentLevel = HGameC.player.personalAdventure.getRoomCurLevel(functionID, RoomId);
        // Input and touch stay off during the camera move; the move's completion callback turns
        // them back on.
        Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
        Singleton<CameraMoveControl>.Instance.cameraMove.ActiveTouch(false);
        Vector3 cameraPosition = new Vector3(personalAdventureRoomConfig.cameraPosition[0],
            personalAdventureRoomConfig.cameraPosition[1], personalAdventureRoomConfig.cameraPosition[2]);
        Singleton<CameraMoveControl>.Instance.cameraMove.ClearTweener();
        SwitchRoomControl.MoveToCameraPath(personalAdventureRoomConfig.roomId, null, cameraPosition, () =>
        {
            Singleton<CameraMoveControl>.Instance.cameraMove.ActiveTouch(true);
            Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
        }, (size) =>
        {
            Singleton<CharaterControl>.Instance.RemoveAllCharacter();
            SwitchRoomControl.EnterRoom1(personalAdventureRoomConfig.roomId, (room) =>
            {
                Singleton<BuildNewControl>.Instance.HideLobby2(room.RoomId);
                // The room stays hidden while its items load and is shown by the mask's show-over
                // callback.
                room.transform.gameObject.SetActive(false);
                Room = room;
                // Passing a callback makes LoadBuildItem skip per-item tips; they are shown below
                // once the mask finishes, each after its daily delay.
                LoadAllBuildItem(true, 0, () =>
                {
                    HGameUI.personalAdventureMask.setShowOverCall(() =>
                    {
                        room.transform.gameObject.SetActive(true);
                        Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                        
                        if (!WinManager.Instance.IsInstack(HGameUI.personalAdventureRoom.id))
                        {
                            HGameUI.personalAdventureRoom.Open(false, functionID, RoomId);
                        }

                        HGameUI.sceneTips.show();
                        foreach (var itemData in _loadBuildItemDatas.Where(b => b?.entity != null && b.showTip))
                        {
                            if (itemData.daily > 0)
                            {
                                TimeDriver.instance.setTimeOut(() =>
                                {
                                    HGameUI.sceneTips.RefreshComponent<PersonalTipsComponent>(itemData.entity,
                                        itemData.roomId, itemData.furnitureId, true);
                                }, itemData.daily);
                            }
                            else
                            {
                                HGameUI.sceneTips.RefreshComponent<PersonalTipsComponent>(itemData.entity, itemData.roomId, itemData.furnitureId, true);
                            }
                        }
                    });
                    HGameUI.personalAdventureMask.show();
                });
                // Invoked as soon as loading starts, not when it finishes.
                cb?.Invoke(mainId);
            });
        }, false);
    }

    public void QuitAdventure(Action callback = null)
    {
        // Outside an adventure, callback is not invoked either.
        if (personalAdventureRoomConfig == null)
        {
            return;
        }

        _loadBuildItemDatas.Clear();
        _loadBuildItemDataDic.clear();
        _loadItemCount = 0;

        Singleton<BuildingInitDataController>.Instance.QuitAdventure();
        HGameC.tutorial.func_ShowOrHideUIByName("", false);

        HGameUI.sceneTips.ClearSceneTips();
        Singleton<BuildNewControl>.Instance.RemoveRoomEntity(personalAdventureRoomConfig.roomId);
        Singleton<CameraMoveControl>.Instance.cameraMove.ActiveTouch(true);
        Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
        // From here on IsInPersonalAdventure is false.
        personalAdventureRoomConfig = null;
        HGameUI.personalAdventureMask.hide();
        callback?.Invoke();
    }

    public void Destroy()
    {
        // Only removes the room entity; input, mask, tips and load lists are left unchanged.
        if (personalAdventureRoomConfig != null)
        {
            int roomId = personalAdventureRoomConfig.roomId;
            Singleton<BuildNewControl>.Instance.RemoveRoomEntity(roomId);
            personalAdventureRoomConfig = null;
        }
    }


    private void UpdateLevel()
    {
        // Re-enables building and UI touch, which FurnitureLevelUp turns off, then dispatches the
        // update event.
        GGameC.touch.SetBuildingAndUITouchEnable(true);
        HGameC.player.dispatch(574, null);
    }

    public void FurnitureLevelUp(int roomId, int groupId, int buildId)
    {
        // For another room nothing is reloaded; touch is restored and the event is dispatched.
        if (Room.RoomId != roomId)
        {
            UpdateLevel();
            return;
        }

        // Touch stays off until the chain started by LoadAllBuildItem reaches UpdateLevel.
        GGameC.touch.SetBuildingAndUITouchEnable(false);
        // 移除旧图，加载新图
        Singleton<BuildNewControl>.Instance.OnStartChangeBuildItem(roomId, groupId, buildId);
        Singleton<BuildNewControl>.Instance.OnEndChangeBuildItem(roomId, groupId, buildId, true);
        // Reloads with buildId as spineBuildId and no callback, so the new item animates and tips
        // are shown per item as each load completes.
        LoadAllBuildItem(true, buildId);
    }

    public void FurnitureUnlock()
    {
    }

    /// <summary>
    /// Rebuilds the load list for every furniture in the room, then starts each load. The callback
    /// runs once, after the last asset completes. If no furniture qualifies, nothing loads and the
    /// callback is invoked at once.
    /// </summary>
    private void LoadAllBuildItem(bool playAnim, int spineBuildId = 0, Action callback = null)
    {
        HGameUI.sceneTips.HidePersonalTips();
        // With no room config there is nothing to load, so this only restores touch and runs the
        // callback.
        if (personalAdventureRoomConfig == null)
        {
            UpdateLevel();
            callback?.Invoke();
            return;
        }

        _loadBuildItemDatas.Clear();
        _loadItemCount = 0;

        int delay = 0;
        foreach (int furnitureId in personalAdventureRoomConfig.furnitureIds)
        {
            var config = GPersonalAdventureFurnitureConfig.getG(furnitureId);
            if (config == null)
            {
                continue;
            }

            // Turns the stored level into a zero-based index into levelUpId; level 0 gives -1 and
            // falls to the unlock branch.
            var lv = HGameC.player.personalAdventure.GetFurnitureLevel(functionID, personalAdventureRoomConfig.id, furnitureId) - 1;
            if (lv >= 0)
            {
                // 加载对应等级的建筑
                if (config.levelUpId.Length <= lv)
                {
                    // Levels past the end of levelUpId are skipped.
                    continue;
                }

                bool showTip = config.levelUpId.Length - 1 != lv; // 若是顶级不提示
                // The room-level test applies only when the staged test does not. Example:
                // levelUpId length 3, level 2 (lv 1), everything unlocked: the tip shows if the
                // room level is 2 and is hidden if it is 3.
                if (config.levelUpId.Length > 1 &&
                    !HGameC.player.personalAdventure.IsUnlockAll(functionID, personalAdventureRoomConfig.id))
                {
                    showTip = false;
                } // 若是分阶段则未全解锁不提示
                else if (lv + 1 !=
                         HGameC.player.personalAdventure.getRoomCurLevel(functionID, personalAdventureRoomConfig.id))
                {
                    showTip = false; // 若是分阶段则未到解锁等级不提示
                }

                if (showTip && playAnim)
                {
                    // While animating, each tip item adds 300, so the first two tips get daily 300
                    // and 600.
                    delay += 300;
                }

                var itemData = new LoadBuildItemData();
                itemData.roomId = RoomId;
                itemData.furnitureId = config.id;
                itemData.buildItemId = config.levelUpId[lv];
                itemData.showItem = true;
                itemData.showTip = showTip;
                if (_loadBuildItemDataDic.contains(config.id))
                {
                    // The map persists between passes, so on a reload every furniture already seen
                    // resets delay to 0 before it is stored. Its daily becomes 0 and its tip shows
                    // at once, while the first pass keeps the stagger.
                    delay = 0;
                }

                _loadBuildItemDataDic.put(config.id, itemData);
                itemData.daily = delay;
                _loadBuildItemDatas.Add(itemData);
            }
            else if (HGameC.player.personalAdventure.canFurnitureUnlock(functionID,
                         personalAdventureRoomConfig.id, furnitureId))
            {
                if (playAnim)
                {
                    // Unlockable furniture always shows a tip, so it always adds to the stagger
                    // when animating.
                    delay += 300;
                }

                var itemData = new LoadBuildItemData();
                itemData.roomId = RoomId;
                itemData.furnitureId = config.id;
                itemData.buildItemId = config.levelUpId[0]; // 加载未解锁的建筑
                // The locked build item is loaded but hidden once loaded, leaving only its tip.
                itemData.showItem = false;
                itemData.showTip = true;
                if (_loadBuildItemDataDic.contains(config.id))
                {
                    delay = 0;
                }

                _loadBuildItemDataDic.put(config.id, itemData);
                itemData.daily = delay;
                _loadBuildItemDatas.Add(itemData);
            }
        }

        // Loads start only after the list is complete, so the Count that completions compare
        // against is already final.
        for (int i = 0; i < _loadBuildItemDatas.Count; i++)
        {
            LoadBuildItem(_loadBuildItemDatas[i], spineBuildId, callback);
        }

        if (_loadBuildItemDatas.Count == 0)
        {
            // No furniture qualified, so no load completes to run the callback; it runs here
            // instead.
            callback?.Invoke();
        }
    }

    private void LoadBuildItem(LoadBuildItemData itemData, int spineBuildId, Action allCallback = null)
    {
        if (Room == null)
        {
            return;
        }

        // The entity is stored so EnterAdventure can attach tips to it after the mask is shown.
        var buildItemEntity = Room.SetBuildItem(itemData.buildItemId, false);
        itemData.entity = buildItemEntity;
        // Assignment replaces any earlier handler. The animation handlers below are added with +=,
        // so they run after this bookkeeping.
        buildItemEntity.assetLoadComplete = () =>
        {
            // 全部完成再加列表
            if (allCallback == null && itemData.showTip)
            {
                if (itemData.daily > 0)
                {
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        HGameUI.sceneTips.RefreshComponent<PersonalTipsComponent>(buildItemEntity, itemData.roomId,
                            itemData.furnitureId, true);
                    }, itemData.daily);
                }
                else
                {
                    HGameUI.sceneTips.RefreshComponent<PersonalTipsComponent>(buildItemEntity, itemData.roomId, itemData.furnitureId, false);
                }
            }

            // Hides the entity of unlockable furniture once it has loaded.
            buildItemEntity.Visible = itemData.showItem;
            ++_loadItemCount;
            // True only for the completion that brings the count up to the list size.
            if (_loadItemCount >= _loadBuildItemDatas.Count)
            {
                HGameC.player.dispatch(598, null);
                // If gameOuter is not shown yet, the event carrying the room window's id waits for
                // its show-over callback.
                if (!HGameUI.gameOuter.isShow)
                {
                    HGameUI.gameOuter.setShowOverCall(() =>
                    {
                        GGameC.player.dispatch(640, HGameUI.personalAdventureRoom.id);
                    });
                }

                var lv = HGameC.player.personalAdventure.getRoomCurLevel(functionID, RoomId);
                // A rise in room level since the last pass hides the personal tips.
                if (lv > _currentLevel)
                {
                    HGameUI.sceneTips.HidePersonalTips();
                }

                _currentLevel = HGameC.player.personalAdventure.getRoomCurLevel(functionID, RoomId);
                allCallback?.Invoke();
            }
        };
        // Only the item matching spineBuildId gets the animation, effect and completion chain.
        if (spineBuildId == itemData.buildItemId)
        {
            if (buildItemEntity.buildingItemConfig.createAnimId > 0)
            {
                // When IsInit is true the create animation runs after the asset load; otherwise it
                // waits for spineLoadComplete, and that handler clears itself so the animation
                // plays once.
                if (buildItemEntity.IsInit)
                {
                    buildItemEntity.assetLoadComplete += () =>
                    {
                        Singleton<BuildAnimControl>.Instance.Play(buildItemEntity.gameObject,
                            buildItemEntity.buildingItemConfig.createAnimId, true, () =>
                            {
                                ShowBuildEffect(buildItemEntity, spineBuildId);
                            });
                    };
                }
                else
                {
                    buildItemEntity.spineLoadComplete += () =>
                    {
                        Singleton<BuildAnimControl>.Instance.Play(buildItemEntity.gameObject,
                            buildItemEntity.buildingItemConfig.createAnimId, true, () =>
                            {
                                ShowBuildEffect(buildItemEntity, spineBuildId);
                            });
                        buildItemEntity.spineLoadComplete = null;
                    };
                }
            }
            else
            {
                // Items without a create animation get the scale animation, which also ends in
                // ShowBuildEffect.
                buildItemEntity.assetLoadComplete += () => { PlayScaleAni(buildItemEntity, spineBuildId); };
            }
        }


        // Loading starts only after every handler is attached.
        buildItemEntity.LoadAsset();
    }

    private void PlayScaleAni(BuildItemEntity buildItemEntity, int spineBuildId)
    {
        // Without an entity to animate, the chain goes straight to PlayCompleteAction so touch is
        // still restored.
        if (buildItemEntity == null || buildItemEntity.transform == null)
        {
            PlayCompleteAction(spineBuildId);
            return;
        }

        buildItemEntity.PlayScaleAni(() => { ShowBuildEffect(buildItemEntity, spineBuildId); });
    }

    private void ShowBuildEffect(BuildItemEntity buildItemEntity, int spineBuildId)
    {
        // With no effect configured, the chain goes straight to completion.
        if (string.IsNullOrEmpty(GGlobal.lteRoomCompletedEffect))
        {
            PlayCompleteAction(spineBuildId);
            return;
        }

        if (buildItemEntity == null)
        {
            PlayCompleteAction(spineBuildId);
            return;
        }

        // Collects every effect instance so the timer below can destroy them.
        var effList = new SList<GameObject>();
        LoadControl.loadOne(GGlobal.lteRoomCompletedEffect, () =>
        {
            var config = GPersonalAdventureFunctionConfig.getG(functionID);
            GMainC.audio.playSoundByID(354, true);
            var spriteRenderers = buildItemEntity.transform.GetComponentsInChildren<SpriteRenderer>();
            // An exception partway through stops adding effects, but the resource is still
            // unloaded and completion still scheduled.
            try
            {
                foreach (SpriteRenderer spriteRenderer in spriteRenderers)
                {
                    var size = spriteRenderer.size;
                    // Renderers without a sprite, or under 0.1 in either dimension, get no effect.
                    if (spriteRenderer.sprite == null || size.x < 0.1f || size.y < 0.1f)
                    {
                        continue;
                    }

                    var effGo = GameObject.Instantiate(LoadControl.getResource(GGlobal.lteRoomCompletedEffect) as GameObject);
                    effList.add(effGo);
                    var trs = effGo.transform;
                    trs.SetParent(spriteRenderer.transform);
                    trs.localPosition = Vector3.zero;
                    trs.localScale = Vector3.one;
                    trs.rotation = Quaternion.identity;
                    var particleSystems = effGo.GetComponentsInChildren<ParticleSystem>();
                    foreach (var particleSystem in particleSystems)
                    {
                        if (particleSystem.shape.enabled)
                        {
                            var shape = particleSystem.shape;
                            // Fits the emitter to the sprite: size (2, 3) with
                            // lteRoomCompletedScale 2 gives shape scale (1, 1.5). Unity's shape
                            // module is a struct that writes through to its particle system, so
                            // setting it on the copy takes effect.
                            shape.scale = new Vector3(size.x / GGlobal.lteRoomCompletedScale,
                                size.y / GGlobal.lteRoomCompletedScale);
                        }
                    }
                }

                var skels = buildItemEntity.transform.GetComponentsInChildren<SkeletonAnimationLoader>();
                foreach (var spineLoader in skels)
                {
                    var spineEffGo = GameObject.Instantiate(LoadControl.getResource(GGlobal.lteRoomCompletedEffect) as GameObject);
                    effList.add(spineEffGo);
                    var trs = spineEffGo.transform;
                    trs.SetParent(spineLoader.transform);
                    trs.localPosition = Vector3.zero;
                    trs.localScale = Vector3.one;
                    trs.rotation = Quaternion.identity;
                    var particleSystems = spineEffGo.GetComponentsInChildren<ParticleSystem>();
                    foreach (var particleSystem in particleSystems)
                    {
                        if (particleSystem.shape.enabled)
                        {
                            var shape = particleSystem.shape;
                            // Spine parts have no sprite size to fit, so they use a fixed scale of
                            // 5.
                            shape.scale = new Vector3(5, 5, 5);
                        }
                    }
                }
            }
            catch
            {
            }

            // The instances already exist, so the loaded resource is released straight away.
            LoadControl.unloadOne(GGlobal.lteRoomCompletedEffect);
            // The timer starts when the load finishes, so completion runs 1000 after the effects
            // are created.
            TimeDriver.instance.setTimeOut(() =>
            {
                PlayCompleteAction(spineBuildId);
                foreach (var gameObject in effList)
                {
                    if (gameObject != null)
                    {
                        GameObject.Destroy(gameObject);
                    }
                }
            }, 1000);
        });
    }

    private void PlayCompleteAction(int buildId)
    {
        // Looked up by build item id; a missing config or a postAction of 0 or less goes straight
        // to UpdateLevel.
        var levelUpConfig = GPersonalAdventureLevelUPConfig.getG(buildId);
        if (levelUpConfig == null || levelUpConfig.postAction <= 0)
        {
            UpdateLevel();
        }
        else
        {
            // Runs the configured post action and restores touch only when it calls back.
            Singleton<BuildingTaskActionController>.Instance.Excute(levelUpConfig.postAction, (i) =>
            {
                UpdateLevel();
            }, true);
        }
    }

    /// <summary>
    /// One planned load: which build item to place for a furniture, whether to show it and its tip,
    /// the tip delay in daily (passed to setTimeOut), and the entity once created.
    /// </summary>
    private class LoadBuildItemData
    {
        public int roomId;
        public int furnitureId;
        public int buildItemId;
        public bool showItem;
        public bool showTip;
        public int daily;
        public BuildItemEntity entity;
    }
}
