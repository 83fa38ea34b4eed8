/*
 * Represents the hero character, whose room, position and behavior come from an AICharaterDecision
 * and whose look is managed by a HeroSkinEntity. SetBirthPosition picks the room from DLC,
 * adventure or the player's current task room, creates the decision object on first use and hands
 * off to RefreshHeroRoom. RefreshHeroRoom asks the decision for a behavior and places the hero
 * using the behavior or building config. The same decision object is passed to AISystem in
 * SetAIComponent, and the currentRoomId setter keeps it in step with the room.
 * PlayBuildItemBehavior and StartPlayBehavior share three tracking fields that keep the same
 * building item behavior from being restarted.
 */
using ShineEngine;
using UnityEngine;

public class HeroEnity : CharaterEntity
{
    /// <summary>
    /// Setting an unchanged value does nothing; a new value is forwarded to the decision object
    /// once it exists.
    /// </summary>
    public int currentRoomId
    {
        get { return m_currentRoomId; }
        set
        {
            if (m_currentRoomId == value)
            {
                return;
            }
            m_currentRoomId = value;

            if (m_decisionBase != null)
            {
                m_decisionBase.SetCurrentRoomId(m_currentRoomId);
            }
        }
    }

    /// <summary>
    /// Timer handle from TimeDriver; -1 means none, and ClearTick clears it only when it is above
    /// 0.
    /// </summary>
    private int timeIndex = -1;
    private HeroSkinEntity skinEntity;
    private int mainBehaviorIndex = -1;
    private AICharaterDecision m_decisionBase;
    private int m_currentRoomId;

    /// <summary>
    /// buildId, buildIndex and user_behaviorId record the last building item behavior requested
    /// through PlayBuildItemBehavior; -1 in each means nothing is tracked.
    /// </summary>
    private int buildId;
    private int buildIndex;
    private int user_behaviorId;


    public HeroEnity(int npcId, Vector3 startPos, Vector3 rotate) : base(npcId, startPos, rotate)
    {
        this.skinEntity = new HeroSkinEntity(m_charaterConfig.id, this);
    }
    public HeroEnity(int npcId) : base(npcId)
    {
        this.skinEntity = new HeroSkinEntity(m_charaterConfig.id, this);
        // A special skin resource replaces the model path outright; without one, the default skin
        // is set up and loaded.
        string specialResPath = skinEntity.GetSpecialSkin();
        if (!string.IsNullOrEmpty(specialResPath))
        {
            SetResPath(specialResPath);
        }
        else
        {
            skinEntity.InitDefaultSkin();
            skinEntity.LoadSkin();
        }
        
    }






    #region 设置主角色

    public void SetMainHero(bool isMainHero)
    {
    }

    #endregion

    #region 出生点
    protected override void SetBirthPosition()
    {
        // Precedence is DLC, then adventure, then the player's current task room.
        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            currentRoomId = Singleton<DlcControl>.Instance.currentDlcBuildConfig.buildId;
        }
        // 冒险中
        else if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            currentRoomId = Singleton<AdventureControl>.Instance.CurrentAdventureMainConfig.buildId;
        }
        else
        {
            currentRoomId = HGameC.player.building.GetCurrentTaskRoom();
        }
       
        // Created only once, so repeat calls through RefreshHeroRoom() keep the same decision
        // object.
        if (m_decisionBase == null)
        {
            m_decisionBase = new AICharaterDecision();
            m_decisionBase.SetCharaterEntity(this);
        }

        RefreshHeroRoom(currentRoomId);
    }

    public void RefreshHeroRoom()
    {
        SetBirthPosition();
    }

    public void RefreshHeroRoom(int roomId)
    {
        currentRoomId = roomId;

        // m_decisionBase is created in SetBirthPosition, so this overload relies on that having
        // run first. The room is pushed explicitly because the setter skips unchanged values.
        m_decisionBase.SetCurrentRoomId(currentRoomId);
        int behaviorId = m_decisionBase.Decision();
        // A negative behavior id means the hero has nothing to do in this room, and the hero is
        // marked hidden through cacheVisible.
        if (behaviorId < 0)
        {
            cacheVisible = false;
            return;
        }

        cacheVisible = true;

        var buildCfg = GBuildingMainConfig.getG(currentRoomId);
        // 播放玩家自定义位置行为
        GNPCBehaviorConfig behaviorConfig = GNPCBehaviorConfig.getG(behaviorId);
        // A behavior with a three-value position fixes the hero's place; rotation is taken only
        // when it also has three values, otherwise the previous m_rotate stays.
        if (behaviorConfig != null && behaviorConfig.position.Length == 3)
        {
            m_targetPos = new Vector3(behaviorConfig.position[0],
                                behaviorConfig.position[1], behaviorConfig.position[2]);
            if (behaviorConfig.rotate.Length == 3)
            {
                m_rotate = new Vector3(behaviorConfig.rotate[0],
                                behaviorConfig.rotate[1], behaviorConfig.rotate[2]);
            }
            // 不需要AI，直接设置 NPC 的位置和朝向
            RefreshPosition(m_targetPos, m_rotate);
            PlayAnimation(behaviorId, true, true);
        }
        else
        {
            if (buildCfg.behaviorPosition.Length != 0)
            {
                // Otherwise one of the building's behavior positions is picked at random with an
                // exclusive upper bound, e.g. 4 entries give index 0 to 3, and the rotation is
                // left unchanged.
                int index = Random.Range(0, buildCfg.behaviorPosition.Length);
                float[] pos = buildCfg.behaviorPosition[index];
                m_targetPos = new Vector3(pos[0], pos[1], pos[2]);
                RefreshPosition(m_targetPos, m_rotate);
            }
        }
    }
    #endregion

    #region 新AI组件
    /// <summary>
    /// 初化AI加载
    /// </summary>
    protected override void SetAIComponent()
    {
        AICharaterDataParse behaviorParse = new AICharaterDataParse();
        behaviorParse.SetCharaterEntity(this);

        m_aISystem = Singleton<AISystem>.Instance.CreateAI(AISystem.AIType.Charater, charaterConfig.id, behaviorParse, m_decisionBase);
        m_aISystem.SetGameObject(gameObject);
        m_aISystem.SetCompleteAIAction(OnAIComplete);
    }
    #endregion

    private void ClearTick()
    {
        // Handles of 0 or below are treated as unset.
        if (timeIndex > 0)
            TimeDriver.instance.clearTimeOut(timeIndex);

        timeIndex = -1;
    }

    public void PlayBuildItemBehavior(int roomId, int buildId,int buildIndex, int behaviorId)
    {
        if (AIStatus == CharaterAIStatus.Stop)
        {
            return;
        }

        // If the AI has moved to another behavior, the tracking is reset so the same item can be
        // played again.
        if (aISystem.currentBehaviorId != behaviorId)
        {
            this.buildId = -1;
            this.buildIndex = -1;
            user_behaviorId = -1;
        }

        // Example: with build 3, index 1 tracked and the AI still on behavior 10, calling again
        // with 3, 1 and 10 returns here without restarting.
        if (this.buildId == buildId && this.buildIndex == buildIndex)
        {
            return;
        }

        currentRoomId = roomId;
        user_behaviorId = behaviorId;
        this.buildId = buildId;
        this.buildIndex = buildIndex;
        PlayBehavior(behaviorId, false);
    }

    protected override void StartPlayBehavior(int behaviorId)
    {
        base.StartPlayBehavior(behaviorId);
        // Any behavior start other than the one requested through PlayBuildItemBehavior, such as
        // one the AI picks itself, drops the item tracking.
        if (user_behaviorId != behaviorId)
        {
            buildId = -1;
            buildIndex = -1;
            user_behaviorId = -1;
        }
    }

    protected override void InitGameObject()
    {
        base.InitGameObject();
        skinEntity.SetGameObject(m_gameobject);

        // The outline is added only once, so a re-initialized object doesn't get a second
        // component.
        if (m_gameobject != null && m_gameobject.GetComponent<NpcOutline>() == null)
        {
            m_gameobject.AddComponent<NpcOutline>();
        }
    }
    public override void Destroy()
    {
        base.Destroy();
        skinEntity.Destory();
        ClearTick();
    }

    public void SetSKinId(int skinId)
    {
        skinEntity.SetSkinId(skinId);
    }

    public void SetWardrobeId(int wardrobeId)
    {
        skinEntity.SetWardrobeId(wardrobeId, true);
    }

    public void RefreshSkin()
    {
        // Outline materials are stripped before the skin reloads; OpenOutLine reattaches them to
        // the new renderers.
        var npcOutline = transform.GetComponent<NpcOutline>();
        if (npcOutline != null)
        {
            npcOutline.Close();
        }

        skinEntity.LoadSkin();
    }

    protected override void StartReplaceAsset(GameObject oldObj, GameObject newObj)
    {
        base.StartReplaceAsset(oldObj, newObj);
        // Keeps the skin entity pointed at the object that replaces the old one.
        skinEntity.SetGameObject(newObj);
    }

    public void OpenOutLine()
    {
        var npcOutline = transform.GetComponent<NpcOutline>();
        if (npcOutline != null)
        {
            npcOutline.ReRush();
        }
    }
}
