/*
 * A scene tip for a building or hero task. It shows an unlocked or locked icon by prosperity
 * level, a red dot when currency 10 covers the task's current step, and a bouncing background
 * whose speed depends on prosperity. Every refresh picks the DLC or the regular config by whether
 * the player is in a DLC. Awake registers listeners for events 7 and 520 that drive
 * RefreshCurrency and RefreshIcon, and Clear removes them. A throttled click opens the task panel,
 * a hero's ending story or the prosperity path, depending on lock state and config.
 */
using UnityEngine;
using hotfix;
using ShineEngine;

public class TaskTipsData : SceneTipsData
{
    public GBuildingTaskConfig BuildingTaskConfig
    {
        get { return _buildingTaskConfig; }
        // Setting either config refreshes at once, but RefreshCurrency returns early while locked,
        // and only RefreshIcon sets isUnlock.
        set
        {
            _buildingTaskConfig = value;
            RefreshCurrency();
        }
    }

    public GBuildingDlcTaskConfig BuildingDlcTaskConfig
    {
        set
        {
            _buildingDlcTaskConfig = value;
            RefreshCurrency();
        }
    }

    public BuildItemEntity CurBuildItemEntity
    {
        get { return _buildEntity; }
        set { _buildEntity = value; }
    }

    public CharaterEntity CurCharaterEntity
    {
        get { return _charaterEntity; }
        set { _charaterEntity = value; }
    }

    /// <summary>
    /// Decides whether clicks open the task panel for CurCharaterEntity or for CurBuildItemEntity.
    /// </summary>
    public bool IsHero;
    /// <summary>
    /// -1 unset, 1 slow (duration 1.0), 2 fast (duration 0.3); compared so Play restarts only when
    /// the speed changes.
    /// </summary>
    private int bgSpeed = -1;
    /// <summary>
    /// A click is accepted only when this reports over, and each accepted click restarts it.
    /// </summary>
    private ShineEngine.TimePassData _clickPassData = ShineEngine.TimePassData.createForOver(1000);
    private GBuildingTaskConfig _buildingTaskConfig;
    private GBuildingDlcTaskConfig _buildingDlcTaskConfig;
    private BuildItemEntity _buildEntity;
    private CharaterEntity _charaterEntity;
    private UIImageLoader icon;
    private bool isUnlock;
    private DoTweenAnchoredPosition bg;
    /// <summary>
    /// Listener ids; -1 means not registered, so a repeated Awake does not register twice.
    /// </summary>
    private int _timeIndex1 = -1;
    private int _timeIndex2 = -1;
    protected override void Init()
    {
        base.Init();
        var tTran = transform;
        icon = new UIImageLoader();
        icon.init(tTran.Find("bg").Find("icon").gameObject);
        UIButton btn = new UIButton();
        btn.init(tTran.gameObject);
        btn.click = OnClickItem;
        bg = tTran.Find("bg").GetComponent<DoTweenAnchoredPosition>();
    }

    public override void Awake()
    {
        base.Awake();
        if (_timeIndex1 < 0) _timeIndex1 = HGameC.player.addListener(7, RefreshCurrency);
        if (_timeIndex2 < 0) _timeIndex2 = HGameC.player.addListener(520, RefreshIcon);
    }

    public override void Clear()
    {
        base.Clear();
        if (_timeIndex1 > 0)
        {
            HGameC.player.removeListener(7, _timeIndex1);
            // Reset to -1 so a later Awake registers again.
            _timeIndex1 = -1;
        }

        if (_timeIndex2 > 0)
        {
            HGameC.player.removeListener(520, _timeIndex2);
            _timeIndex2 = -1;
        }
    }

    /// <summary>
    /// The accepted-task progress indexes costStar, and the red dot shows when currency 10 covers
    /// that step; e.g. progress 2 with costStar {5,10,20} needs 20. A missing DLC entry or config
    /// leaves the red dot unchanged.
    /// </summary>
    private void RefreshCurrency()
    {
        // Background speed updates even while locked, before the early return.
        SetBgSpeed();
        if (!isUnlock)
        {
            return;
        }

        int taskProNum;
        if (DlcControl.Instance.isInDlc)
        {
            if (_buildingDlcTaskConfig == null || DlcControl.Instance.currentDlcBuildConfig == null)
            {
                return;
            }

            if (HGameC.player.dlc.getHPartData().dlcs.get(DlcControl.Instance.currentDlcBuildConfig.id) == null)
            {
                return;
            }

            taskProNum = HGameC.player.dlc.getHPartData().dlcs
                .get(DlcControl.Instance.currentDlcBuildConfig.id).acceptTasks.get(_buildingDlcTaskConfig.id);

            SetRedPoint(HGameC.player.role.hasCurrency(10, _buildingDlcTaskConfig.costStar[taskProNum]));
            return;
        }

        if (_buildingTaskConfig == null)
        {
            return;
        }

        taskProNum = HGameC.player.building.getHPartData().acceptTasks.get(_buildingTaskConfig.id);
        SetRedPoint(HGameC.player.role.hasCurrency(10, _buildingTaskConfig.costStar[taskProNum]));
    }

    /// <summary>
    /// unlockLv stays 0 when the relevant config is null, so the tip counts as unlocked. Example:
    /// curProsperityLv 3 against unLockProsperity 5 gives the lock icon and hides the red dot.
    /// </summary>
    public void RefreshIcon()
    {
        if (null == icon.transform)
        {
            return;
        }

        int unlockLv = 0;
        if (DlcControl.Instance.isInDlc && _buildingDlcTaskConfig != null)
        {
            unlockLv = _buildingDlcTaskConfig.unLockProsperity;
        }
        else if (!DlcControl.Instance.isInDlc && _buildingTaskConfig != null)
        {
            unlockLv = _buildingTaskConfig.unLockProsperity;
        }

        if (HGameC.player.building.getHPartData().curProsperityLv >= unlockLv)
        {
            isUnlock = true;
            icon.load(GGlobal.buildItemIcon);
            RefreshCurrency();
        }
        else
        {
            isUnlock = false;
            SetRedPoint(false);
            icon.load(GGlobal.buildItemLockIcon);
        }

        SetBgSpeed();
    }

    /// <summary>
    /// While locked it is fast once current prosperity reaches GetLevelProsperity(-1), and slow
    /// otherwise; while unlocked it is always slow.
    /// </summary>
    void SetBgSpeed()
    {
        if (bg != null)
        {
            if (!isUnlock)
            {
                var curPro = HGameC.player.building.GetProsperity();
                var lv = HGameC.player.building.GetLevelProsperity(-1);
                if (curPro >= lv)
                {
                    if (bgSpeed != 2)
                    {
                        bg.duration = 0.3f;
                        bg.Play(true, true);
                        bgSpeed = 2;
                    }
                }
                else
                {
                    if (bgSpeed != 1)
                    {
                        bg.duration = 1.0f;
                        bg.Play(true, true);
                        bgSpeed = 1;
                    }
                }
            }
            else
            {
                if (bgSpeed != 1)
                {
                    bg.duration = 1.0f;
                    bg.Play(true, true);
                    bgSpeed = 1;
                }
            }
        }
    }

    public void RefreshPos(Vector3 offset)
    {
        worldOffsetPosition = offset;
    }

    public void SetRedPoint(bool isVisible)
    {
        if (null != transform)
        {
            var go = transform.Find("bg").Find("red").gameObject;
            if (null != go)
            {
                go.SetActive(isVisible);
            }
        }
    }

    void OnClickItem()
    {
        if (!_clickPassData.isOver())
        {
            return;
        }

        _clickPassData.reStart();
        // During the new-player guide, clicks are ignored until main step 2.
        if (BaseSetting.needNewHand)
        {
            if (GameC.player.guide.getMainStep() < 2)
            {
                return;
            }
        }

        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }

        if (isUnlock)
        {
            if (!DlcControl.Instance.isInDlc)
            {
                // With no building task config outside a DLC, the hero's ending story opens; its
                // stage comes from GGlobal.taskEndHero, defaulting to 1.
                if (_buildingTaskConfig == null)
                {
                    HGameUI.sceneTips.StartTask();

                    int tStageId = 1;
                    int hId = CurCharaterEntity.HeroId;
                    for (int i = 0; i < GGlobal.taskEndHero.Length; i++)
                    {
                        if (GGlobal.taskEndHero[i].key == hId)
                        {
                            tStageId = GGlobal.taskEndHero[i].value;
                            break;
                        }
                    }

                    var taskConfig = GNPCBranchChapterConfig.getG(tStageId);
                    int hotfixId = HGameC.player.hfunc.getBundleHotfixInfoID(90);
                    // Both the function-90 bundle and the chapter bundle must be present; if the
                    // first is missing, the second is still checked before the first one's prompt
                    // shows.
                    if (!GameC.resourceInfo.checkDelayHotfix(hotfixId))
                    {
                        GameC.resourceInfo.checkDelayHotfix(taskConfig.bundleHotfixInfoID);
                        DelayHotfixTool.showPromptText(hotfixId);
                        return;
                    }

                    if (!GameC.resourceInfo.checkDelayHotfix(taskConfig.bundleHotfixInfoID))
                    {
                        DelayHotfixTool.showPromptText(taskConfig.bundleHotfixInfoID);
                        return;
                    }

                    HGameUI.npcStoryDialog.Open(false, taskConfig.dialogId, 1, hId, tStageId, false);
                    // After the dialog closes, tasks refresh, and the email panel opens if this
                    // hero's keep-string is "1".
                    HGameUI.npcStoryDialog.setHideOverCall(() =>
                    {
                        BuildingTaskUtil.OnRefreshBuildingTask();
                        if (HGameC.player.system.getKeepString($"{"taskend_tipstate"}{CurCharaterEntity.HeroId}") == "1")
                        {
                            HGameUI.emailGm.Open(true, true);
                        }
                    });
                    return;
                }

                if (IsHero)
                {
                    HGameUI.functionGroupTaskInMap.Open(false, true, _buildingTaskConfig, CurCharaterEntity);
                    return;
                }

                HGameUI.functionGroupTaskInMap.Open(false, false, _buildingTaskConfig, CurBuildItemEntity);

                return;
            }

            if (_buildingDlcTaskConfig == null)
            {
                Debug.LogError("没有找到对应的任务配置");
                return;
            }

            if (IsHero)
            {
                HGameUI.functionGroupTaskInMap.Open(false, true, _buildingDlcTaskConfig, CurCharaterEntity);
            }
            else
            {
                HGameUI.functionGroupTaskInMap.Open(false, false, _buildingDlcTaskConfig, CurBuildItemEntity);
            }
        }
        else
        {
            // A locked tip sends the task id to the prosperity path instead of opening the task.
            if (!DlcControl.Instance.isInDlc)
            {
                HGameUI.prosperityWay.ShowWayOrLevelUp(_buildingTaskConfig.id);
            }
            else
            {
                HGameUI.prosperityWay.ShowWayOrLevelUp(_buildingDlcTaskConfig.id);
            }
        }
    }

    /// <summary>
    /// Drops entity references and resets the offset.
    /// </summary>
    public override void Destory()
    {
        base.Destory();
        CurCharaterEntity = null;
        CurBuildItemEntity = null;
        worldOffsetPosition = Vector3.zero;
    }
}
