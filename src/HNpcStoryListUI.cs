/*
 * Shows a scrolling list of NPC branch-story entries built from every GNPCBranchPlotConfig.
 * Entries are sorted with unlocked NPCs first, then by descending priority. onEnter rebuilds the
 * sorted array and npc_new, binds the scroll view's data and click callbacks, and plays an entry
 * animation that blocks building and UI touch until it completes. Clicking an unlocked entry opens
 * the NPC story window and updates that entry's new-chapter flags.
 */
using DG.Tweening;
using GamePlus.Analysis;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class HNpcStoryListUI : HGameUIBase
{

    public HPlayer hme = HGameC.player; 
    public HNpcStoryListUI() { }
    private UIModel_npcStoryListUI _model;
    /// <summary>
    /// Sorted copy of the config values. Every dataIndex from the scroll view and every entry in
    /// npc_new indexes this array, so it must be sorted before npc_new is built and before
    /// setDataList.
    /// </summary>
    SList<GNPCBranchPlotConfig> optionConfigsArray;
    private Vector3 _startTopPos;
    private Vector3 _startListPos;
    /// <summary>
    /// Holds data indices, not grid slots, of entries with at least one chapter reported as new. It
    /// is cleared and refilled on every onEnter.
    /// </summary>
    private SList<int> npc_new = new SList<int>();
    private DG.Tweening.Sequence _openSequence;
    
    protected override UIModel createModel()
    {
        return _model = new UIModel_npcStoryListUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();
        _model.Button_close.click = OnClose;
        InitOpenAni();
    }

    protected override void dispose()
    {
        base.dispose();
    }

    protected override void onEnter()
    {
        base.onEnter();
        var map = GNPCBranchPlotConfig.getGDic();
        optionConfigsArray = map.getValueList();
        optionConfigsArray.sort(NpcDataSort);
        npc_new.clear();
        for (int i = 0; i < optionConfigsArray.length(); i++)
        {
            foreach (var chapters in optionConfigsArray[i].chapters)
            {
                if (hme.npcBranch.GetNpcChapterNew(chapters))
                {
                    npc_new.add(i);
                    break;
                }
            }
        }
        _model.scrollview.scrollView.setProgressChangeAction(NextNew);

        _model.scrollview.setDataAction(OnDataAction);
        // Handlers are attached to pooled grid nodes, so BtnClick receives a grid slot and has to
        // map it to a data index.
        _model.scrollview.gridForEach((node) =>
        {
            node.kuang.gridClick = BtnClick;
        });
        _model.scrollview.setDataList(optionConfigsArray);


        OpenAni();
    }

    protected override void onExit()
    {
        base.onExit();
        // A non-null sequence means the opening animation may still be alive. Touch is re-enabled
        // here so that leaving mid-animation does not leave input disabled.
        if (_openSequence != null)
        {
            ClearListTweener();
            SetScreenClickActive(true);
        }
    }

    private void InitOpenAni()
    {
        _startTopPos = _model.top.transform.anchoredPosition;
        _startListPos = _model.scrollview.transform.anchoredPosition;
    }

    private void ClearListTweener()
    {
        if (_openSequence != null && _openSequence.IsPlaying())
        {
            _openSequence.Kill();
        }
    }

    private void OpenAni()
    {
        SetScreenClickActive(false);
        ClearListTweener();
        _openSequence = DOTween.Sequence();
        // Offsets the top bar 200 units up and the list 800 units right, then joins both tweens so
        // they slide back to the positions captured in init together over 0.3 seconds.
        _model.top.transform.anchoredPosition = new Vector2(_startTopPos.x, _startTopPos.y + 200);
        _model.scrollview.transform.anchoredPosition = new Vector2(_startListPos.x + 800, _startListPos.y);
        _model.Arrow_Left.transform.parent.gameObject.SetActive(false);
        _openSequence.Join(_model.top.transform.DOAnchorPosY(_startTopPos.y, 0.3f));
        _openSequence.Join(_model.scrollview.transform.DOAnchorPosX(_startListPos.x, 0.3f));
        _openSequence.OnComplete(() =>
        {
            SetScreenClickActive(true);
            _model.Arrow_Left.transform.parent.gameObject.SetActive(true);
        });
        // Clearing the field on kill lets onExit and ClearListTweener tell whether a sequence
        // still exists.
        _openSequence.OnKill(() => { _openSequence = null; });
    }
    
    private void SetScreenClickActive(bool active)
    {
        GGameC.touch.SetBuildingAndUITouchEnable(active);
    }

    private void OnDataAction(int itemIndex, int dataIndex)
    {
        UIElement_npcStoryNode grid = _model.scrollview.getGrid(itemIndex);
        var config = optionConfigsArray[dataIndex];
        grid.icon.load(config.npcPicPath);
        grid.name.setString(config.npcName);

        var isHasNpc = hme.npcBranch.getHPartData().npcs.contains(config.npcId);
        grid.name_bg.setActive(isHasNpc);
        grid.lock_describe.setActive(!isHasNpc);
        grid.icon.image.color = isHasNpc ? Color.white : Color.grey;
        // Lock text is only written when openConditions holds exactly two values: the first
        // selects the kind of condition, and the second is a level or a task id.
        if (!isHasNpc && config.openConditions.Length == 2)
        {
            // A first value of 100 selects the level message with openConditions[1] as the level.
            // Any other value treats openConditions[1] as a building task id, and the raw id is
            // shown when no task config exists.
            if (config.openConditions[0] == 100)
            {
                grid.lock_describe.setString(string.Format(GTextEnum.NpcLockByLevelDescribe, config.openConditions[1]));
            }
            else
            {
                int taskId = config.openConditions[1];
                GBuildingTaskConfig taskConfiguration = GBuildingTaskConfig.getG(taskId);
                if (taskConfiguration != null)
                {
                    grid.lock_describe.setString(string.Format(GTextEnum.NpcLockByTaskDescribe,
                        taskConfiguration.getDescribe()));
                }
                else
                {
                    grid.lock_describe.setString(string.Format(GTextEnum.NpcLockByTaskDescribe,
                        taskId));
                }
            }
        }

        grid.Sprite_new.setActive(false);
    }

    private void BtnClick(int itemIndex)
    {
        PlaySoundByID(218);
        var dataIndex = _model.scrollview.getGridDataIndex(itemIndex);
        var data = optionConfigsArray[dataIndex];
        if (!hme.npcBranch.getHPartData().npcs.contains(data.npcId))
        {
            return;
        }
        //上报系统埋点：支线剧情打开次数
        EventLog eventLog = (EventLog)EventTracker.Instance();
        eventLog.LogEvent("npcBranch_in");
        eventLog.LogEventThinkData("npc_branch_in");
        
        string eventValue = $"npc_{data.npcId}";
        FbEventLog.Instance.Log_fb_event(2,
            eventValue,
            data.npcId.ToString()
        );
        
        hme.npcBranch.IsFromStoryListUI = true;
        HGameUI.npcStory.Open(false, data.npcId);
        // Only the first click on an entry with new chapters passes each of its chapters to
        // SetNpcChapterNew and refreshes red point 57. Removing the index also stops it affecting
        // the arrows in NextNew.
        if (npc_new.contains(dataIndex))
        {
            npc_new.removeObj(dataIndex);
            
            for (int i = 0; i < data.chapters.Length; i++)
            {
                hme.npcBranch.SetNpcChapterNew(data.chapters[i]);
            }
                
            GameC.redPoint.refreshOne(57); 
        }
    }

    private void OnClose()
    {
        hide();
    }


    private int NpcDataSort(GNPCBranchPlotConfig a0, GNPCBranchPlotConfig a1)
    {
        // Unlocked means the player's npcs contains the npcId. Example: a0 unlocked and a1 locked
        // gives 0 - 1 = -1, so a0 sorts first. With equal lock state, priorities 5 and 3 give 3 -
        // 5 = -2, so the higher priority comes first.
        var playerData = hme.npcBranch.getHPartData();
        var unlocked0 = playerData.npcs.contains(a0.npcId) ? 1 : 0;
        var unlocked1 = playerData.npcs.contains(a1.npcId) ? 1 : 0;
        if (unlocked0 != unlocked1)
        {
            return unlocked1 - unlocked0;
        }

        return a1.priority - a0.priority;
    }


    /// <summary>
    /// arg1 is the first progress value from the scroll view. The left arrow shows only above 0.6
    /// when data index 0 is new. Because &amp;&amp; binds tighter than ||, the right arrow shows
    /// when progress is under 0.22 with index 3 new, or under 1 with index 4 new.
    /// </summary>
    private void NextNew(float arg1, float arg2)
    {
        if (arg1>0.6&&npc_new.contains(0))
        {
            _model.Arrow_Left.setActive(true);
        }
        else
        {
            _model.Arrow_Left.setActive(false);
        }
        if (arg1<0.22&&npc_new.contains(3)||arg1<1&&npc_new.contains(4))
        {
            _model.Arrow_Right.setActive(true);
        }
        else
        {
            _model.Arrow_Right.setActive(false);
        }
    }
}
