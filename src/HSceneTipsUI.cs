/*
 * Hosts the scene's floating tip widgets by keeping one SceneTipsComponent per component type and
 * forwarding game calls to it. tipsTypeArray maps each component type to the template GameObject
 * it drives, and tipsDic holds the live instances that GetTipsComponentOrAdd creates on demand
 * with Activator. onEnter fills the template map, hides every template, creates and starts a
 * component for each, and registers a late-update callback that ticks every live component each
 * frame. Many public entry points first check isShowAndInited and whether the component already
 * exists, so those calls do nothing instead of creating it. Player events for lock clicks, task
 * refresh, guide mode and point effects show or hide groups of tips through EndTask, TaskRefresh,
 * StartTask and OnShowOrHideDecorate.
 */
using hotfix;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using UnityEngine.Events;

public class HSceneTipsUI : HGameUIBase
{
    private UIModel_sceneTipsUI _model;

    /// <summary>
    /// Read from HGameC.player once, when this UI object is constructed.
    /// </summary>
    public HPlayer hme = HGameC.player;
    
    /// <summary>
    /// Live component instances keyed by their own concrete type. GetTipsComponentOrAdd fills it
    /// lazily and ClearSceneTips empties it. Many methods test for a key here to decide whether a
    /// tip kind is present before touching it.
    /// </summary>
    private Dictionary<System.Type,SceneTipsComponent> tipsDic = new Dictionary<System.Type, SceneTipsComponent>();
    /// <summary>
    /// Template GameObject for each component type, passed to the component through SetData.
    /// onEnter adds the built-in entries from the model, and RegisterTips adds cloned ones.
    /// </summary>
    private Dictionary<System.Type,GameObject> tipsTypeArray = new Dictionary<System.Type, GameObject>();

    /// <summary>
    /// Handle returned by TimeDriver.setLateUpdate; -1 means no callback is registered.
    /// </summary>
    private int timeIndex = -1;
    
    /// <summary>
    /// Shake detection state for CheckShake. A window of maxShakeTime seconds opens at the first
    /// detected swing, and three swings inside it count as one shake.
    /// </summary>
    private float maxShakeTime = 1f;
    private float lastShakePosition = 0;
    private int shakeNumber = 0;
    private float shakeCountTime;
    /// <summary>
    /// Set by onRefreshBuildingTask when no building task pop data exists, so that the next
    /// TaskRefresh event runs the refresh once more.
    /// </summary>
    private bool bIsTaskEnd;

    protected override UIModel createModel()
    {
        return _model=new UIModel_sceneTipsUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        // RoomClickLock restores tips through EndTask, and ChangeToGuideMode hides them through
        // StartTask.
        registPlayerEventListener(GameEventType.RoomClickLock,EndTask);
        registPlayerEventListener(GameEventType.TaskRefresh,TaskRefresh);
        registPlayerEventListener(GameEventType.ChangeToGuideMode,StartTask);
        registPlayerEventListener(GameEventType.ShowPointEffect,OnShowOrHideDecorate);
    }

    protected override void dispose()
    {
        base.dispose();
    }
    
    public override bool escHide()
    {
        return false;
    }

    protected override void onEnter()
    {
        base.onEnter();
        // Dictionary.Add throws on a duplicate key, so a second onEnter works only because onExit
        // clears this map first.
        tipsTypeArray.Add(typeof(RoomClickTipsComponent),_model.textTips.gameObject);
        tipsTypeArray.Add(typeof(DlcIconComponent),_model.iconBtn.gameObject);
        tipsTypeArray.Add(typeof(BuildingLevelUpComponent),_model.buildingLevelUp.gameObject);
        tipsTypeArray.Add(typeof(EggCoinComponent),_model.coin.gameObject);
        tipsTypeArray.Add(typeof(TaskTipsComponent),_model.taskPopItem.gameObject);
        tipsTypeArray.Add(typeof(BranchTaskTipsComponent),_model.branchTaskPopItem.gameObject);
        tipsTypeArray.Add(typeof(FunctionBuildTipsComponent),_model.functionBuildItem.gameObject);
        tipsTypeArray.Add(typeof(KlondikeTipsComponent),_model.klondikePopItem.gameObject);
        tipsTypeArray.Add(typeof(AdventureTipsComponent),_model.adventurePopItem.gameObject);
        tipsTypeArray.Add(typeof(PersonalTipsComponent),_model.personalPopItem.gameObject);
        tipsTypeArray.Add(typeof(DecorateTipsComponent),_model.decoratePopItem.gameObject);
        tipsTypeArray.Add(typeof(LteTipsComponent),_model.lteItem.gameObject);
        tipsTypeArray.Add(typeof(LteRewardTipsComponent),_model.lteRewardItem.gameObject);
        tipsTypeArray.Add(typeof(SubMapTipsComponent),_model.subMapPopItem.gameObject);
        tipsTypeArray.Add(typeof(NewTownTipsComponent),_model.newTownItem.gameObject);
        // The per-frame tick is registered here, and its handle is kept so onExit can remove it.
        timeIndex=TimeDriver.instance.setLateUpdate(OnUpdate);
        // Each template starts hidden. InitTips then creates the component, or reuses one still in
        // tipsDic, binds the template to it and starts it.
        foreach (var item in tipsTypeArray)
        {
            item.Value.SetActive(false);
            InitTips(item.Key);
        }
    }

    protected override void onExit()
    {
        base.onExit();
        // Only a positive handle is cleared. Resetting it to -1 stops a repeated exit from
        // clearing it twice.
        if(timeIndex>0)
        {
            TimeDriver.instance.clearLateUpdate(timeIndex);
            timeIndex=-1;
        }
        // Templates are forgotten before the components are destroyed, and onEnter rebuilds both.
        tipsTypeArray.Clear();
        ClearSceneTips();
    }

    /// <summary>
    /// Precondition: type must already be in tipsTypeArray, because the indexer throws
    /// KeyNotFoundException otherwise.
    /// </summary>
    void InitTips(System.Type type)
    {
        var item = GetTipsComponentOrAdd(type);
        if (item != null)
        {
            item.SetData(tipsTypeArray[type]);
            item.StartComponent();
        }
    }

    /// <summary>
    /// Adds a tip kind at runtime by cloning tipsObj under DinnerPartyRoot. The clone is hidden,
    /// named after the type and then started. A type that is already registered is ignored, so
    /// repeated calls keep the first clone. For example, registering DinnerPartyTipsComponent puts
    /// it into tipsDic, and HideDinnerPartyTips then acts on it.
    /// </summary>
    public void RegisterTips(System.Type type, GameObject tipsObj)
    {
        if (!tipsTypeArray.ContainsKey(type))
        {
            GameObject obj = GameObject.Instantiate<GameObject>(tipsObj);
            obj.SetActive(false);
            obj.name = type.Name;
            GGameUtils.setCusParent(obj.transform,_model.DinnerPartyRoot.transform);
            tipsTypeArray.Add(type,obj);
            InitTips(type);
        }
    }

    /// <summary>
    /// Only the template entry and its GameObject are removed; the matching entry in tipsDic is
    /// left as it is.
    /// </summary>
    public void UnRegisterTips(System.Type type)
    {
        if (tipsTypeArray.ContainsKey(type))
        {
            GameObject.Destroy(tipsTypeArray[type]);
            tipsTypeArray.Remove(type);
        }
    }
    
    /// <summary>
    /// Calls Destory on every live component and then empties the map, so later lookups create
    /// fresh components. It also resets the shake counters.
    /// </summary>
    public void ClearSceneTips()
    {
        foreach (var item in tipsDic)
        {
            item.Value.Destory();
        }
        tipsDic.Clear();
        
        ClearShake();
    }

    /// <summary>
    /// Late-update callback registered in onEnter. A component's Tick must not add entries to
    /// tipsDic or remove them, because changing a Dictionary while it is being enumerated throws
    /// InvalidOperationException.
    /// </summary>
    void OnUpdate()
    {
        foreach (var item in tipsDic)
        {
            item.Value.Tick();
        }
    }

    /// <summary>
    /// Counts swings of the device's y acceleration; a swing is a change of at least 1 from the
    /// last recorded reading. Trace: readings 0, 1.1, 0.05, 1.2 give three swings (1.1, 1.05, 1.15,
    /// each at least 1). If they land within maxShakeTime seconds of the first swing, ShakeComplete
    /// runs.
    /// </summary>
    void CheckShake()
    {
        // The timer runs only after the first swing is recorded, so idle frames never expire the
        // window.
        if (shakeNumber > 0)
        {
            shakeCountTime += Time.deltaTime;
        }
        
        // The window has expired, so partial progress is dropped and the next shake starts from
        // zero.
        if (shakeCountTime >= maxShakeTime)
        {
            ClearShake();
            return;
        }
        
        float zPosition = Input.acceleration.y;
        if(Mathf.Abs(lastShakePosition - zPosition) >= 1)
        {
            lastShakePosition = zPosition;
            shakeNumber++;
            // The counters are reset before ShakeComplete, so the next shake needs three fresh
            // swings whatever ShakeComplete does.
            if(shakeNumber >= 3)
            {
                ClearShake();
                ShakeComplete();
                return;
            }
        }
    }

    void ClearShake()
    {
        shakeNumber = 0;
        lastShakePosition = 0;
        shakeCountTime = 0;
    }
    
    /// <summary>
    /// 如果用户摇晃，则显示建筑升级奖励
    /// </summary>
    public void ShakeComplete()
    {
        // No building reward popup is shown while isInDlc is set.
        if (DlcControl.Instance.isInDlc)
        {
            return;
        }
        //建筑Icon
        if (tipsDic.ContainsKey(typeof(BuildingLevelUpComponent)))
        {
            // Reached only when the component already exists, so a shake never creates it. Its
            // icons are hidden before the reward UI is shown.
            BuildingLevelUpComponent component = GetTipsComponentOrAdd<BuildingLevelUpComponent>();
            if (component.HasReward())
            {
                component.SetAllIconHide(); 
                HGameUI.buildingLevelUpReward.show();
            }
        }
    }

    /// <summary>
    /// 点击1F餐厅房间，出飘字
    /// </summary>
    /// <param name="str"></param>
    /// <param name="screenPosition"></param>
    public void RoomClick(string str, Vector2 screenPosition)
    {
        // Dropped until the UI is shown and initialised; after that, the click text component is
        // created on demand.
        if (!isShowAndInited) return;
        
        var tips = GetTipsComponentOrAdd<RoomClickTipsComponent>();
        tips.StartTips(str, screenPosition);
    }
    
    /// <summary>
    /// 1F餐厅解锁房间，角标动画消失
    /// </summary>
    /// <param name="roomId"></param>
    public void PlayDlcIconEffect(int roomId)
    {
        // Unlike most entry points, this has no show check and creates the component if it is
        // missing.
        var component = GetTipsComponentOrAdd<DlcIconComponent>();
        component.PlayUnLockEffect(roomId);
    }

    /// <summary>
    /// 隐藏收藏的房间角标
    /// </summary>
    public void PlayRoomUnLock(int roomId)
    {
        var component = GetTipsComponentOrAdd<DlcIconComponent>();
        component.PlayNormalRoomUnLock(roomId);
    }
    
    /// <summary>
    /// Creates T if needed and forwards paramArray unchanged; T's own RefreshComponent decides what
    /// the array must hold. This is a way for a type that onEnter did not set up to enter tipsDic.
    /// </summary>
    public void RefreshComponent<T>(params object[] paramArray) where T:SceneTipsComponent
    {
        var component = GetTipsComponentOrAdd<T>();
        component.RefreshComponent(paramArray);
    }
    
    #region TipsComponent

    /// <summary>
    /// The as-cast cannot fail for a cached entry, because each instance is stored under the type
    /// it was created from.
    /// </summary>
    T GetTipsComponentOrAdd<T>()where T:SceneTipsComponent
    {
        var type = typeof(T);
        return GetTipsComponentOrAdd(type) as T;
    }

    /// <summary>
    /// Creates the component with its parameterless constructor, binds its template if one is
    /// registered, runs InitParam and caches it; later calls return the cached instance. A type
    /// without a template still gets a component, only without SetData. A type that is not a
    /// SceneTipsComponent leaves cs null, and the InitParam call then throws.
    /// </summary>
    SceneTipsComponent GetTipsComponentOrAdd(System.Type type)
    {
        if (!tipsDic.ContainsKey(type))
        {
            SceneTipsComponent cs = System.Activator.CreateInstance(type) as SceneTipsComponent;
            if (tipsTypeArray.ContainsKey(type))
            {
                cs.SetData(tipsTypeArray[type]);
            }
            cs.InitParam();
            tipsDic.Add(type,cs);
        }

        return tipsDic[type];
    }
    
    #endregion
    
    #region NodeUpgrade
    /// <summary>
    /// Before the UI is shown, visibility changes are dropped, not queued.
    /// </summary>
    public void SetBuildingLevelUpVisible(int groupId,bool visible)
    {
        if (!isShowAndInited) return;
        var building = GetTipsComponentOrAdd<BuildingLevelUpComponent>();
        building.SetVisible(groupId,visible);
    }

    public void PlayBuildingLevelUpIconEffect(int groupId)
    {
        if (!isShowAndInited) return;
        var building = GetTipsComponentOrAdd<BuildingLevelUpComponent>();
        // Touch is disabled and building input is blocked for the reward animation. Both are
        // restored only in the callback passed to PlayRewardAnim.
        GUIControl.setTouchEnabled(false, 30000);
        BuildingInputSystem.Instance.ForbidInput(true);
        building.PlayRewardAnim(groupId, () =>
        {
            GUIControl.setTouchEnabled(true, 30000);
            BuildingInputSystem.Instance.ForbidInput(false);
        });
    }

    public void RemoveBuildingLevelUp(int groupId)
    {
        if (!isShowAndInited) return;
        // tipsDic is checked first, so removing never creates the component.
        if (tipsDic.ContainsKey(typeof(BuildingLevelUpComponent)))
        {
            var building = GetTipsComponentOrAdd<BuildingLevelUpComponent>();
            building.RemoveBuildingUp(groupId);
        }
    }
    #endregion

    #region Decorate
    /// <summary>
    /// action goes to HideAllPopItems. If the component does not exist, nothing runs, and action is
    /// not invoked either.
    /// </summary>
    public void RemoveDecorate(System.Action action = null)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(DecorateTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<DecorateTipsComponent>();
            component.HideAllPopItems(action);
        }
    }
    /// <summary>
    /// Handler for ShowPointEffect. A null args is ignored, and any other non-bool value makes the
    /// cast throw. It toggles the parent containers of the decorate and task templates, so every
    /// sibling under those parents follows.
    /// </summary>
    private void OnShowOrHideDecorate(object args)
    {
        if (!isShowAndInited)
        {
            return;
        }
        if(args == null)
        {
            return;
        }
        bool isActive = (bool)args;
        if (tipsTypeArray.ContainsKey(typeof(DecorateTipsComponent)))
        {
            tipsTypeArray[typeof(DecorateTipsComponent)].transform.parent.gameObject.SetActive(isActive);
        }
        if (tipsTypeArray.ContainsKey(typeof(TaskTipsComponent)))
        {
            tipsTypeArray[typeof(TaskTipsComponent)].transform.parent.gameObject.SetActive(isActive);
        }
    }
    #endregion

    #region LTE
    /// <summary>
    /// LteTipsComponent's template is the lteItem; the component exists once onEnter or a caller
    /// (RefreshComponent) has created it.
    /// </summary>
    public void RemoveLte()
    {
        // Hides both LTE pop layers, each only if its component exists.
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(LteTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<LteTipsComponent>();
            component.HideAllPopItems();
        }
        if (tipsDic.ContainsKey(typeof(LteRewardTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<LteRewardTipsComponent>();
            component.HideAllPopItems();
        }
    }

    public void OnClickLteLockedRoom(int roomId)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(LteTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<LteTipsComponent>();
            component.OnClickRoomLocked(roomId);
        }
    }

    /// <summary>
    /// Returns Vector3.zero when the UI is hidden or no LTE component exists, so callers cannot
    /// tell that case apart from a real origin position.
    /// </summary>
    public Vector3 GetLteLayoutPos(int roomId)
    {
        if (!isShowAndInited) return Vector3.zero;
        if (tipsDic.ContainsKey(typeof(LteTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<LteTipsComponent>();
            return component.GetLayoutPos(roomId);
        }

        return Vector3.zero;
    }

    public void HideFbTip(int id)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(LteRewardTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<LteRewardTipsComponent>();
            component.RefreshComponent();
        }
    }

    public void ShowLteProsperityUp(int delta)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(LteTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<LteTipsComponent>();
            component.ShowProsperityUp(delta);
        }
    }
    #endregion
    #region othertips
    //开始任务
    public void StartTask()
    {
        // Hides every task-related pop group when guide mode starts. Each helper does nothing for
        // a component not yet created, except that HideAllTaskPop also deactivates every child
        // under the task template's parent, and HideDecorateTips always hides the decorate NPCs.
        HideAllTaskPop();
        HideAllBranchTaskPopItem();
        HideAllNormalRoomsLock();
        HideAllKlondikePop();
        HideAllAdventurePop();
        HidePersonalTips();
        HideDecorateTips();
        HideDinnerPartyTips();
        HideAllSubMapPop();
    }
    
    public void EndTask()
    {
        // Restores the tips: building tasks, klondike and branch task pops and the room lock
        // icons, plus decorate tips after a delay.
        onRefreshBuildingTask();
        Singleton<BuildNewControl>.Instance.KlondikePopItemShow();
        HGameC.player.npcBranch.RefreshBranchTaskTip();
        ShowAllNormalRoomsLock();
        // Decorate tips come back only in PalyState; in other states they stay hidden until a
        // later EndTask.
        if (Singleton<GameStateMachine>.Instance.CurrentState == HGame.StateType.PalyState)
        {
            ShowDecorateTips();
        }
    }
    
    public void HideAllTaskPop()
    {
        if (tipsDic.ContainsKey(typeof(TaskTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<TaskTipsComponent>();
            component.HideAllPopItems();
        }
        // Every child under the template's parent is deactivated, including the template itself,
        // once the null checks pass.
        if(_model.taskPopItem == null || _model.taskPopItem.transform == null 
                                      || _model.taskPopItem.transform.parent == null
                                      || _model.taskPopItem.transform.parent.transform == null)
        {
            return;
        }
        Transform tr = _model.taskPopItem.transform.parent.transform;
        int count = tr.childCount;
        for(int i = 0; i < count; i++)
        {
            tr.GetChild(i).gameObject.SetActive(false);
        }
    }
    
    public void HideAllKlondikePop()
    {
        if (tipsDic.ContainsKey(typeof(KlondikeTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<KlondikeTipsComponent>();
            component.HideAllPopItems();
        }
    }
    
    public void HideAllAdventurePop()
    {
        if (tipsDic.ContainsKey(typeof(AdventureTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<AdventureTipsComponent>();
            component.HideAllPopItems();
        }
    }
    
    public void HideAdventurePop(int id)
    {
        if (tipsDic.ContainsKey(typeof(AdventureTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<AdventureTipsComponent>();
            component.RemovePopItem(id);
            // Reordering is deferred through setTimeOut instead of running immediately.
            setTimeOut(CheckAdventureTipsOrder, 200);
        }
    }

    public void HideAllSubMapPop()
    {
        if (tipsDic.ContainsKey(typeof(SubMapTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<SubMapTipsComponent>();
            component.HideAllPopItems();
        }
    }

    /// <summary>
    /// Records whether the pending pop data was empty before refreshing. A null list counts as
    /// empty because the ?. comparison is false. Example: Count 2 gives bIsTaskEnd false, while
    /// null or 0 gives true, so the next TaskRefresh event refreshes again.
    /// </summary>
    public void onRefreshBuildingTask()
    {
        if(BuildingTaskUtil.GetTaskPopData()?.Count > 0)
        {
            bIsTaskEnd = false;
        }
        else
        {
            bIsTaskEnd = true;
        }
        BuildingTaskUtil.OnRefreshBuildingTask();
    }

    /// <summary>
    /// Runs one extra refresh after a refresh that found no pop data. The flag is then cleared even
    /// if this refresh set it again, so further TaskRefresh events do nothing until
    /// onRefreshBuildingTask is called from elsewhere.
    /// </summary>
    private void TaskRefresh()
    {
        if(bIsTaskEnd)
        {
            onRefreshBuildingTask();
            bIsTaskEnd=false;
        }
    }

    /// <summary>
    /// Returns null, not an empty list, when the task component does not exist.
    /// </summary>
    public List<TaskTipsData> GetAllTipsDatas()
    {
        if (tipsDic.ContainsKey(typeof(TaskTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<TaskTipsComponent>();
            return component.GetAllTaskTipsDatas();
        }

        return null;
    }

    #region BranchTask

    public void RemoveBranchTaskPopItem(int npcChapterId)
    {
        if (tipsDic.ContainsKey(typeof(BranchTaskTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<BranchTaskTipsComponent>();
            component.RemoveBranchTaskPopItem(npcChapterId);
        }
    }

    public void HideAllBranchTaskPopItem()
    {
        if (tipsDic.ContainsKey(typeof(BranchTaskTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<BranchTaskTipsComponent>();
            component.HideAllPopItems();
        }
    }
    #endregion

    void HideAllNormalRoomsLock()
    {
        if (tipsDic.ContainsKey(typeof(DlcIconComponent)))
        {
            var cs = GetTipsComponentOrAdd<DlcIconComponent>();
            cs.SetNormalRoomLockDisable();
        }
    }
    
    void ShowAllNormalRoomsLock()
    {
        if (tipsDic.ContainsKey(typeof(DlcIconComponent)))
        {
            var cs = GetTipsComponentOrAdd<DlcIconComponent>();
            cs.SetNormalRoomLockEnable();
        }
    }
    
    public void HidePersonalTips()
    {
        if (tipsDic.ContainsKey(typeof(PersonalTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<PersonalTipsComponent>();
            component.HideAllPopItems();
        }
    }

    /// <summary>
    /// Affects only an existing component. A call made before the component is created has no
    /// effect and is not remembered.
    /// </summary>
    public void SetComponentActive<T>(bool flag) where T:SceneTipsComponent
    {
        var type = typeof(T);
        if (tipsDic.ContainsKey(type))
        {
            tipsDic[type].ChangeActive(flag);
        }
    }
    #endregion

    public void CheckAdventureTipsOrder()
    {
        if (tipsDic.ContainsKey(typeof(AdventureTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<AdventureTipsComponent>();
            component.ReorderTips();
        }
    }

    public void CheckAdventureTipsTransparent()
    {
        if (tipsDic.ContainsKey(typeof(AdventureTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<AdventureTipsComponent>();
            component.CheckTransparent();
        }
    }

    #region Decorate
    /// <summary>
    /// The NPC visibility is turned off even when the component is absent.
    /// </summary>
    public void HideDecorateTips()
    {
        if (tipsDic.ContainsKey(typeof(DecorateTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<DecorateTipsComponent>();
            component.HideAllPopItems();
        }
        DecorateControl.Instance.SetNpcVisible(false);
    }

    /// <summary>
    /// Refresh and NPC visibility run together inside one delayed setTimeOut callback. If
    /// HideDecorateTips runs before the callback fires, the NPCs are still shown when it fires.
    /// </summary>
    void ShowDecorateTips()
    {
        setTimeOut(() =>
        {
            DecorateControl.Instance.RefreshDecorateTips(); 
            DecorateControl.Instance.SetNpcVisible(true);
        },500);
    }
    #endregion

    /// <summary>
    /// DinnerPartyTipsComponent is not among the onEnter types, so this acts only after
    /// RegisterTips, RefreshComponent or another creating call has added it.
    /// </summary>
    public void HideDinnerPartyTips()
    {
        if (tipsDic.ContainsKey(typeof(DinnerPartyTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<DinnerPartyTipsComponent>();
            component.HideAllPopItems();
        }
    }

    /// <summary>
    /// The NewTown methods from here on share one pattern: they are dropped when the UI is not
    /// shown and initialised, and they forward to NewTownTipsComponent only if it already exists,
    /// so none of them create it.
    /// </summary>
    public void RemoveNewTown()
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.HideAllPopItems();
        }
    }

    public void NewTownPlayLottery()
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.PlayLottery();
        }
    }

    public void NewTownCompleteLottery()
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.CompleteLottery();
        }
    }

    public void NewTownRefreshNext()
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.RefreshNext();
        }
    }

    public void NewTownShowUnlockEffect(int roomId, NewTownItemEntity entity, System.Action callback)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.NewTownShowUnlockEffect(roomId, entity, callback);
        }
    }

    public void NewTownShowGotCoinEffect(int roomId, System.Action callback = null)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.NewTownShowGotCoinEffect(roomId, callback);
        }
    }

    public void NewTownShowUpCoinEffect(int roomId, System.Action callback = null)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.NewTownShowUpCoinEffect(roomId, callback);
        }
    }

    public void OnClickNewTownLockedRoom(int roomId)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.OnClickRoomLocked(roomId);
        }
    }

    public void NewTownShowReward3StageMask()
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.ShowReward3StageMask();
        }
    }
    
    public void NewTownSetAllLottery(bool isBright, int time = 0)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.SetAllLottery(isBright, time);
        }
    }

    public void NewTownSetLottery(int roomId, bool isBright, bool isSelect)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.SetLottery(roomId, isBright, isSelect);
        }
    }
    
    public void NewTownShowLotteryResult(int roomId, System.Action callback = null)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.ShowLotteryResult(roomId, callback);
        }
    }
    
    public void NewTownStartShowLotteryResult(int roomId)
    {
        if (!isShowAndInited) return;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            component.StartShowLotteryResult(roomId);
        }
    }

    /// <summary>
    /// Vector3.zero is the fallback when the UI is hidden or the component is missing.
    /// </summary>
    public Vector3 NewTownGetRewardGoldPosition(int roomId)
    {
        if (!isShowAndInited) return Vector3.zero;
        if (tipsDic.ContainsKey(typeof(NewTownTipsComponent)))
        {
            var component = GetTipsComponentOrAdd<NewTownTipsComponent>();
            return component.GetRewardGoldPosition(roomId);
        }

        return Vector3.zero;
    }
}
