/*
 * Tracks the characters placed in the building scene and moves each one through three
 * dictionaries. New or reused entities wait in loadingNpcArray, live ones sit in m_npcs, and
 * removed ones stay in m_cacheNpcs for heroKeepTime seconds before they are destroyed.
 * InitCharater registers the per-frame OnUnpdate, which promotes loading entries, moves ids queued
 * by RemoveCharater into the cache, counts down and destroys expired cache entries, then updates
 * every live entity. LoadHero and LoadAdventureHero rebuild the scene from NPC status data, and
 * the TaskHeroJudge and EndTask methods attach building-task components to owners. Decorate NPCs
 * and pending hotfix ids are kept apart, and Destory undoes InitCharater's registrations.
 */
using Dlugin;
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;


/// <summary>
/// Pairs a removed entity with the seconds left before OnUnpdate destroys it. keepTime starts at
/// heroKeepTime (10) and drops by Time.deltaTime each frame.
/// </summary>
public class CacheCharaterEntity
{
    public CharaterEntity entity;
    public float keepTime;
    public CacheCharaterEntity(CharaterEntity entity)
    {
        this.entity = entity;
        this.keepTime = CharaterControl.heroKeepTime;
    }
}

public class CharaterControl : Singleton<CharaterControl>
{
    #region vars
    /// <summary>
    /// Handle from TimeDriver.setUpdate; -1 means not registered, and Destory clears it only when
    /// it is greater than 0.
    /// </summary>
    private int timeIndex = -1;
    /// <summary>
    /// Live entities keyed by npc id. This is the only collection whose entities get OnUpdate each
    /// frame, and most queries read it first.
    /// </summary>
    private Dictionary<int, CharaterEntity> m_npcs = new Dictionary<int, CharaterEntity>();
    private Dictionary<int, CacheCharaterEntity> m_cacheNpcs = new Dictionary<int, CacheCharaterEntity>();
    /// <summary>
    /// Reused twice per frame in OnUnpdate, first for ids queued by RemoveCharater and then for
    /// expired cache ids, and cleared after each use. LoadNpc takes an id back out if that npc is
    /// requested again before the next frame.
    /// </summary>
    private SList<int> waitingForRemoveNpcs = new SList<int>();
    private HeroEnity entity;
    private int[] dailyChallengeTipNpcIds = { };
    /// <summary>
    /// Entities created or pulled from the cache since the last update. OnUnpdate moves them into
    /// m_npcs, and lookups check this dictionary after m_npcs so a caller can reach an entity in
    /// the same frame it was requested.
    /// </summary>
    private Dictionary<int, CharaterEntity> loadingNpcArray = new Dictionary<int, CharaterEntity>();
    private int mainHeroId = 2;
    public const float heroKeepTime = 10f;
    /// <summary>
    /// Pending temporary outfit stored by cacheTmpCloth; checkTmpSkin applies it and clears it the
    /// next time an entity is added to m_npcs.
    /// </summary>
    private IntList tmpSkinId;
    /// <summary>
    /// Listener handles for the ZoneDaily and activity events; -1 means not registered.
    /// </summary>
    int _timeIndex1 = -1;
	int _timeIndex2 = -1;
    #endregion
    #region funcs
    private int[] m_heroIds;
    public int[] HeroIds
    {
        get
        {
            return m_heroIds;
        }
    }
    public Dictionary<int, CharaterEntity> npcDic
    {
        get
        {
            return m_npcs;
        }
    }
    /// <summary>
    /// Builds a new array of live ids on each call, in dictionary enumeration order; loading and
    /// cached ids are left out.
    /// </summary>
    public int[] NpcArray
    {
        get
        {
            int[] idArray = new int[m_npcs.Count];
            int index = 0;
            foreach (KeyValuePair<int, CharaterEntity> pair in m_npcs)
            {
                idArray[index++] = pair.Key;
            }
            return idArray;
        }
    }
    /// <summary>
    /// Must run before any load, because without the OnUnpdate registration loading entities never
    /// move into m_npcs and cached ones never expire.
    /// </summary>
    public void InitCharater()
    {
        HGameUI.buildSpeak.show();
        timeIndex = TimeDriver.instance.setUpdate(OnUnpdate);
        _timeIndex1 = HGameC.player.addListener(PlayerEvent.ZoneDaily, OnZoneDaily);
        _timeIndex2 = HGameC.player.addListener(PlayerChangeType.activity, OnActivityOpen);

    }
    public void LoadHero()
    {
        // Refreshes the hero id list so the IsHero checks below use the current data.
        m_heroIds = GGlobal.heroIds;

        BuildingInitDataNpcStatus npcStatus = Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(BuildingInitDataConfig.NPC_BEHAVIOR) as BuildingInitDataNpcStatus;
        // First pass: hides and queues every live npc that the status data no longer lists or
        // marks invisible. RemoveCharater only adds to waitingForRemoveNpcs, so m_npcs is not
        // changed while it is being enumerated.
        foreach (var npcKeyValuePair in m_npcs)
        {
            if (!npcStatus.npcStatusDic.ContainsKey(npcKeyValuePair.Key)
                || !npcStatus.npcStatusDic[npcKeyValuePair.Key].isVisible)
            {
                RemoveCharater(npcKeyValuePair.Key);
            }
        }

        foreach (var kv in npcStatus.npcStatusDic)
        {
            if (kv.Value.isVisible)
            {
                bool isMainHero = (Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(BuildingInitDataConfig.MAIN_NPC) as BuildingInitDataMainNpc).IsMainHero(kv.Key);

                // Returns the live, loading or cached instance, or starts a new load. For a live
                // npc it also cancels any removal still queued from earlier.
                var heroEnity = LoadNpc(kv.Key);

                var isHero = IsHero(kv.Key);
                // Heroes copy openAI into both CacheAI and AIStatus; CacheAI is what RevertNpcAI
                // and ChangeAllCharacterState(true) later restore.
                if (isHero)
                {
                    var charaterEntity = heroEnity as HeroEnity;
                    charaterEntity.SetMainHero(isMainHero);

                    (heroEnity as HeroEnity).CacheAI = kv.Value.openAI ? CharaterAIStatus.Start : CharaterAIStatus.Stop;
                    (heroEnity as HeroEnity).AIStatus = kv.Value.openAI ? CharaterAIStatus.Start : CharaterAIStatus.Stop;

                    charaterEntity.RefreshHeroRoom();
                }
                else
                {
                    // Non-hero npcs always have AI stopped, both now and when restored later.
                    heroEnity.CacheAI = CharaterAIStatus.Stop;
                    heroEnity.AIStatus = CharaterAIStatus.Stop;
                }

                // A hero with AI on skips the configured behavior, while a non-hero plays it
                // whenever behaviorId > 0. For example, a hero with openAI true and behaviorId 5
                // plays nothing, but an npc with behaviorId 5 force-plays behavior 5.
                if (isHero)
                {
                    if (!kv.Value.openAI && kv.Value.behaviorId > 0)
                    {
                        heroEnity.PlayBehavior(kv.Value.behaviorId, true);
                    }
                }
                else
                {
                    if (kv.Value.behaviorId > 0)
                    {
                        heroEnity.PlayBehavior(kv.Value.behaviorId, true);
                    }
                }

                heroEnity.SetVisible(true);

                // Adding here makes the entity live at once. When OnUnpdate later finds the same
                // instance under this key in loadingNpcArray, it neither adds nor destroys it.
                if (!m_npcs.ContainsKey(kv.Key))
                {
                    m_npcs.Add(kv.Key, heroEnity);
                    this.checkTmpSkin();
                }
            }
        }
        //开启循环对白
        StartNpcLoopBuildSpeak();

        // Task, daily-challenge and hall components are attached only in the plain building scene,
        // so they are skipped during a building task, DLC, adventure, limited event, dinner party
        // rooms, community visits and decoration preview.
        if (!Singleton<BuildingTaskActionController>.Instance.isInTask && !Singleton<DlcControl>.Instance.isInDlc
            && !Singleton<AdventureControl>.Instance.IsInAdventure && !Singleton<LteFbControl>.Instance.IsInLteFb&& !Singleton<DinnerPartyRoomControl>.Instance.IsInDinnerPartyRoomBuild && 
            !Singleton<DinnerPartyMergeRoomControl>.Instance.IsInDinnerPartyMergeRoomBuild && 
            !Singleton<CommunityControl>.Instance.IsInVisitRoom&& !Singleton<DecorateControl>.Instance.IsInPreviewScene)
        {
            TaskHeroJudge();
            AddDailyChallengeComponent();
            HGameC.player.adventure.CheckHallNpcComponent();
        }
    }

	/// <summary>
	/// Same rebuild as LoadHero but without the final task, daily-challenge and hall-component
	/// step; EnterAdventure uses it.
	/// </summary>
	public void LoadAdventureHero()
    {
        m_heroIds = GGlobal.heroIds;

        BuildingInitDataNpcStatus npcStatus = Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(BuildingInitDataConfig.NPC_BEHAVIOR) as BuildingInitDataNpcStatus;
        foreach (var npcKeyValuePair in m_npcs)
        {
            if (!npcStatus.npcStatusDic.ContainsKey(npcKeyValuePair.Key)
                || !npcStatus.npcStatusDic[npcKeyValuePair.Key].isVisible)
            {
                RemoveCharater(npcKeyValuePair.Key);
            }
        }

        foreach (var kv in npcStatus.npcStatusDic)
        {
            if (kv.Value.isVisible)
            {
                bool isMainHero = (Singleton<BuildingInitDataController>.Instance.GetBuildingInitDataByType(BuildingInitDataConfig.MAIN_NPC) as BuildingInitDataMainNpc).IsMainHero(kv.Key);

                var heroEnity = LoadNpc(kv.Key);

                var isHero = IsHero(kv.Key);
                if (isHero)
                {
                    var charaterEntity = heroEnity as HeroEnity;
                    charaterEntity.SetMainHero(isMainHero);

                    (heroEnity as HeroEnity).CacheAI = kv.Value.openAI ? CharaterAIStatus.Start : CharaterAIStatus.Stop;
                    (heroEnity as HeroEnity).AIStatus = kv.Value.openAI ? CharaterAIStatus.Start : CharaterAIStatus.Stop;

                    charaterEntity.RefreshHeroRoom();
                }
                else
                {
                    heroEnity.CacheAI = CharaterAIStatus.Stop;
                    heroEnity.AIStatus = CharaterAIStatus.Stop;
                }

                if (isHero)
                {
                    if (!kv.Value.openAI && kv.Value.behaviorId > 0)
                    {
                        heroEnity.PlayBehavior(kv.Value.behaviorId, true);
                    }
                }
                else
                {
                    if (kv.Value.behaviorId > 0)
                    {
                        heroEnity.PlayBehavior(kv.Value.behaviorId, true);
                    }
                }

                heroEnity.SetVisible(true);

                if (!m_npcs.ContainsKey(kv.Key))
                {
                    m_npcs.Add(kv.Key, heroEnity);
                    this.checkTmpSkin();
                }
            }
        }
        //开启循环对白
        StartNpcLoopBuildSpeak();
    }

    void OnZoneDaily()
    {
        AddDailyChallengeComponent();
    }

    /// <summary>
    /// args is unboxed as int, and only the daily-challenge free-times activity triggers a refresh.
    /// </summary>
    void OnActivityOpen(object args)
    {
        if ((int)args == ActivityType.DailyChallengeActivityFreeTimes)
        {
            AddDailyChallengeComponent();
        }
    }

    /// <summary>
    /// Returns the live instance if there is one, otherwise a new HeroEnity or CharaterEntity. It
    /// neither loads assets nor registers the new entity anywhere.
    /// </summary>
    private CharaterEntity CreateNpc(int npcId, out bool isNew)
    {
        if (m_npcs.ContainsKey(npcId))
        {
            isNew = false;
            return m_npcs[npcId];
        }
        isNew = true;
        if (IsHero(npcId))
        {
            return new HeroEnity(npcId);
        }
        else
        {
            return new CharaterEntity(npcId);
        }
    }

    public void RefreshBuildTaskInitData(int taskId, int taskIndex)
    {
        // Passes taskIndex minus one, so for example taskIndex 3 reaches the controller as 2.
        Singleton<BuildingInitDataController>.Instance.RefreshBuildingInitData(taskId, taskIndex - 1);
    }

    /// <summary>
    /// Loads the npc first if it is not live, so GetNpcEntityById then finds it in m_npcs or
    /// loadingNpcArray and the behavior can play in the same frame.
    /// </summary>
    public void PlayBehavior(int characterId,int behaviorId,bool isForce)
    {
        if (!m_npcs.ContainsKey(characterId))
        {
            LoadNpc(characterId);
        }
        Debug.Log("play behavior : " + characterId + "  behaviorId:" + behaviorId);
        GetNpcEntityById(characterId).PlayBehavior(behaviorId, isForce);
    }

    /// <summary>
    /// Checks live, then loading, then cache, then creates a new entity. Any path other than live
    /// leaves the entity in loadingNpcArray until the next OnUnpdate promotes it.
    /// </summary>
    private CharaterEntity LoadNpc(int npcId)
    {
        if (m_npcs.ContainsKey(npcId))
        {
            // Cancels a pending removal. RemoveCharater already hid the entity, so visibility is
            // restored by the caller, as LoadHero does with SetVisible(true).
            if (waitingForRemoveNpcs.contains(npcId))
            {
                waitingForRemoveNpcs.removeObj(npcId);
            }
            return m_npcs[npcId];
        }
        //移除延迟失败了，本身正在缓存
        else if (loadingNpcArray.ContainsKey(npcId))
        {
            return loadingNpcArray[npcId];
        }
        //走缓存
        else if (m_cacheNpcs.ContainsKey(npcId))
        {
            // A cached entity goes back to the loading list with AI stopped and becomes live again
            // on the next update.
            loadingNpcArray.Add(npcId, m_cacheNpcs[npcId].entity);
            m_cacheNpcs.Remove(npcId);

            loadingNpcArray[npcId].AIStatus = CharaterAIStatus.Stop;

            return loadingNpcArray[npcId];
        }
        else
        {
            CharaterEntity entity = null;
            if (IsHero(npcId))
            {
                entity = new HeroEnity(npcId);
                // A hero created during a building task starts with AI stopped.
                if (Singleton<BuildingTaskActionController>.Instance.isInTask)
                {
                    entity.AIStatus = CharaterAIStatus.Stop;
                }
            }
            else
            {
                entity = new NpcEntity(npcId);
            }
            // Registering right after LoadAsset makes repeated calls for this id return this same
            // instance.
            entity.LoadAsset();

            loadingNpcArray.Add(npcId, entity);
            return entity;
        }
    }

    /// <summary>
    /// Stores the list reference itself; checkTmpSkin later clears that same list object.
    /// </summary>
    public void cacheTmpCloth(IntList skinId)
    {
        this.tmpSkinId = skinId;
    }

    /// <summary>
    /// 检验一下有没有临时换装
    /// </summary>
    void checkTmpSkin()
    {
        // Applies the outfit once, and then clears and drops it so later entries into m_npcs do
        // not apply it again.
        if (this.tmpSkinId != null)
        {
            //让使用者同时卸掉该衣柜的管理器
            HGameC.player.wardrobe.beforeChangeTmpCloth();
            HGameC.player.wardrobe.refreshEquipItem(this.tmpSkinId);
            this.tmpSkinId.clear();
            this.tmpSkinId = null;

        }
    }

    /// <summary>
    /// Scans accepted-task keys from last to first, skipping the map's free-value slots. It stops
    /// at the first task whose current owner matches this hero, or at the first task with an
    /// out-of-range index, which is logged.
    /// </summary>
    private void TaskHeroJudge(CharaterEntity heroEnity)
    {
        BuildingPartData bData = HGameC.player.building.getHPartData(); ;
        int[] keys = bData.acceptTasks.getKeys();
        int freeValue = bData.acceptTasks.getFreeValue();
        for (int i = keys.Length - 1; i >= 0; i--)
        {
            int buildingId = keys[i];

            if (buildingId == freeValue)
            {
                continue;
            }

            GBuildingTaskConfig taskConfig = GBuildingTaskConfig.getG(buildingId);
            int lastTaskIndex = bData.acceptTasks.get(taskConfig.id);
            if (lastTaskIndex >= taskConfig.owners.Length || lastTaskIndex >= taskConfig.buildingID2s.Length)
            {
                Debug.LogError("对应的owner字段，填写错误，任务id ：" + taskConfig.id);
                return;
            }
            TaskOwnerUnit ownerUint = taskConfig.owners[lastTaskIndex];
            if (ownerUint.key == 2 && heroEnity.HeroId == ownerUint.value)
            {
                CharaterBuildTaskComponent taskComponent = ComponentFactory.AddComponent<CharaterBuildTaskComponent>(heroEnity);
                taskComponent.BuildingTaskConfig = taskConfig;
                return;
            }
        }
    }

    /// <summary>
    /// For each accepted task that belongs to the current map, makes sure its owner has a task
    /// component holding the lowest task id. With no accepted tasks it falls back to EndTask.
    /// </summary>
    public void TaskHeroJudge()
    {
        BuildingPartData bData = HGameC.player.building.getHPartData(); ;
        if (bData.acceptTasks.Count > 0)
        {
            int[] keys = bData.acceptTasks.getKeys();
            int freeValue = bData.acceptTasks.getFreeValue();
            for (int i = keys.Length - 1; i >= 0; i--)
            {
                int buildingId = keys[i];

                if (buildingId == freeValue)
                {
                    continue;
                }

                GBuildingTaskConfig taskConfig = GBuildingTaskConfig.getG(buildingId);

                // In a sub map only tasks for that sub map count; otherwise only tasks with
                // subMapId 0 or 1 count.
                if (Singleton<SubMapControl>.Instance.IsInSubMap)
                {
                    if (taskConfig.subMapId != Singleton<SubMapControl>.Instance.MainConfig.id)
                    {
                        continue;
                    }
                }
                else
                {
                    if (taskConfig.subMapId != 0 && taskConfig.subMapId != 1)
                    {
                        continue;
                    }
                }

                int lastTaskIndex = bData.acceptTasks.get(taskConfig.id);
                // An index past owners or buildingID2s aborts the whole scan, so later keys are
                // not processed.
                if (lastTaskIndex >= taskConfig.owners.Length || lastTaskIndex >= taskConfig.buildingID2s.Length)
                {
                    Ctrl.errorLog("对应的owner字段，填写错误，任务id ：" + taskConfig.id);
                    return;
                }
                TaskOwnerUnit ownerUint = taskConfig.owners[lastTaskIndex];
                // Only owner entries whose key is 2 are resolved to an entity via
                // GetNpcEntityById.
                if (ownerUint.key == 2)
                {
                    CharaterEntity entity = GetNpcEntityById(ownerUint.value);
                    if (entity != null)
                    {
                        var taskComps = entity.GetComponentByType<CharaterBuildTaskComponent>();
                        if (entity.GetComponentByType<CharaterBuildTaskComponent>().Count == 0)
                        {
                            CharaterBuildTaskComponent taskComponent = ComponentFactory.AddComponent<CharaterBuildTaskComponent>(entity);
                            taskComponent.BuildingTaskConfig = taskConfig;
                        }
                        else
                        {
                            // Components with a config keep the smaller task id. For example, a
                            // component holding task 120 switches to task 105 but keeps 120
                            // against task 130. Components with a null config, as set by EndTask,
                            // do not count, so a new component is added beside them.
                            bool hasComponent = false;
                            for (int index = 0; index < taskComps.Count; index++)
                            {
                                var taskComp = taskComps[index] as CharaterBuildTaskComponent;
                                if (taskComp.BuildingTaskConfig != null)
                                {
                                    hasComponent = true;
                                    if (taskConfig.id < taskComp.BuildingTaskConfig.id)
                                    {
                                        taskComp.BuildingTaskConfig = taskConfig;
                                    }
                                    taskComp.SetPopItemActive();
                                }
                            }

                            if (!hasComponent)
                            {
                                CharaterBuildTaskComponent taskComponent = ComponentFactory.AddComponent<CharaterBuildTaskComponent>(entity);
                                taskComponent.BuildingTaskConfig = taskConfig;
                            }
                        }
                    }
                    else
                    {
                        Ctrl.log("所配置的英雄不在场景中 ：" + taskConfig.id);
                    }
                }
            }
        }
        else
        {

            EndTask();
        }
    }

    /// <summary>
    /// For each taskEndHero entry with no stored "taskend_tipstate" keep string, gives that live
    /// npc a task component with no config.
    /// </summary>
    public void EndTask()
    {
        int len = GGlobal.taskEndHero.Length;
        for (int i = 0; i < len; ++i)
        {
            var npcID = GGlobal.taskEndHero[i].key;
            var hero = ((Player)HGameC.player);
            //上次任务完成，做过情感化拦截。
            string lastKeepString = hero.system.getKeepString("taskend_tipstate" + npcID);
            if (string.IsNullOrEmpty(lastKeepString))
            {
                SetComponent(GetNpcEntityById(GGlobal.taskEndHero[i].key));
            }
        }
    }

    /// <summary>
    /// Adds a config-less task component if there is none; otherwise clears the config on every
    /// existing component and refreshes its pop item.
    /// </summary>
    private void SetComponent(CharaterEntity character)
    {
        if (character == null)
        {
            return;
        }
        var taskComps = character.GetComponentByType<CharaterBuildTaskComponent>();
        if (character.GetComponentByType<CharaterBuildTaskComponent>().Count == 0)
        {
            CharaterBuildTaskComponent taskComponent = ComponentFactory.AddComponent<CharaterBuildTaskComponent>(character);
            taskComponent.BuildingTaskConfig = null;
        }
        else
        {
            for (int index = 0; index < taskComps.Count; index++)
            {
                var taskComp = taskComps[index] as CharaterBuildTaskComponent;
                taskComp.BuildingTaskConfig = null;
                taskComp.SetPopItemActive();
            }
        }
    }

    public void AddDailyChallengeComponent()
    {
        // Resets free times only when the player can join the daily-challenge activity.
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(ActivityType.DailyChallengeActivityFreeTimes))
            return;
        HGameC.player.dailyChallenge.RestFreeTimes();
    }

    /// <summary>
    /// Hides the entity, destroys its AI system and queues the id. The entity stays in m_npcs until
    /// the next update, so lookups still find it, while CanChangeCharacter already excludes it.
    /// </summary>
    public void RemoveCharater(int npcId)
    {
        if (m_npcs.ContainsKey(npcId) && m_npcs[npcId] != null)
        {
            m_npcs[npcId].SetVisible(false);

            if (m_npcs[npcId].aISystem != null)
            {
                m_npcs[npcId].aISystem.Destory();
            }

            waitingForRemoveNpcs.add(npcId);
        }
    }

    /// <summary>
    /// RemoveCharater only queues ids, so m_npcs is not modified while it is being enumerated.
    /// </summary>
    public void RemoveAllCharacter()
    {
        foreach (var pair in m_npcs)
        {
            RemoveCharater(pair.Key);
        }

    }

    /// <summary>
    /// Unregisters each handle that is still set, then destroys every entity in all three
    /// collections and hides the speech UI.
    /// </summary>
    public void Destory()
    {
        if (timeIndex > 0)
        {
            TimeDriver.instance.clearUpdate(timeIndex);
            timeIndex = -1;
        }
        if (_timeIndex1 > 0)
        {
            HGameC.player.removeListener(PlayerEvent.ZoneDaily,_timeIndex1);
            _timeIndex1 = -1;
        }
        if (_timeIndex2 > 0)
		{
			HGameC.player.removeListener(PlayerChangeType.activity,_timeIndex2);
			_timeIndex2 = -1;
		}
        // Live, cached and loading entities are destroyed. A loading entity that is also live is
        // destroyed only once.
        foreach (var pair in loadingNpcArray)
        {
            CharaterEntity live;
            if (!m_npcs.TryGetValue(pair.Key, out live) || live != pair.Value)
            {
                pair.Value.OnDestory();
            }
        }
        foreach (var pair in m_npcs)
        {
            pair.Value.OnDestory();
        }
        foreach (var pair in m_cacheNpcs)
        {
            pair.Value.entity.OnDestory();
        }
        // The collections are cleared only after every entity has been destroyed.
        loadingNpcArray.Clear();
        waitingForRemoveNpcs.clear();
        m_cacheNpcs.Clear();
        m_npcs.Clear();
        HGameUI.buildSpeak.hide();
    }

    /// <summary>
    /// The order matters. Loading entries are promoted first, ids queued this frame are moved to
    /// the cache, the cache countdown then includes the entries just added, expired entries are
    /// destroyed, and only the remaining live entities are updated.
    /// </summary>
    private void OnUnpdate()
    {
        foreach (var pair in loadingNpcArray)
        {
            if (!m_npcs.ContainsKey(pair.Key))
            {
                m_npcs.Add(pair.Key, pair.Value);
                this.checkTmpSkin();
            }
            else if (m_npcs[pair.Key] != pair.Value)
            {
                pair.Value.OnDestory();
            }
        }
        loadingNpcArray.Clear();

        foreach (int npcId in waitingForRemoveNpcs)
        {
            if (m_npcs.ContainsKey(npcId))
            {
                m_cacheNpcs.Add(npcId, new CacheCharaterEntity(m_npcs[npcId]));
                m_npcs.Remove(npcId);
            }
        }
        waitingForRemoveNpcs.clear();

        foreach (var pair in m_cacheNpcs)
        {
            // At 60 frames per second, a 10-second keepTime runs out after about 600 frames.
            pair.Value.keepTime -= Time.deltaTime;
            if (pair.Value.keepTime <= 0)
            {
                waitingForRemoveNpcs.add(pair.Key);
            }
        }
        // Expired ids are collected first and removed afterwards, because a Dictionary cannot be
        // modified while it is being enumerated.
        foreach (int npcId in waitingForRemoveNpcs)
        {
            m_cacheNpcs[npcId].entity.OnDestory();
            m_cacheNpcs.Remove(npcId);
        }
        waitingForRemoveNpcs.clear();

        foreach (var pair in m_npcs)
        {
            pair.Value.OnUpdate();
        }
    }
    /// <summary>
    /// 获取entity
    /// </summary>
    public CharaterEntity GetNpcEntityById(int entityId, bool isForce = false)
    {
        if (m_npcs.ContainsKey(entityId))
        {
            return m_npcs[entityId];
        }
        else if (loadingNpcArray.ContainsKey(entityId))
        {
            return loadingNpcArray[entityId];
        }
        else if (isForce)
        {
            return LoadNpc(entityId);
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// True for live or loading entities; cached ones count as absent.
    /// </summary>
    public bool containsNpcEntity(int entityId)
    {
        if (m_npcs.ContainsKey(entityId))
        {
            return true;
        }
        else if (loadingNpcArray.ContainsKey(entityId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Fills m_heroIds lazily and then does a linear scan.
    /// </summary>
    public bool IsHero(int npcId)
    {
        if (m_heroIds == null)
        {
            m_heroIds = GGlobal.heroIds;
        }

        for (int i = 0; i < m_heroIds.Length; i++)
        {
            if (m_heroIds[i] == npcId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Changes only AIStatus and leaves CacheAI alone, so RevertNpcAI can restore the earlier
    /// state.
    /// </summary>
    public void SetNpcAIStatus(CharaterAIStatus aIStatus)
    {

        foreach (KeyValuePair<int, CharaterEntity> pair in m_npcs)
        {
            pair.Value.AIStatus = aIStatus;
        }
    }

    public void RevertNpcAI()
    {
        foreach (KeyValuePair<int, CharaterEntity> pair in m_npcs)
        {
            pair.Value.AIStatus = pair.Value.CacheAI;
        }
    }

    /// <summary>
    /// Applies to live and loading entities; true restores each CacheAI and false stops AI. Cached
    /// entities are not touched.
    /// </summary>
    public void ChangeAllCharacterState(bool isActive)
    {
        foreach (var pair in m_npcs)
        {
            pair.Value.SetVisible(isActive, false);
            pair.Value.AIStatus = isActive ? pair.Value.CacheAI : CharaterAIStatus.Stop;
        }

        foreach (var pair in loadingNpcArray)
        {
            pair.Value.SetVisible(isActive, false);
            pair.Value.AIStatus = isActive ? pair.Value.CacheAI : CharaterAIStatus.Stop;
        }
    }

    public void SetCacheVisible()
    {
        foreach (var pair in m_npcs)
        {
            pair.Value.SetCacheVisible();
        }
        foreach (var pair in loadingNpcArray)
        {
            pair.Value.SetCacheVisible();
        }
    }

    /// <summary>
    /// Affects only live npcs; an id that is still loading or cached is ignored.
    /// </summary>
    public void SetCharaterVisible(int npcId, bool visible)
    {
        if (!m_npcs.ContainsKey(npcId))
        {
            return;
        }
        m_npcs[npcId].SetVisible(visible, false);
    }

    /// <summary>
    /// Gives every live hero the same current task room id.
    /// </summary>
    public void RefreshCharaterAIRoomId()
    {
        int currentRoomId = HGameC.player.building.GetCurrentTaskRoom();
        foreach (var pair in m_npcs)
        {
            if (pair.Value is HeroEnity)
            {
                (pair.Value as HeroEnity).currentRoomId = currentRoomId;
            }
        }
    }

    /// <summary>
    /// Entering and leaving DLC both rebuild through LoadHero, whose final guard reads
    /// DlcControl.isInDlc to decide whether task components are attached.
    /// </summary>
    public void EnterDlc(int roomId)
    {
        LoadHero();
    }

    public void QuitDlc()
    {
        LoadHero();
    }

    public void EnterAdventure()
    {
        LoadAdventureHero();
    }

    public void QuitAdventure()
    {
        LoadHero();
    }

    /// <summary>
    /// 开启循环对白
    /// </summary>
    public void StartNpcLoopBuildSpeak()
    {
        GBuildingSpeakConfig config = GBuildingSpeakConfig.getG(GGlobal.loopBuildSpeakId);

        int resultTime = 0;
        int resultInterval = GGlobal.loopBuildSpeakTime + (int)(config.keepTime * 1000);

        foreach (var pair in npcDic)
        {
            if (pair.Value.AIStatus == CharaterAIStatus.Stop)
            {
                resultTime++;
            }
        }

        if (resultTime > 1)
        {
            resultInterval *= resultTime;
            resultTime = 0;
            foreach (var pair in npcDic)
            {
                if (pair.Value.AIStatus == CharaterAIStatus.Stop && pair.Value.Visible)
                {
                    GNPCBehaviorConfig gNPCBehaviorConfig = GNPCBehaviorConfig.getG(GetNpcEntityById(pair.Key).StartBehaviorId, 0);
                    if(gNPCBehaviorConfig !=null && gNPCBehaviorConfig.speakIds.Length > 0)
                    {
                        resultInterval += gNPCBehaviorConfig.keepTime;
                        pair.Value.setLoopSpeakIds(gNPCBehaviorConfig.speakIds, resultInterval, resultInterval);
                    }
                    resultTime++;
                }
            }
        }
    }

    /// <summary>
    /// 是否能开启循环对白
    /// </summary>
    public bool CanLoopBuildSpeak()
    {
        int resultTime = 0;
        foreach (var pair in npcDic)
        {
            if (pair.Value.AIStatus == CharaterAIStatus.Stop)
            {
                resultTime++;
            }
        }
        return resultTime > 0;
    }

    /// <summary>
    /// Always creates a new entity. Dictionary.Add throws if the id is already in loadingNpcArray,
    /// and if the id is already live, OnUnpdate destroys this new instance.
    /// </summary>
    public void CreateNpcEntity(int npcId, Action callback)
    {
        CharaterEntity entity = null;
        if (IsHero(npcId))
        {
            entity = new HeroEnity(npcId);
        }
        else
        {
            entity = new NpcEntity(npcId);
        }
        
        entity.assetLoadComplete = callback;
        entity.LoadAsset();

        loadingNpcArray.Add(npcId, entity);
    }

    public bool CanChangeCharacter()
    {
        if (m_heroIds == null || m_heroIds.Length == 0)
        {
            return false;
        }

        for (int i=0;i< m_heroIds.Length; i++)
        {
            int id = m_heroIds[i];
            if (m_npcs.ContainsKey(id) && !waitingForRemoveNpcs.contains(id))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Decorate npcs live outside the live, loading and cache cycle, and OnUnpdate does not visit
    /// them.
    /// </summary>
    private Dictionary<int, DecorateNpcEntity> decorateNpcDic = new Dictionary<int, DecorateNpcEntity>();
    /// <summary>
    /// Bundle hotfix ids still pending; onDelayHotfixEnd fires its callback when the last one ends.
    /// </summary>
    private List<int> _hotfixIds = new List<int>();
    /// <summary>
    /// Returns null once the count exceeds decorateNpcMax. With a max of 5, a sixth npc can still
    /// be created at count 5, but at count 6 requests get null. Each callback is deferred with
    /// callLater after its asset-load event.
    /// </summary>
    public DecorateNpcEntity GetDecorateNpcById(int npcId,Action<DecorateNpcEntity> callback = null)
    {
        if(decorateNpcDic.Count > GGlobal.decorateNpcMax)
        {
            return null;
        }
        DecorateNpcEntity npcEntity = null;
        if(decorateNpcDic.TryGetValue(npcId, out npcEntity))
        {
            npcEntity.assetLoadComplete += () => {
                TimeDriver.instance.callLater(() => {
                    callback?.Invoke(npcEntity);
                });
            };
        }
        else
        {
            npcEntity = new DecorateNpcEntity(npcId);
            npcEntity.assetLoadComplete += () => {
                TimeDriver.instance.callLater(() => {
                    callback?.Invoke(npcEntity);
                });
            };
            npcEntity.LoadAsset();
            decorateNpcDic.Add(npcId, npcEntity);
            return npcEntity;
        }
        return npcEntity;
    }

    /// <summary>
    /// The callback runs even when the id is not present.
    /// </summary>
    public void RemoveDecorateNpcById(int npcId, Action callback = null)
    {
        DecorateNpcEntity npcEntity;
        if(decorateNpcDic.TryGetValue(npcId, out npcEntity))
        {
            decorateNpcDic.Remove(npcId);
            npcEntity.Destroy();
        }
        callback?.Invoke();
    }

    public void RemoveAllDecorateNpc(Action callback = null)
    {
        // Iterates over a copy of the keys because RemoveDecorateNpcById removes entries from the
        // dictionary.
        foreach (var npcId in new List<int>(decorateNpcDic.Keys))
        {
            RemoveDecorateNpcById(npcId);
        }
        callback?.Invoke();
    }

    public void SetDecorateNpcVisible(bool isVisible)
    {
        foreach (var item in decorateNpcDic)
        {
            item.Value.SetVisible(isVisible, false);
        }
    }

    public bool HasDecorateNpc()
    {
        return decorateNpcDic.Count > 0;
    }

    public bool HasDecorateNpcById(int id)
    {
        return decorateNpcDic.ContainsKey(id);
    }

    public void HotfixSkinBundle(int bundleHotfixInfoID)
    {
        if (!_hotfixIds.Contains(bundleHotfixInfoID))
        {
            _hotfixIds.Add(bundleHotfixInfoID);
        }
    }

    /// <summary>
    /// Ignores ids that are not pending and fires the callback only when the last one is removed.
    /// For example, with {7, 9} pending, ending 7 does nothing and ending 9 invokes the callback.
    /// </summary>
    public void onDelayHotfixEnd(int bundleHotfixInfoID, Action callBack = null)
    {
        if (_hotfixIds.Contains(bundleHotfixInfoID))
        {
            _hotfixIds.Remove(bundleHotfixInfoID);
            if (_hotfixIds.Count <= 0)
            {
                callBack?.Invoke();
            }
        }
    }
    #endregion
}
