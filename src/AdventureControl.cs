/*
 * Runs the adventure mode: entering and leaving an adventure scene, loading its build items,
 * revealing a cloud mask over the map, and queueing task and clear action sequences on an
 * AdventurePipeline. Entry goes EnterAdventure, then doEnterAdventure with a loading screen, then
 * LoadAdventure for the camera, then room entry, item loading, the pre-action replay and the
 * cloud. CurrentAdventureMainConfig (through IsInAdventure) and IsQuitting are the shared state
 * that almost every step re-checks, because each hop crosses an async callback or timer. Action
 * sequences are chained: each step's completion check queues the next index. Per-adventure state
 * is saved as keep strings: the joined-function map and the NPC position overrides.
 */
using ShineEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using DG.Tweening;
using Facebook.Unity;
using GamePlus.Analysis;
using OfflineRes;
using src.hotfix.logUtils;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.Sprites;
using DOTween = DG.Tweening.DOTween;

public class AdventureControl : Singleton<AdventureControl>
{
    /// <summary>
    /// Assigned from the SwitchRoomControl.EnterRoom callback; LoadBuildItem does nothing while
    /// this is null.
    /// </summary>
    public RoomEntity Room;
    /// <summary>
    /// Non-null exactly while an adventure is active, since IsInAdventure is derived from it; it is
    /// cleared inside the QuitRoom callback of doQuitAdventure, or by Destroy.
    /// </summary>
    public GAdventureMainConfig CurrentAdventureMainConfig;
    /// <summary>
    /// Created on first access through the Pipeline property.
    /// </summary>
    private AdventurePipeline _pipeline;
    /// <summary>
    /// Set at the start of QuitAdventure and reset only inside the QuitRoom callback, so entry
    /// callbacks that fire during a quit see it and abort, and a second QuitAdventure is ignored.
    /// </summary>
    public bool IsQuitting;
    public bool IsCanClickPackage = false; // 是否可以打开礼包
    /// <summary>
    /// Width of the soft cloud edge as a fraction of the average sprite side; with a 1024 by 1024
    /// rect the ring is 0.01 * 1024 = 10.24 texels wide.
    /// </summary>
    private float CloudEdge = 0.01f;
    /// <summary>
    /// Direction offsets indexed by the third value of a clearNpcPos row: index 0 keeps the anchor
    /// point and 1 to 8 step clockwise, seen from above, round the eight neighbouring unit cells in
    /// the XZ plane starting at (+x, +z). An index outside 0 to 8 throws.
    /// </summary>
    private readonly Vector3[] _directPos = new Vector3[]
    {
        Vector3.zero, new Vector3(1, 0, 1), new Vector3(1, 0, 0), new Vector3(1, 0, -1), new Vector3(0, 0, -1),
        new Vector3(-1, 0, -1), new Vector3(-1, 0, 0), new Vector3(-1, 0, 1), new Vector3(0, 0, 1)
    };

    private const string OutlineMaterialPath = "mat/Sprite-Outline.mat";
    /// <summary>
    /// Holds an instantiated copy, so the loaded resource can be unloaded straight after; it stays
    /// null until the async load in Init completes.
    /// </summary>
    public Material OutlineMaterial;
    /// <summary>
    /// Cloud sprite renderer found under house/Cloud of the room; every cloud method returns early
    /// while it is null.
    /// </summary>
    private SpriteRenderer _render;
    /// <summary>
    /// Per-texel mask passed to the cloud material as _AlphaTex: alpha 1 means covered, and
    /// ClearTexture only ever multiplies alpha down.
    /// </summary>
    private Texture2D _cloudAlphaTexture;
    /// <summary>
    /// Sprite rect in pixels, used to turn normalised centres and radii into texel coordinates.
    /// </summary>
    private Rect _cloudRect;
    /// <summary>
    /// BaseY and ConvertZ project an item anchor onto the ground plane in PlayClear: y is pinned to
    /// BaseY and the height above it is moved into z. For an anchor at (2, 1.28, 5): z becomes 5 -
    /// 1 * 1.718 = 3.282, giving (2, 0.28, 3.282).
    /// </summary>
    private const float BaseY = 0.28f;
    private const float ConvertZ = 1.718f;
    public bool IsInAdventure => CurrentAdventureMainConfig != null;

    public AdventurePipeline Pipeline => _pipeline ??= new AdventurePipeline();
    /// <summary>
    /// -1 when no adventure is active.
    /// </summary>
    public int CurrentAdventureId => CurrentAdventureMainConfig?.id ?? -1;

    public AdventureFunOneData CurrentData
    {
        // Looked up again on every access, so it turns null as soon as the config is cleared or
        // the player data no longer has this id.
        get
        {
            if (CurrentAdventureId <= 0) return null;
            var map = HGameC.player.adventure.getHPartData().funcDataMap;
            if (map.contains(CurrentAdventureId)) return map.get(CurrentAdventureId);
            return null;
        }
    }
    public void Init()
    {
        // Loads asynchronously; OutlineMaterial is null until the callback runs.
        LoadControl.loadOne(OutlineMaterialPath, () =>
        {
            OutlineMaterial = UnityEngine.Object.Instantiate(LoadControl.getResource(OutlineMaterialPath) as Material);
            LoadControl.unloadOne(OutlineMaterialPath);
        });
    }

    /// <summary>
    /// Shared first stage of both entry paths: it resets the break flag and the pipeline, moves the
    /// camera to the range for the current map stage and hides the lobby building. The callback is
    /// invoked synchronously and is skipped entirely when any guard fails.
    /// </summary>
    private void LoadAdventure(Action cb)
    {
        if(CurrentAdventureMainConfig == null) return;
        if(CurrentData == null) return;
        if (IsQuitting) return;

        IsBreakingPipeline = false;
        Pipeline.Reset();

        // The range depends on the first accepted task's map stage, so the camera limits follow
        // task progress; it can be null when the stage has no configured range.
        var camera = GetCameraRange(out var camerSize);
        
        SwitchRoomControl.MoveCamera(CurrentAdventureMainConfig.buildId, camera);
        Singleton<BuildNewControl>.Instance.HideLobby2(CurrentAdventureMainConfig.buildId);

        cb?.Invoke();
    }

    public void EnterAdventure(int advMainId)
    {
        // A second entry while one adventure is active is ignored.
        if (IsInAdventure) return;
        CurrentAdventureMainConfig = GAdventureMainConfig.getG(advMainId);
        if(CurrentAdventureMainConfig == null) return;
        // Rolls the config back when the player has no data for this id, so IsInAdventure stays
        // false.
        if(CurrentData == null)
        {
            CurrentAdventureMainConfig = null;
            return;
        }
        
        HGameC.player.hscene.clearSwitchActions();
        // When the outer building UI has to move out first, the move-out event is dispatched and
        // entry waits moveItemDuration before continuing.
        if (HGameC.scene.isSceneID((int)BuildingModeState.FuncScene2Mode) && HGameUI.gameOuter.NeedMoveOuter())
        {
            GGameC.player.dispatch((int)GameEventType.BuildingMoveOut);
            TimeDriver.instance.setTimeOut(doEnterAdventure, GGlobal.moveItemDuration);
        }
        else
        {
            doEnterAdventure();
        }
    }

    /// <summary>
    /// Nested async chain: loading screen, LoadAdventure, room entry. Each callback re-checks
    /// config, data and IsQuitting because a quit can start between hops. After the room arrives,
    /// items load, touch is blocked for 500 ms, the camera goes to the upper NPC, and the cloud
    /// loads last.
    /// </summary>
    private void doEnterAdventure()
    {
        HGameUI.loadScene.showLoad((int)BuildingModeState.FuncScene2Mode, () =>
        {
            if (IsQuitting) return;
            LoadAdventure(() =>
            {
                if (CurrentAdventureMainConfig == null) return;
                if (CurrentData == null) return;
                if (IsQuitting) return;

                Singleton<BuildingInitDataController>.Instance.LoadAdventureInitData(
                    CurrentAdventureMainConfig.id);
                HGameUI.gameOuter.EnterAdventure(CurrentAdventureMainConfig.id);

                GMainC.audio.playSoundByID(CurrentAdventureMainConfig.audioBgmId, true);
                SwitchRoomControl.EnterRoom(CurrentAdventureMainConfig.buildId, room =>
                {
                    Room = room;
                    LoadAllBuildItem();
                    GGameC.touch.SetBuildingAndUITouchEnable(false);
                    TimeDriver.instance.setTimeOut(() =>
                    {
                        MoveCameraToNpc((int) AdventureNpcId.NpcUpper);
                        GGameC.touch.SetBuildingAndUITouchEnable(true);
                        // When CheckAcceptedPreAction replays the pre actions, pop items are shown
                        // from that chain's final callback instead of here.
                        if (!CheckAcceptedPreAction())
                        {
                            AdventurePopItemShow();
                        }

                        LoadCloud(Room);
                    }, 500);
                });
            });
        }, -1, 800);
    }

    /// <summary>
    /// Entry path for when the rooms already exist in the dictionary; the buildId key must be
    /// present or the indexer throws. This path always shows pop items after the 500 ms delay,
    /// without calling CheckAcceptedPreAction or LoadCloud.
    /// </summary>
    public void EnterAdventureAfterInner(Dictionary<int, RoomEntity> roomEntityDic)
    {
        LoadAdventure(() =>
        {
            // 操作场景下的物体
            roomEntityDic[CurrentAdventureMainConfig.buildId].RefreshParent();

            Singleton<CharaterControl>.Instance.EnterAdventure();

            GGameC.touch.SetBuildingAndUITouchEnable(false);
            TimeDriver.instance.setTimeOut(() =>
            {
                MoveCameraToNpc((int) AdventureNpcId.NpcUpper);
                GGameC.touch.SetBuildingAndUITouchEnable(true);
                AdventurePopItemShow();
            }, 500);
        });
    }

    /// <summary>
    /// Collects the item ids that should show a pop: every target of each accepted task in multi
    /// mode, and each uncollected auto-find item or, when it has open prerequisites, those
    /// prerequisites. Each resulting AdventureItemEntity gets a BuildAdventureComponent the first
    /// time and has its pop re-activated afterwards.
    /// </summary>
    public void AdventurePopItemShow()
    {
        if(!IsInAdventure) return;
        
        var set = new IntSet();
        foreach (var taskId in CurrentData.acceptTaskList)
        {
            var taskConfig = GAdventureTaskConfig.getG(taskId);
            var findSets = new IntSet();
            FindTaskBuildingItem(taskConfig, findSets, true);
            set.addAll(findSets.toArray());
        }

        foreach (var itemId in CurrentData.autoFindItemSet)
        {
            if (!CurrentData.collectionItemSet.contains(itemId))
            {
                var findSets = new IntSet();
                // findSets comes back empty only when the item, or all of its uncollected
                // prerequisites, have no config; the item id itself is then used.
                FindPreItem(itemId, findSets, true);
                if (findSets.length() > 0)
                {
                    set.addAll(findSets.toArray());
                }
                else
                {
                    set.add(itemId);
                }
            }
        }
        
        // Sorted so components are attached in ascending id order; ids whose entity is missing or
        // is not an AdventureItemEntity are skipped.
        foreach (var idTemp in set.OrderBy(t => t))
        {
            if (Singleton<BuildNewControl>.Instance.GetBuildEntityById(idTemp) is not AdventureItemEntity entity) continue;
            
            var component = entity.GetComponent<BuildAdventureComponent>();
            if (component == null)
            {
                component = new BuildAdventureComponent();
                component.SetData(GAdventureItemConfig.getG(idTemp));
                entity.AddComponent(component);
            }
            else
            {
                component.SetPopItemActive();
            }
        }

        TimeDriver.instance.setTimeOut(
            () => { HGameUI.sceneTips.CheckAdventureTipsOrder(); }, 200); // 200 毫秒后 橙、蓝优先级处理
        TimeDriver.instance.setTimeOut(() => { HGameUI.sceneTips.CheckAdventureTipsTransparent(); }, 1000); // 橙、蓝 层叠透明度
    }


    /// <summary>
    /// Builds a fresh, fully opaque mask, then opens the main config's circle and one circle for
    /// each collected item whose clearCloud has at least three values. All of these tweens start
    /// together and share the material's centre and radius parameters, while each completion bakes
    /// its own captured circle into the mask.
    /// </summary>
    private void LoadCloud(RoomEntity room)
    {
        var housegb = room.transform.Find("house");
        if (housegb == null) return;
        var cloudgb = housegb.Find("Cloud");
        if (cloudgb == null) return;

        _render = cloudgb.GetComponent<SpriteRenderer>();
        if (_render == null) return;

        SetCloudShader();
        
        if (CurrentAdventureMainConfig.clearCloud.Length >= 3)
        {
            var cloudCenter = CurrentAdventureMainConfig.clearCloud; // x 0-1 y 0-1
            ClearCloud(cloudCenter[0], cloudCenter[1], cloudCenter[2]); // 暂定时间2s
        }
        
        foreach (var itemId in CurrentData.collectionItemSet)
        {
            var itemConfig = GAdventureItemConfig.getG(itemId);
            if(itemConfig.clearCloud.Length < 3) continue;
            ClearCloud(itemConfig.clearCloud[0], itemConfig.clearCloud[1], itemConfig.clearCloud[2]); // 暂定时间2s
        }
    }

    private void SetCloudShader()
    {
        if (_render == null) return;
        // _UVScale is the packed texture rect over the sprite rect: a sprite trimmed to 512 wide
        // inside a 1024 rect gives x = 0.5.
        var uv = DataUtility.GetOuterUV(_render.sprite);
        var rect = _render.sprite.rect;
        var textureRect = _render.sprite.textureRect;
        var x = textureRect.width / rect.width;
        var y = textureRect.height / rect.height;
        _render.material.SetVector("_UVRect", uv);
        _render.material.SetVector("_UVScale", new Vector4(x, y, 0, 0));
        _cloudRect = _render.sprite.rect; // 就是个1024方的图
        // The previous mask is destroyed before replacement, so calling this again does not keep
        // the old texture alive.
        if (_cloudAlphaTexture != null) UnityEngine.Object.Destroy(_cloudAlphaTexture);
        _cloudAlphaTexture = new Texture2D((int) _cloudRect.width, (int) _cloudRect.height, TextureFormat.ARGB32,
            false);
        for (var i = 0; i <= (int) _cloudRect.width; ++i)
        {
            for (var j = 0; j <= (int) _cloudRect.height; ++j)
            {
                _cloudAlphaTexture.SetPixel(i, j, new Color(0, 0, 0, 1));
            }
        }

        _cloudAlphaTexture.Apply();

        _render.material.SetTexture("_AlphaTex", _cloudAlphaTexture);
        // _ScaleTime 0 means no circle is animating.
        _render.material.SetFloat("_ScaleTime", 0);
    }

    /// <summary>
    /// x and y are normalised 0 to 1 over the sprite rect and radius is a fraction of its average
    /// side. The shader animates _ScaleTime from 0 to 1 over time seconds, then the circle is baked
    /// into the mask and _ScaleTime goes back to 0 before the callback runs.
    /// </summary>
    public void ClearCloud(float x, float y, float radius, Action callback = null, float time = 2)
    {
        if(!IsInAdventure) return;
        if (_render == null) return;
        // Rebuilds the mask when it is missing; if that still fails, no tween starts and the
        // callback is never invoked.
        if (_cloudAlphaTexture == null)
        {
            SetCloudShader();
            if (_cloudAlphaTexture == null) return;
        }

        _render.material.SetFloat("_CenterX", x);
        _render.material.SetFloat("_CenterY", y);
        _render.material.SetFloat("_Radius", radius);
        _render.material.SetFloat("_ScaleTime", 0);
        DOTween.To(() => 0f, t =>
                    {
                        _render.material.SetFloat("_ScaleTime", t);
                    }, 1, time)
               .OnComplete(() =>
                {
                    // Converts to texels, rounding the radius to the nearest value: x 0.5, y 0.25,
                    // radius 0.1 on a 1024 square gives centre (512, 256) and r = (int)(102.4 +
                    // 0.5) = 102.
                    ClearTexture((int) (x * _cloudRect.width), (int) (y * _cloudRect.height),
                        (int) (radius * (_cloudRect.width + _cloudRect.height) / 2f + 0.5));
                    _render.material.SetFloat("_ScaleTime", 0);
                    callback?.Invoke();
                });
    }

    /// <summary>
    /// Visits the bounding square of the circle, clamped to the texture. Texels closer than r minus
    /// edge become fully clear, and the outer ring of width edge gets a cubic ease-in-out falloff.
    /// Alpha is only multiplied down, so earlier clearings stay clear.
    /// </summary>
    private void ClearTexture(int x, int y, int r)
    {
        var edge = CloudEdge * (_cloudRect.width + _cloudRect.height) / 2f;
        for (var i = Math.Max(0, x - r); i < Math.Min(x + r, _cloudRect.width); i++)
        {
            for (var j = Math.Max(0, y - r); j < Math.Min(y + r, _cloudRect.height); j++)
            {
                var pixel = _cloudAlphaTexture.GetPixel(i, j);
                var dis = (float) Math.Sqrt(Math.Pow(x - i, 2) + Math.Pow(y - j, 2));
                // With r 102 and edge 10.24, a texel at distance 91 or less is cleared, one at 102
                // or more is left untouched, and only the band in between is blended.
                if (dis < r - edge)
                {
                    pixel.a *= 0;
                }
                else if (dis < r)
                {
                    // alpha runs from 0 at the circle boundary to 1 at the inner edge. At distance
                    // 97: (102 - 97) / 10.24 = 0.488, below 0.5, so 4 * 0.488^3 = 0.465 and the
                    // texel keeps 53.5% of its alpha.
                    var alpha = (r - dis) / edge;
                    if (alpha < 0.5)
                    {
                        alpha = 4 * alpha * alpha * alpha;
                    }
                    else
                    {
                        var t = 1 - alpha;
                        alpha = 1 - 4 * t * t * t;
                    }

                    pixel.a *= 1 - alpha;
                }

                _cloudAlphaTexture.SetPixel(i, j, pixel);
            }
        }

        _cloudAlphaTexture.Apply();
    }

    /// <summary>
    /// Restores full cloud cover for the current adventure; it does nothing outside an adventure or
    /// before a cloud renderer was found.
    /// </summary>
    public void ResetCloud()
    {
        if(!IsInAdventure) return;
        if (_render == null) return;
        SetCloudShader();
        for (var i = 0; i < _cloudRect.width; ++i)
        {
            for (var j = 0; j < _cloudRect.height; ++j)
            {
                _cloudAlphaTexture.SetPixel(i, j, new Color(0, 0, 0, 1));
            }
        }

        _cloudAlphaTexture.Apply();
    }

    /// <summary>
    /// size defaults to 5. The stage comes from the first accepted task with a positive id and an
    /// existing config, otherwise from completeMapStage. Example: completeMapStage 3 and accepted
    /// tasks [0, 12] where task 12 has mapStage 1 give cameraRange[1] and, when present,
    /// cameraSize[1]; a stage past the range array returns null.
    /// </summary>
    private float[] GetCameraRange(out float size)
    {
        size = 5;
        if (CurrentAdventureMainConfig == null) return null;
        var maxState = CurrentAdventureMainConfig.completeMapStage;
        if (CurrentData != null && CurrentData.acceptTaskList.Count > 0)
        {
            foreach (var config in CurrentData.acceptTaskList.Where(task => task > 0)
                         .Select(GAdventureTaskConfig.getG).Where(config => config != null))
            {
                maxState = config.mapStage;
                break;
            }
        }

        if (maxState < CurrentAdventureMainConfig.cameraRange.Length)
        {
            if (maxState < CurrentAdventureMainConfig.cameraSize.Length)
            {
                size = CurrentAdventureMainConfig.cameraSize[maxState];
            }

            return CurrentAdventureMainConfig.cameraRange[maxState];
        }

        return null;
    }

    /// <summary>
    /// Retries every 300 ms until the NPC entity and its transform exist, with no limit on
    /// attempts.
    /// </summary>
    private void MoveCameraToNpc(int npcId)
    {
        var npc = Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId);
        if (npc == null || npc.transform == null)
        {
            TimeDriver.instance.setTimeOut(() => { MoveCameraToNpc(npcId); }, 300);
            return;
        }

        var v = npc.transform.position;
        Singleton<CameraMoveControl>.Instance.SetPositionByItemPos(v);
    }

    public void QuitAdventure(Action callback = null)
    {
        // This guide event fires before the guards, so it is triggered even when no adventure is
        // active.
        GameC.guide.triggerEvent(1187); //领取增益鼓舞任务引导
        if (CurrentAdventureMainConfig == null) return;
        if (CurrentData == null) return;
        if (IsQuitting) return;
        // Set before any async work so a repeated call returns at the guard above.
        IsQuitting = true;
        if (HGameC.scene.isSceneID((int)BuildingModeState.FuncScene2Mode) && HGameUI.gameOuter.NeedMoveOuter())
        {
            GGameC.player.dispatch((int)GameEventType.BuildingMoveOut);
            TimeDriver.instance.setTimeOut(() =>
            {
                doQuitAdventure(callback);
            },GGlobal.moveItemDuration);
        }
        else
        {
            doQuitAdventure(callback);
        }
    }
    
    /// <summary>
    /// Tear-down order matters: init data and scene tips go first, then the loading screen, then
    /// the room quit. Only inside the QuitRoom callback is the config cleared and IsQuitting reset,
    /// so callers' callbacks run in a state where IsInAdventure is false.
    /// </summary>
    private void doQuitAdventure(Action callback = null)
    {
        Singleton<BuildingInitDataController>.Instance.QuitAdventure();
        HGameUI.sceneTips.ClearSceneTips();
        HGameUI.loadScene.showLoad((int)BuildingModeState.FuncScene2Mode, () =>
        {     
            HGameUI.commonColumn.ChangeToDataById(3);            
            if (CurrentAdventureMainConfig == null) return;
            SwitchRoomControl.QuitRoom(CurrentAdventureMainConfig.buildId, () =>
            {
                CurrentAdventureMainConfig = null;
                Singleton<BuildBlockControl>.Instance.CheckBlockRoomRes();
                // Decorations are reloaded only when the state machine is back in BuildingMode.
                if (Singleton<GameStateMachine>.Instance.CurrentState == (int)BuildingModeState.BuildingMode)
                {
                    Singleton<DecorateControl>.Instance.LoadAll();
                }

                IsQuitting = false;
                HGameUI.gameOuter.QuitAdventureScene();
                Singleton<CharaterControl>.Instance.QuitAdventure();
                GMainC.audio.playSoundByID(1, true);
                // Waits 100 ms, then runs the callback at once if the loading screen is already
                // hidden, or else after hiding it.
                TimeDriver.instance.setTimeOut(
                    () =>
                    {
                        if (!HGameUI.loadScene.isShow)
                        {
                            callback?.Invoke();
                            return;
                        }
                        HGameUI.loadScene.setHideOverCall(() => { callback?.Invoke(); });
                        HGameUI.loadScene.hideLoad();
                    }, 100); // 保证场景建筑物体加载完成
            });
        }, -1, 800);

        // Registered as soon as the loading screen is requested, before its completion callback
        // runs.
        HGameUI.loadScene.setHideOverCall(() => { HGameUI.gameOuter.CheckIconsFly(); });
    }

    /// <summary>
    /// Drops the room entity and the config without running the quit sequence; IsQuitting and the
    /// pipeline are left as they are.
    /// </summary>
    public void Destroy()
    {
        if (CurrentAdventureMainConfig != null)
        {
            var id = CurrentAdventureMainConfig.buildId;
            Singleton<BuildNewControl>.Instance.RemoveRoomEntity(id);
            
            CurrentAdventureMainConfig = null;
        }
    }

    /// <summary>
    /// Queues one pipeline step per action id and chains by recursion: the completion check of step
    /// index queues step index + 1, and the last step's check unlocks input and movement, restores
    /// the camera range and calls callback. Example: [7, 9] queues 7; when 7 stops running, 9 is
    /// queued; when 9 stops, callback runs. Only an empty array reaches the terminal step, which
    /// just hides the path and calls callback.
    /// </summary>
    public void PlayPreAction(int[] actionIds, Action callback = null, int index = 0)
    {
        var length = actionIds.Length;
        if (index >= length)
        {
            Pipeline.AddPreTaskAction(() =>
            {
                HGameUI.gameOuter.HideAdventurePreItemPath();
                callback?.Invoke();
            }, () => true);
            return;
        }

        var actionId = actionIds[index];
        // 保存NPC的预任务行为
        SaveActionNpcBehavior(actionId);
        Pipeline.AddPreTaskAction(() =>
        {
            HGameUI.gameOuter.HideAdventurePreItemPath();
            Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
            Singleton<BuildingTaskActionController>.Instance.isInTask = true;
            // When the adventure was left or is quitting by the time the step runs, input is
            // released and the action is not executed.
            if (!Singleton<AdventureControl>.Instance.IsInAdventure || Singleton<AdventureControl>.Instance.IsQuitting)
            {
                Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                return;
            }

            HGameUI.gameOuter.changeMoveState((int)MoveState.MOVE_STATE_LOCK);
            HGameC.player.dispatch((int)GameEventType.BoardingStartEvent);
            Singleton<BuildingTaskActionController>.Instance.Excute(actionId);
        }, () =>
        {
            // The check returns true once this action id is no longer running in the task
            // controller; the follow-up work runs inside this check at that moment.
            var isIn = Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(actionId);
            if (!isIn)
            {
                if (index + 1 < length)
                {
                    // Movement is locked again before queueing the next step, so it stays locked
                    // across the whole chain.
                    HGameUI.gameOuter.changeMoveState((int)MoveState.MOVE_STATE_LOCK);
                    PlayPreAction(actionIds, callback, index + 1);
                }
                else
                {
                    Singleton<BuildingTaskActionController>.Instance.isInTask = false;
                    Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                    HGameUI.gameOuter.changeMoveState((int)MoveState.MOVE_STATE_UNLOCK);
                    HGameC.player.dispatch((int)GameEventType.BoardingOverEvent);
                    var camera = GetCameraRange(out var camerSize);
                    SwitchRoomControl.SetCameraRange(camera); // 恢复缩放范围
                    callback?.Invoke();
                }
            }

            return !isIn;
        });
    }

    /// <summary>
    /// Queues a step that focuses the camera on the task's target; its completion check stays false
    /// until 500 ms after the focus callback has set isShowPath back to false.
    /// </summary>
    private void ShowTaskPath(int taskId)
    {
        var isShowPath = false;
        Pipeline.AddTaskPathAction(() =>
        {
            isShowPath = true;
            FocusTaskBuildingItem(taskId, () => { TimeDriver.instance.setTimeOut(() => { isShowPath = false; }, 500); }); // 500ms表现用
        }, () => !isShowPath);
    }

    // 任务后置行为
    public void PlayPostAction(int[] actionIds, Action callback = null, int index = 0)
    {
        // Same chaining as PlayPreAction, except that it does not hide the pre-item path; an empty
        // array queues only the callback.
        var length = actionIds.Length;
        if (index >= length)
        {
            Pipeline.AddPostTaskAction(() =>
            {
                callback?.Invoke();
            }, () => true);
            return;
        }

        var actionId = actionIds[index];
        
        // 保存NPC的后置任务行为
        SaveActionNpcBehavior(actionId);
        Pipeline.AddPostTaskAction(() =>
        {
            Singleton<BuildingInputSystem>.Instance.ForbidInput(true);
            Singleton<BuildingTaskActionController>.Instance.isInTask = true;
            if (!Singleton<AdventureControl>.Instance.IsInAdventure || Singleton<AdventureControl>.Instance.IsQuitting)
            {
                Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                return;
            }
            HGameUI.gameOuter.changeMoveState((int)MoveState.MOVE_STATE_LOCK);
            HGameC.player.dispatch((int)GameEventType.BoardingStartEvent);
            Singleton<BuildingTaskActionController>.Instance.Excute(actionId);
        }, () =>
        {
            var isIn = Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(actionId);
            if (!isIn)
            {
                if (index + 1 < length)
                {
                    HGameUI.gameOuter.changeMoveState((int)MoveState.MOVE_STATE_LOCK);
                    PlayPostAction(actionIds, callback, index + 1);
                }
                else
                {
                    Singleton<BuildingTaskActionController>.Instance.isInTask = false;
                    Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                    HGameUI.gameOuter.changeMoveState((int)MoveState.MOVE_STATE_UNLOCK);
                    HGameC.player.dispatch((int)GameEventType.BoardingOverEvent);
                    var camera = GetCameraRange(out var camerSize);
                    SwitchRoomControl.SetCameraRange(camera); // 恢复缩放范围
                    callback?.Invoke();
                }
            }

            return !isIn;
        });
    }

    /// <summary>
    /// Plays an item's clearAction ids in order, chained like the other sequences. When clearAction
    /// is empty, the shared template action is used and its step 1 and step 2 configs are rewritten
    /// in place from the item's clear settings, so later reads of the template, including
    /// SaveActionNpcBehavior below, see those values.
    /// </summary>
    public void PlayClear(GAdventureItemConfig itemConfig, AdventureItemEntity item, Action callback = null, int index = 0)
    {
        int actionId;
        var length = itemConfig.clearAction.Length;
        // The length > 0 guard keeps an empty clearAction list from ending at once; index 0 then
        // falls through to the template, and because index + 1 < 0 is false the chain ends after
        // that one template action.
        if (length > 0 && index >= length)
        {
            Pipeline.AddClearAction(() => { callback?.Invoke(); }, () => true);
            return;
        }

        if (index < length)
        {
            actionId = itemConfig.clearAction[index];
        }
        else
        {
            actionId = GGlobal.adventureClearActionTemplete; // 模版
            if (itemConfig.clearParams.Length != 0)
            {
                var actionConfig = GBuildingTaskActionConfig.getG(actionId, 1);
                // Step 1 targets clearNpc with the adventure NPC status, or holds a single zero
                // parameter when no NPC is set.
                actionConfig.actionParams = itemConfig.clearNpc > 0
                    ? new int[][] {new[] {itemConfig.clearNpc, (int) NPCPosType.NPC_STATUS_ADVENTURE_STATUS}} // 目前NPC传这个状态
                    : new int[][] {new int[1]};
                var behaviorConfig = GBuildingTaskActionConfig.getG(actionId, 2);
                behaviorConfig.actionParams = itemConfig.clearParams;
                // actionParams_1 mirrors the first column of each parameter row.
                behaviorConfig.actionParams_1 = itemConfig.clearParams.Select(p => p[0]).ToArray();
            }
            else if (itemConfig.clearNpcPos.Length != 0)
            {
                var actionConfig = GBuildingTaskActionConfig.getG(actionId, 1);
                actionConfig.actionParams = itemConfig.clearNpc > 0
                    ? new int[][] {new[] {itemConfig.clearNpc, (int) NPCPosType.NPC_STATUS_ADVENTURE_STATUS}} // 目前NPC传这个状态
                    : new int[][] {new int[1]};
                var behaviorConfig = GBuildingTaskActionConfig.getG(actionId, 2);
                var actionParams = new int[GGlobal.adventureClearBehaviorTemplete.Length][];
                for (var i = 0; i < GGlobal.adventureClearBehaviorTemplete.Length; ++i)
                {
                    var data = GGlobal.adventureClearBehaviorTemplete[i];
                    actionParams[i] = new[] {data.key, data.value};
                }

                behaviorConfig.actionParams = actionParams;
                var posMap = new Dictionary<int, Vector3>();
                // Anchor projected onto the ground plane with BaseY and ConvertZ before offsets
                // are added.
                var itemPos = item.Anchor.position;
                itemPos = new Vector3(itemPos.x, BaseY, itemPos.z - (itemPos.y - BaseY) * ConvertZ);
                foreach (var pos in itemConfig.clearNpcPos)
                {
                    if (pos.Length < 3)
                    {
                        // 配置错误
                        Ctrl.errorLog("探险副本物件清除配置人物位置错误，AdventureItemId", itemConfig.id);
                        continue;
                    }

                    // NpcId, Dependency, Position Direction 1234567 89
                    var npcId = pos[0];
                    var dependency = pos[1];
                    var direct = pos[2];
                    // A dependency must name an NPC already placed by an earlier row, so row order
                    // matters. Example: [[101, 0, 2], [102, 101, 6]] puts 101 at the item + (1, 0,
                    // 0) and 102 at that point + (-1, 0, 0), back on the item.
                    if (dependency > 0 && !posMap.ContainsKey(dependency))
                    {
                        // 配置错误
                        Ctrl.errorLog("探险副本物件清除配置人物位置依赖关系错误，AdventureItemId", itemConfig.id);
                        continue;
                    }

                    // Only the first template behaviour whose NPC id matches is configured; an NPC
                    // absent from the template is skipped and never enters posMap, so rows
                    // depending on it are rejected.
                    foreach (var behavior in actionParams)
                    {
                        if (behavior[0] != npcId) continue;
                        var behaviorPosRotateConfig = GNPCBehaviorConfig.getG(behavior[1]);
                        Vector3 v;
                        if (dependency == 0) // 依赖于物件本身
                        {
                            v = itemPos + _directPos[direct];
                        }
                        else
                        {
                            v = posMap[dependency] + _directPos[direct];
                        }

                        behaviorPosRotateConfig.position = new float[] {v.x, v.y, v.z};
                        posMap[npcId] = v;
                        var isAddRotation = false;
                        // An explicit clearNpcRotation entry for this NPC sets the yaw directly.
                        foreach (var p in itemConfig.clearNpcRotation)
                        {
                            if (p.key != npcId) continue;
                            behaviorPosRotateConfig.rotate = new float[] {0, p.value, 0};
                            isAddRotation = true;
                            break;
                        }

                        if (!isAddRotation)
                        {
                            // Default facing is the signed angle about +Y from +Z to the vector
                            // from the NPC to the item, so the NPC faces the item: standing at
                            // item + (1, 0, 0), the vector is (-1, 0, 0) and the yaw is -90.
                            var angle = Vector3.SignedAngle(new Vector3(0, 0, 1), (itemPos - v), new Vector3(0, 1, 0));
                            behaviorPosRotateConfig.rotate = new float[] {0, angle, 0};
                        }

                        foreach (var anim in itemConfig.clearNpcAnim)
                        {
                            if (anim.key != npcId) continue;
                            behaviorPosRotateConfig.animId = anim.value;
                            break;
                        }

                        break;
                    }
                }

                behaviorConfig.actionParams_1 = actionParams.Select(p => p[0]).ToArray();
            }
            else
            {
                Ctrl.errorLog("探险副本物件清除配置错误，AdventureItemId", itemConfig.id);
            }
        }

        // 保存NPC的清除行为
        SaveActionNpcBehavior(actionId);
        // Unlike the pre and post steps, a clear step does not forbid input and sets movement to
        // unlocked when it starts.
        Pipeline.AddClearAction(() =>
        {
            Singleton<BuildingTaskActionController>.Instance.isInTask = true;
            if (!Singleton<AdventureControl>.Instance.IsInAdventure || Singleton<AdventureControl>.Instance.IsQuitting)
            {
                Singleton<BuildingInputSystem>.Instance.ForbidInput(false);
                return;
            }

            HGameUI.gameOuter.changeMoveState((int)MoveState.MOVE_STATE_UNLOCK);
            Singleton<BuildingTaskActionController>.Instance.Excute(actionId);
        }, () =>
        {
            // When the pipeline reports more queued clears, the controller's current task action
            // is cleared before the running check below.
            if (Pipeline.IsMoreClear())
            {
                Singleton<BuildingTaskActionController>.Instance.ClearTaskAction();
            }

            var isIn = Singleton<BuildingTaskActionController>.Instance.isInTaskActionID(actionId);
            if (!isIn)
            {
                if (index + 1 < length)
                {
                    PlayClear(itemConfig, item, callback, index + 1);
                }
                else
                {
                    Singleton<BuildingTaskActionController>.Instance.isInTask = false;
                    HGameUI.gameOuter.changeMoveState((int)MoveState.MOVE_STATE_UNLOCK);
                    HGameC.player.dispatch((int)GameEventType.BoardingOverEvent);
                    callback?.Invoke();
                }
            }

            return !isIn;
        });
    }

    /// <summary>
    /// Re-queues the pre actions of each accepted task in list order, with the task path queued
    /// after each when isShowPath is set. Only the last task gets the final callback, which waits
    /// for the energy package panel to close when it is open. That callback allows package clicks,
    /// fires the guide event, shows pops and, outside the new-hand flow, finishes entry. With an
    /// empty list nothing is queued, so none of that runs.
    /// </summary>
    public void PlayAcceptedPreAction()
    {
        if (!IsInAdventure) return;
        var list = CurrentData.acceptTaskList;
        for (var i = 0; i < list.Count; ++i)
        {
            var taskId = list[i];
            var config = GAdventureTaskConfig.getG(taskId);
            var actionIds = config.preTaskActionId;
            if (i == list.Count - 1)
            {
                PlayPreAction(actionIds, () =>
                {
                    if (!IsInAdventure) return;

                    // 等拆礼包表现执行完后再走气泡
                    Action checkGuide = () =>
                    {
                        IsCanClickPackage = true;
                        GameC.guide.triggerEvent(1160); //气泡消失
                        AdventurePopItemShow();
                        if (!BaseSetting.needNewHand) HGameUI.gameOuter.EnterAdventureFinish();
                    };
                    if (!HGameUI.adventureEnergyPackage.isShow)
                    {
                        checkGuide.Invoke();
                    }
                    else
                    {
                        HGameUI.adventureEnergyPackage.setHideOverCall(() =>
                        {
                            checkGuide.Invoke();
                        });
                    }


                }); // 等拆礼包表现执行完后再走气泡
                if (config.isShowPath) ShowTaskPath(taskId);
            }
            else
            {
                PlayPreAction(actionIds);
                if (config.isShowPath) ShowTaskPath(taskId);
            }
        }
    }

    /// <summary>
    /// A missing config still invokes the callback, so waiting steps such as ShowTaskPath can
    /// complete.
    /// </summary>
    public void FocusTaskBuildingItem(int taskId, Action callback = null)
    {
        var config = GAdventureTaskConfig.getG(taskId);
        if (config == null)
        {
            callback?.Invoke();
            return;
        }

        FocusTaskBuildingItem(config, callback);
    }

    /// <summary>
    /// Focuses on one target only: the last id from the task's clear set and the last id from its
    /// prerequisite set, in the set's iteration order. With no prerequisite, or one equal to the
    /// target, the camera just moves there. Otherwise touch is blocked, the camera moves, the
    /// target's aim shows and a path is drawn from the target to the prerequisite.
    /// </summary>
    public void FocusTaskBuildingItem(GAdventureTaskConfig config, Action callback = null)
    {
        var preBuildingSet = new IntSet();
        var clearSet = FindTaskBuildingItem(config, preBuildingSet, false);

        // 清除物体
        var clearId = -1;
        
        // 为了不遮挡对应关系， 需求一次才能一个
        foreach (var clearIdTemp in clearSet)
        {
            clearId = clearIdTemp;
        }

        // No clear target, an id of zero or below, gets the callback at once.
        if (clearId <= 0)
        {
            callback?.Invoke();
            return;
        }

        // 清除物体的前置物体
        var clearEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(clearId) as AdventureItemEntity;

        AdventureItemEntity preEntity = null;
        var preId = -1;
        foreach (var preIdTemp in preBuildingSet)
        {
            preId = preIdTemp;
        }

        if (preId != -1 && clearId != preId)
        {
            preEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(preId) as AdventureItemEntity;
        }

        if (clearEntity == null || clearEntity.transform == null)
        {
            callback?.Invoke();
            return;
        }

        if (preEntity == null)
        {
            Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(clearEntity.transform.position,
                () => { callback?.Invoke(); });
        }
        else
        {
            var clearPos = clearEntity.transform.position;
            var prePos = preEntity.transform.position;
            GGameC.touch.SetBuildingAndUITouchEnable(false); // 防止场景缩放
            Singleton<CameraMoveControl>.Instance
                .MoveToSceneTargetPositionAdventure(clearPos, () =>
                {
                    clearEntity.ShowTaskAim();
                    HGameUI.gameOuter.ShowAdventurePreItemPath(clearPos, prePos, callback);
                }, 10);
        }
    }

    /// <summary>
    /// 查询任务对应的物件
    /// </summary>
    /// <param name="config">任务配置</param>
    /// <param name="preItemIdSet">查询所有需要的前置物体,当清除物体和前置物体为同一个时为空</param>
    /// <param name="multi">是否允许多个目标</param>
    /// <returns>返回清除的物体数组（大概率是一个）</returns>
    public IntSet FindTaskBuildingItem(GAdventureTaskConfig config, IntSet preItemIdSet, bool multi = false)
    {
        // Each aim row starts with its type. ByItem and ByCollectionItemTime rows are [type,
        // itemId]; ByCollection rows have three values, with the collected item id second. Rows of
        // the wrong length are skipped with continue, which also bypasses the single-target
        // return. Without multi, the first empty-free row that is not skipped ends the search,
        // even one of unknown type.
        var result = new IntSet();
        if (preItemIdSet == null)
        {
            Ctrl.localLogError("探险副本查找前置物件需要容器");
            return result;
        }

        // 太麻烦了，先造接口吧------- a | b | c | d
        var aims = config.aim;
        var clearId = -1;
        if (aims.Length == 0) return result;
        foreach (var aim in aims)
        {
            if (aim.Length == 0) continue;
            switch (aim[0])
            {
                // a |
                case (int) AdventureClearType.ByItem:
                {
                    if (aim.Length != 2) continue;
                    clearId = aim[1];
                    FindPreItem(clearId, preItemIdSet, multi);
                    result.add(clearId);
                    break;
                }
                // b | 得到此物品后
                case (int) AdventureClearType.ByCollection:
                {
                    if (aim.Length != 3) continue;
                    var collectionItemId = aim[1];
                    result.addAll(FindDropBuildingItem(collectionItemId, preItemIdSet, multi).toArray());
                    break;
                }
                // c | 完成时刻 我们先做一次性的吧，别做彻底了

                // d | 特殊物件
                case (int) AdventureClearType.ByCollectionItemTime:
                {
                    if (aim.Length != 2) continue;
                    clearId = aim[1];
                    FindPreItem(clearId, preItemIdSet, multi);
                    result.add(clearId);
                    break;
                }
                default:
                    break;
            }

            if (!multi)
            {
                return result;
            }
        }

        return result;
    }

    /// <summary>
    /// Walks item configs in ascending order value, keeping those of the current adventure that are
    /// not yet collected and whose dropItem keys include collectItemId. Each match and its open
    /// prerequisites are recorded; without multi the first match returns.
    /// </summary>
    private IntSet FindDropBuildingItem(int collectItemId, IntSet preItemIdSet, bool multi)
    {
        var result = new IntSet();
        if (preItemIdSet == null)
        {
            Ctrl.localLogError("探险副本查找前置物件需要容器");
            return result;
        }

        var orderConfig = from config in GAdventureItemConfig.getGDic() orderby config.order select config;
        var collectionSet = CurrentData.collectionItemSet;
        foreach (var config in orderConfig)
        {
            if (config.functionId != CurrentAdventureId) continue;
            if (collectionSet.contains(config.id)) continue;
            foreach (var o in config.dropItem)
            {
                if (o.key != collectItemId) continue;
                FindPreItem(config.id, preItemIdSet, multi);
                result.add(config.id);
                if (!multi)
                {
                    return result;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Post-order walk over preBuildItemId that adds only the deepest uncollected items whose own
    /// prerequisites are all collected. Example: C needs B, B needs A, nothing collected: the walk
    /// reaches A, which has no prerequisites, so the result is {A}; B and C are not added because
    /// each had an open prerequisite.
    /// </summary>
    public void FindPreItem(int itemId, IntSet result, bool multi = false)
    {
        if (result == null)
        {
            Ctrl.localLogError("探险副本查找前置物件需要容器");
            return;
        }

        // In single mode the walk stops as soon as the set holds one id.
        if (!multi && result.Count == 1) return;
        if (CurrentData == null) return;
        var collectionSet = CurrentData.collectionItemSet;
        // Collected items contribute nothing, and neither do ids without a config.
        if (collectionSet.contains(itemId)) return;
        var itemConfig = GAdventureItemConfig.getG(itemId);
        if (itemConfig == null) return;
        // 检查所有需要的前置物体  如果有则先找前置物件，加到集合里
        var isFindAimItem = true;
        foreach (var preId in itemConfig.preBuildItemId)
        {
            if (!collectionSet.contains(preId))
            {
                FindPreItem(preId, result, multi);
                isFindAimItem = false;
            }
        }

        // 后序遍历
        if (isFindAimItem)
        {
            result.add(itemId);
        }
    }

    /// <summary>
    /// Non-collection items are loaded only while uncollected. Collection-type items are always
    /// loaded but shown only once collected.
    /// </summary>
    private void LoadAllBuildItem()
    {
        if (CurrentData == null) return;
        foreach (var config in GAdventureItemConfig.getGDic())
        {
            if (config.functionId != CurrentAdventureId) continue;
            var collectionSet = CurrentData.collectionItemSet;
            if (config.adventrueBuildItemType != (int)AdventureBuildItemType.CollectionItem)
            {
                if (!collectionSet.contains(config.id))
                {
                    LoadBuildItem(config.id);
                }
            }
            else
            {
                LoadBuildItem(config.id, null, collectionSet.contains(config.id));
            }
        }
    }

    /// <summary>
    /// The callback is stored on the entity as its action-complete callback before the asset loads.
    /// </summary>
    private void LoadBuildItem(int buildItemId, Action callback = null, bool isShow = true)
    {
        if (Room == null) return;
        var item = Room.SetBuildItem(buildItemId) as AdventureItemEntity;
        if (item != null)
        {
            item.actionCompleteCallback = callback;
            item.LoadAsset();
            item.Visible = isShow;
        }
    }

    /// <summary>
    /// 当一个任务完成时
    /// </summary>
    /// <param name="functionID"></param>
    /// <param name="taskId"></param>
    public void CompleteTask(int functionID, int taskId)
    {
        // Queues the task's gift reward when it has one, then its post actions; their final
        // callback refreshes the activity group and checks whether the adventure is finished. When
        // this task is the one that unlocks auto search, a step opens the box search panel and
        // completes once it is hidden. Scene pops are hidden immediately, not through the
        // pipeline.
        if (!IsInAdventure) return;
        var taskConfig = GAdventureTaskConfig.getG(taskId);
        if (taskConfig.giftReward > 0)
        {
            var reward = RewardConfig.get(taskConfig.giftReward);
            Pipeline.AddTaskRewardAction(functionID, reward.getShowItems());
        }

        PlayPostAction(taskConfig.postTaskActionId, () =>
        {
            HGameUI.gameOuter.refreshActivityGroup();
            CheckFinishAdventure();
        });

        // 解锁智能搜索
        if (CurrentAdventureMainConfig.autoFindUnlock == taskId)
        {
            Pipeline.AddCallbackAction(() =>
            {
                HGameUI.adventureBoxSearch.Open();
                HGameUI.adventureBoxSearch.setHideOverCall(() =>
                {
                    HGameUI.gameOuter.AdventureShowSearchBoxButton(); // 显示智能搜索按钮
                });
            }, () => !HGameUI.adventureBoxSearch.isShow);
        }

        HGameUI.sceneTips.HideAllAdventurePop();
    }
    /// <summary>
    /// Parses "id:time" pairs separated by commas, for example "12:500,15:900" into {12: 500, 15:
    /// 900}. A malformed pair or a duplicate id throws inside the query; the error is logged and an
    /// empty map returned.
    /// </summary>
    public Dictionary<int, long> GetJoinedFunctionMap()
    {
        try
        {
            var data = HGameC.player.system.getKeepString(ConstData.CURRENT_ADVENTURE_FUNCTIONS);
            if (string.IsNullOrWhiteSpace(data)) return new Dictionary<int, long>();
            return data.Split(',')
                    .Select(x => x.Split(':'))
                    .ToDictionary(x => int.Parse(x[0]), x => long.Parse(x[1]));
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
            return new Dictionary<int, long>();
        }
    }
    /// <summary>
    /// Writes the inverse format read by GetJoinedFunctionMap; failures are only logged.
    /// </summary>
    public void SaveJoinedFunctionMap(Dictionary<int, long> map)
    {
        try
        {
            var data = string.Join(",", map.Select(x => $"{x.Key}:{x.Value}"));
            HGameC.player.system.saveKeepString(ConstData.CURRENT_ADVENTURE_FUNCTIONS, data);
        }
        catch (Exception e)
        {
            Ctrl.localLogError(e);
        }
    }

    /// <summary>
    /// Runs only when no accepted tasks remain. It removes this adventure from the joined map,
    /// reads the layer reward, logs it when positive, and queues a step that quits and then plays
    /// the success action and reward panel.
    /// </summary>
    private void CheckFinishAdventure()
    {
        if (IsInAdventure && CurrentData.acceptTaskList.Count == 0)
        {
            var map = GetJoinedFunctionMap();
            if (map.ContainsKey(CurrentAdventureId))
            {
                map.Remove(CurrentAdventureId);
            }

            SaveJoinedFunctionMap(map);

            // Captured before quitting because the quit clears CurrentAdventureMainConfig before
            // its callback runs.
            var config = CurrentAdventureMainConfig;
            var reward = HGameC.player.adventure.GetLayerReward(CurrentAdventureMainConfig);
            if (reward > 0)
            {
                EventTracker.Instance().Add("reward_id", reward).LogEvent("adventure_final_reward");
                EventTracker.Instance().Add("reward_id", reward)
                            .Add("reward_array", ItemLogUtils.GetItemArrayByReward(reward)).LogEventThinkData(
                                "adventure_grand_reward");
            }

            Pipeline.AddCallbackAction(() => { QuitAdventure(() =>
            {
                HGameUI.gameOuter.PlayAdventureAction(config.successActionId, () =>
                {
                    if (reward > 0)
                    {
                        var rewardConfig = RewardConfig.@get(reward);
                        HGameUI.awesomeItem.Open(true, rewardConfig.getShowItems());
                    }
                }); // 冒烟
            }); }, () => true);
        }
    }

    public void AcceptTask(int taskId)
    {
        if (!IsInAdventure) return;
        PlayPreAction(GAdventureTaskConfig.getG(taskId).preTaskActionId, () => HGameUI.gameOuter.refreshActivityGroup());
        ShowTaskPath(taskId);
    }

    /// <summary>
    /// Applies each init data entry of the task through the handler for its type, pairing
    /// excuteType by index and using 0 when excuteType is shorter.
    /// </summary>
    private static void PlayBuildingInitData(int taskId)
    {
        var config = GAdventureInitControllerConfig.getG(taskId);
        if(config == null) return;
        var initDataId = config.initDataId;
        var excuteType = config.excuteType;
        for (var i = 0; i < initDataId.Length; ++i)
        {
            var initDataConfig = GBuildingInitDataConfig.getG(initDataId[i]);
            if(initDataConfig == null) continue;
            Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(initDataConfig.type)
                .RefreshData(initDataConfig, excuteType.Length > i ? excuteType[i] : 0);
        }
    }
    
    /// <summary>
    /// Insertion-sorts completed task ids into a list headed by 0, so init data is applied in
    /// ascending task id order: completed {30, 10, 20} becomes 0, 10, 20, 30. Equal ids go after
    /// existing ones. Accepted tasks follow in list order, then saved NPC overrides, then the hero
    /// load, so later entries are applied over earlier ones.
    /// </summary>
    public void LoadAllBuildingInitData()
    {
        var list = new LinkedList<int>();
        list.AddLast(0);
        foreach (var t in CurrentData.completeTaskSet)
            if (t != 0)
            {
                var currentNode = list.First;
                if(currentNode == null)
                {
                    list.AddLast(t);
                    continue;
                }

                var isAdd = false;
                for (; currentNode != null; currentNode = currentNode.Next)
                    if (t < currentNode.Value)
                    {
                        isAdd = true;
                        list.AddBefore(currentNode, t);
                        break;
                    }

                if (!isAdd)
                    list.AddLast(t);
            }

        for (var current = list.First; current != null; current = current.Next)
            if (current.Value != 0) // 默认任务就不需要了
                PlayBuildingInitData(current.Value);
        
        // 最后一个正在进行中的也加上
        foreach (var taskId in CurrentData.acceptTaskList)
        {
            PlayBuildingInitData(taskId);
        }

        PlayAutoSaveInitData();
        Singleton<CharaterControl>.Instance.LoadAdventureHero();
    }

    /// <summary>
    /// Restores saved NPC positions and yaw into the template behaviour configs. The key is
    /// prefix_adventureId_npcId and the value is x,y,z,yaw. Values are written and parsed with the
    /// invariant culture. A bad entry is logged and skipped.
    /// </summary>
    private void PlayAutoSaveInitData()
    {
        // Only NPCs listed in the global clear template are restored; their animation is reset to
        // 0, and the NPC status is pointed at the template behaviour so the overridden config is
        // used.
        if (!IsInAdventure) return;
        var initData = Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType((int) BuildingInitDataType.NpcStatus) as BuildingInitDataNpcStatus;
        if (initData != null)
        {
            foreach (var idPair in GGlobal.adventureClearBehaviorTemplete)
            {
                var npcId = idPair.key;
                var behaviorId = idPair.value;
                var npcPosRotateConfig = GNPCBehaviorConfig.getG(behaviorId);
                if (npcPosRotateConfig == null) continue;
                var npcStatus = initData.GetNpcStatusByNpcId(npcId);
                var data = HGameC.player.system.getKeepString(string.Format("{0}_{1}_{2}", ConstData.ADVENTURE_NPC_BEHAVIOR_POS_ROTATE, CurrentAdventureId, npcId));
                if(string.IsNullOrWhiteSpace(data)) continue;
                var datas = data.Split(',');
                // Entries with fewer than four fields are skipped; the yaw is the fourth value.
                if(datas.Length < 4) continue;
                try
                {
                    var v = new Vector3(float.Parse(datas[0], CultureInfo.InvariantCulture),
                        float.Parse(datas[1], CultureInfo.InvariantCulture),
                        float.Parse(datas[2], CultureInfo.InvariantCulture));
                    var rot = float.Parse(datas[3], CultureInfo.InvariantCulture);
                    npcPosRotateConfig.position = new float[] {v.x, v.y, v.z};
                    npcPosRotateConfig.rotate = new float[] {0, rot, 0};
                    npcPosRotateConfig.animId = 0;
                    
                    // 行为设置上
                    npcStatus.behaviorId = behaviorId;
                }
                catch (Exception e)
                {
                    Ctrl.localLogError(e);
                }
            }
        }
    }

    // 存下 NPCid的位置和朝向的覆写值
    private void SaveActionNpcBehavior(int actionId)
    {
        // Walks the action's steps from index 1 until a step is missing. For each NPC behaviour
        // step, every [npcId, behaviourId] pair whose position and rotate have at least three
        // values is saved as "x,y,z,yaw" with the invariant culture. Example: position (1.5, 0.28,
        // 3) and rotate (0, -90, 0) save "1.5,0.28,3,-90". A null array makes the lifted
        // comparison false, so that pair is skipped.
        if (!IsInAdventure) return;
        var index = 1;
        var config = GBuildingTaskActionConfig.getG(actionId, index);
        while (config != null)
        {
            if (config.actionType == (int) BuildingTaskActionType.NPCBehaviourID)
            {
                foreach (var cPair in config.actionParams)
                {
                    var npcId = cPair[0];
                    var npcPosRotateConfig = GNPCBehaviorConfig.getG(cPair[1]);
                    
                    if (!(npcPosRotateConfig.position?.Length >= 3)) continue;
                    if (!(npcPosRotateConfig.rotate?.Length >= 3)) continue;

                    var p = npcPosRotateConfig.position;
                    var r = npcPosRotateConfig.rotate;
                    var v = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", p[0], p[1], p[2], r[1]);
                    
                    HGameC.player.system.saveKeepString(string.Format("{0}_{1}_{2}", ConstData.ADVENTURE_NPC_BEHAVIOR_POS_ROTATE, CurrentAdventureId, npcId), v);
                }
            }
            ++index;
            config = GBuildingTaskActionConfig.getG(actionId, index);
        }
    }

    /// <summary>
    /// Replays the accepted pre actions once per event cycle. The stored value is the event end
    /// time at the last replay; when none is stored or it is older than the current end time, the
    /// actions replay and the new end time is saved. Example: stored 1000 with current end 1000
    /// returns false; a new cycle ending at 2000 replays. The result tells doEnterAdventure whether
    /// pops are shown later by the replay.
    /// </summary>
    public bool CheckAcceptedPreAction()
    {
        if (CurrentAdventureMainConfig == null) return false;
        var id = CurrentAdventureMainConfig.id;
        var map = GetJoinedFunctionMap();
        long lastTime = 0;
        if (map.TryGetValue(id, out var time))
            lastTime = time;
        long endTime;
        if (HGameC.player.funEventGroup.isEventOpen(id))
            endTime = HGameC.player.funEventGroup.getEventEndTime(id);
        else
            endTime = GActivityConfig.getG(GActivityConfig.getIDByFunctionID(id)).endTimeT.getNextTime(); // 可能关闭了，那就取最接近的那个轮回周期
        if (lastTime == 0 || lastTime < endTime)
        {
            PlayAcceptedPreAction();
            map[CurrentAdventureId] = endTime;
            SaveJoinedFunctionMap(map);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Prevents repeated breaks while the not-enough-currency flow runs; reset 1 s after the switch
    /// action starts, or by LoadAdventure.
    /// </summary>
    public bool IsBreakingPipeline;
    /// <summary>
    /// True from the start of ShowRewardAction until the box reward stage finishes; read by
    /// ShowRewardOverCheck.
    /// </summary>
    private bool _isShowingReward;
    /// <summary>
    /// On failure the pipeline is broken once and a switch action then either opens the energy
    /// package and resumes the pipeline when the gift panel hides, or enters the main level and
    /// resumes it only if the adventure scene is current when the level-enter panel hides.
    /// </summary>
    public void ClearBuildingItem(AdventureItemEntity entity)
    {
        ClearBuildingItem(entity, () => { HGameUI.gameOuter.HideAdventurePreItemPath(); }, () =>
        {
            if (IsBreakingPipeline) return;
            IsBreakingPipeline = true;
            Pipeline.Break();

            HGameC.player.hscene.addSwitchAction(() =>
            {
                TimeDriver.instance.setTimeOut(() => { IsBreakingPipeline = false; }, 1000); // 防点击过快

                if (HGameUI.gameOuter.TryNotEnoughOpenEnergyPackage())
                {
                    HGameUI.gameOuter.HideAdventurePreItemPath(); // 没有能量时除了打开能量礼包其他什么也不干
                    HGameUI.activityGiftShow.setHideOverCall(() =>
                    {
                        Pipeline.Resume();     
                    });
                }
                else
                {
                    HGameC.player.hrole.enterMainLevel(null, () =>
                    {
                        HGameUI.gameOuter.HideAdventurePreItemPath();
                        HGameUI.enterLevel.setHideOverCall(() =>
                        {
                            if (HGameC.scene.isSceneID((int) BuildingModeState.FuncScene2Mode))
                            {
                                Pipeline.Resume();
                            }
                        });
                    });
                }
            }, () => true);
        });
    }

    /// <summary>
    /// Returns without calling either callback while the level-enter panel is shown or when the
    /// online check fails. Otherwise it marks the entity as operating, requests the collection and
    /// plays the sound before the success callback.
    /// </summary>
    public void ClearBuildingItem(AdventureItemEntity entity, Action successCallback, Action failCallback)
    {
        if (HGameUI.enterLevel.isShow) return;
        GameC.guide.triggerEvent(1164); //替换探险副本看广告引导
        var itemConfig = GAdventureItemConfig.getG(entity.itemID);
        if (!HGameC.player.role.hasCurrency(CurrentAdventureMainConfig.currencyId, itemConfig.costCurrency))
        {
            if (failCallback != null)
            {
                failCallback.Invoke();
            }
        }
        else
        {
            if (!HGameC.player.hsystem.checkOnline()) return;
            
            entity.IsOperating = true;
            HGameC.player.adventure.collectionAdventureItem(CurrentAdventureId, entity.itemID);
            GMainC.audio.playSoundByID(234, true);

            if (successCallback != null)
            {
                successCallback.Invoke();
            }
        }
    }

    /// <summary>
    /// Shows the three reward stages strictly one after another: task, item, then box. A stage with
    /// an empty list passes straight on, so the flag clears even when all three are empty.
    /// </summary>
    public void ShowRewardAction(SList<ItemData> taskReward, SList<ItemData> itemReward, SList<ItemData> boxReward)
    {
        _isShowingReward = true;
        ShowTaskReward(taskReward, () =>
        {
            ShowItemReward(itemReward, () =>
            {
                HGameUI.gameOuter.RefreshAdventurePhase(0);
                ShowBoxReward(boxReward, () =>
                {
                    HGameUI.gameOuter.RefreshAdventureScore(0);
                    _isShowingReward = false;
                });
            });
        });
    }

    private void ShowTaskReward(SList<ItemData> reward, Action callback)
    {
        // The finish check runs only after the task reward panel closes, so the final reward flow
        // starts after it.
        if (reward.Count > 0)
        {
            HGameUI.awesomeItem.Open(true, reward);
            HGameUI.awesomeItem.setHideOverCall(() =>
            {
                // 在获取物品界面关闭之后才显示
                CheckFinishAdventure();
                callback?.Invoke();
            });
        }
        else
        {
            callback?.Invoke();
        }
    }

    private void ShowItemReward(SList<ItemData> reward, Action callback)
    {
        if (reward.Count > 0)
        {
            HGameUI.gameOuter.ShowAdventurePhaseReward(reward);
            // The hide callback is registered one tick later, not right after
            // ShowAdventurePhaseReward.
            TimeDriver.instance.callLater(() => { HGameUI.awesomeItem.setHideOverCall(callback); });
        }
        else
        {
            callback?.Invoke();
        }
    }
    
    private void ShowBoxReward(SList<ItemData> reward, Action callback)
    {
        if (reward.Count > 0)
        {
            HGameUI.gameOuter.ShowAdventureScoreReward(reward);
            TimeDriver.instance.callLater(() => { HGameUI.awesomeItem.setHideOverCall(callback); });
        }
        else
        {
            callback?.Invoke();
        }
    }

    public bool ShowRewardOverCheck()
    {
        return !_isShowingReward;
    }
    
    /// <summary>
    /// Does nothing while tasks are still accepted, or while any Reward-type item config in the
    /// table is uncollected; otherwise it offers a quit alert.
    /// </summary>
    private void CheckAllReward()
    {
        var data = CurrentData;
        if (!data.acceptTaskList.isEmpty()) return;
        // 检查宝箱有没有捡完，捡完后显示询问提示框
        if (GAdventureItemConfig.getGDic().Where(c => c.adventrueBuildItemType == (int)AdventureBuildItemType.Reward)
            .Select(c => c.id).ToArray().Any(rewardId => !data.collectionItemSet.contains(rewardId)))
        {
            return;
        }
        
        HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Adventure_allRewardTips, GTextEnum.Ok, () =>
        {
            QuitAdventure();
        });
    }

    /// <summary>
    /// The cost is read when the dialog opens; on confirm, a player short of that currency is sent
    /// to the shop instead of searching.
    /// </summary>
    public void SearchBox()
    {
        if (!IsInAdventure) return;
        if (!HGameC.player.hsystem.checkOnline()) return;
        var cost = CurrentAdventureMainConfig.autoFindCost;
        HGameUI.adventureBoxSearchAlert.ShowAlert(GTextEnum.Adventure_search_illustrate1,
            CurrentAdventureMainConfig.autoFindCost, GTextEnum.Adventure_search_illustrate2, GTextEnum.Ok,
            GTextEnum.Cancel,
            () =>
            {
                if (!HGameC.player.role.hasCurrency(cost.key, cost.value))
                {
                    HGameUI.shop.Open();
                }
                else
                {
                    ConfirmSearchBox();
                }
            }
        );
    }


    private void ConfirmSearchBox()
    {
        // A tip is shown when no reward box request is made.
        if (!HGameC.player.adventure.findOneRewardBos(CurrentAdventureId))
        {
            HGameUI.getTips().showText(GTextEnum.Adventure_search_illustrate3, new Vector3(), 1200);
        }
    }

    /// <summary>
    /// Single-item version of FocusTaskBuildingItem for a box just found: one prerequisite at most,
    /// in single mode. Both camera paths end in AdventurePopItemShow, and nothing happens when the
    /// box entity is missing.
    /// </summary>
    public void OnFindBox(int adventureItemId)
    {
        var preBuildingSet = new IntSet();
        FindPreItem(adventureItemId, preBuildingSet, false);


        var clearEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(adventureItemId) as AdventureItemEntity;

        AdventureItemEntity preEntity = null;
        var preId = -1;
        foreach (var preIdTemp in preBuildingSet) preId = preIdTemp;

        if (preId != -1 && adventureItemId != preId)
        {
            preEntity = Singleton<BuildNewControl>.Instance.GetBuildEntityById(preId) as AdventureItemEntity;
        }

        if (clearEntity == null || clearEntity.transform == null)
        {
            return;
        }

        if (preEntity == null)
        {
            Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(clearEntity.transform.position,
                AdventurePopItemShow);
        }
        else
        {
            var clearPos = clearEntity.transform.position;
            var prePos = preEntity.transform.position;
            GGameC.touch.SetBuildingAndUITouchEnable(false); // 防止场景缩放
            Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPositionAdventure(clearPos,
                () =>
                {
                    clearEntity.ShowTaskAim();
                    HGameUI.gameOuter.ShowAdventurePreItemPath(clearPos, prePos, AdventurePopItemShow);
                }, 10);
        }
    }

    public readonly TimePassData ClickTimePassData = TimePassData.createForOver(1000);
        
    /// <summary>
    /// Ignored while the loading screen is shown or an adventure is active. Without player fun data
    /// it shows the pre-unlock panel when the matching event's pre-unlock checks pass and it is
    /// still locked, and otherwise a timeout tip. Entry also needs the online check, a function
    /// config, and DelayHotfixPrompt returning true.
    /// </summary>
    public void OnClickFuncEventIcon(int funcId)
    {
        if (HGameUI.loadScene.isShow) return;
        if(IsInAdventure) return;
        
        var adventData = GAdventureMainConfig.getG(funcId);
        if (adventData == null) return;

        if (HGameC.player.funEventGroup.getFunData(funcId) == null)
        {
            // 如果是还没有解锁, 但是可以打开解锁提示
            var funcOpen = GFunEventItemConfig.getGDic().FirstOrDefault(c => c.functionArgs[0] == funcId);
            if (funcOpen != null && HGameC.player.funEventGroup.CheckPreUnlockArgs(funcOpen.id) && !HGameC.player.funEventGroup.checkEventUnlock(funcOpen.id))
            {
                HGameUI.adventurePreUnlock.Open(false, funcOpen.id);
                return;
            }
            
            // 那就是刚刚结束的
            HGameUI.getTips().showText(GTextEnum.Adventure_funEvent_timeout, new Vector3(), 1200);
            return;
        }
            
        // 检查网络情况
        if (!HGameC.player.hsystem.checkOnline()) return;

        var functionConfig = GFunctionConfig.getG(funcId);
        if (functionConfig != null)
        {
            //热更分包
            if (DelayHotfixTool.DelayHotfixPrompt(functionConfig.bundleHotfixInfoID))
            {
                AdventureControl.Instance.EnterAdventure(funcId);
            }
        }
    }
}
