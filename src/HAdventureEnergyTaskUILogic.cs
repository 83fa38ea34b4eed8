/*
 * Lists the current adventure's daily tasks in a scroll view inside the parent store UI.
 * RefreshTask collects three groups in order: completed but unclaimed, still running with their
 * progress, then claimed, each sorted by id. It wraps every task in an AdventureTaskData, then
 * passes the list to the scroll, whose OnDataAction callback fills the row at each index. Clicking
 * a row either jumps to the task's target UI or, when progress meets the requirement, requests the
 * reward, and the DailyTaskGotReward event then shows the reward items and rebuilds the list.
 */
using System.Linq;
using ShineEngine;


public class HAdventureEnergyTaskUILogic : GameUILogicBase
{
    public HPlayer hme = HGameC.player;
    private readonly SList<AdventureTaskData> _dataList = new SList<AdventureTaskData>();

    /// <summary>
    /// An immutable snapshot of one row: Num is current progress, NeedNum the target, and the two
    /// flags pick the button state.
    /// </summary>
    private class AdventureTaskData
    {
        public readonly int Num;

        public readonly int NeedNum;

        public readonly string Explain;

        public readonly GAdventureDailyTaskConfig Config;

        public readonly bool IsComplete;

        public readonly bool IsGot;

        private AdventureTaskData(int num, int needNum, string explain, GAdventureDailyTaskConfig config, bool isComplete, bool isGot)
        {
            Num = num;
            NeedNum = needNum;
            Explain = explain;
            Config = config;
            IsComplete = isComplete;
            IsGot = isGot;
        }

        /// <summary>
        /// Passing -1 marks a completed task: any num not above -1 is replaced by needNum, so
        /// completed rows show full progress, e.g. need 10 gives 10/10, while a running task's num
        /// of 0 is kept.
        /// </summary>
        public static AdventureTaskData Create(int mainID, int num, bool isComplete, bool isGot)
        {
            var config = GAdventureDailyTaskConfig.getG(mainID);
            var taskConfig = TaskConfig.get(config.taskID);
            num = ((num) > (-1) ? (num) : (taskConfig.needNum));
            return new AdventureTaskData(num, taskConfig.needNum, taskConfig.explain, config, isComplete, isGot);
        }
    }

    private UIModel_adventureEnergyTaskUILogic _model;

    private HAdventureEnergyStoreUI _parentUI;

    public static HAdventureEnergyTaskUILogic create()
    {
        var ui = new HAdventureEnergyTaskUILogic();
        ui.construct(UIEnum.AdventureEnergyTask);
        return ui;
    }

    protected override UIModel createModel()
    {
        return _model = new UIModel_adventureEnergyTaskUILogic();
    }

    protected override void initModelObject()
    {
        _parentUI = (HAdventureEnergyStoreUI)getParent();
        _modelObject.transform.SetParent(_parentUI.GetModel().task.transform, false);
        _modelObject.transform.localPosition = UnityEngine.Vector3.zero;
        _modelObject.transform.localScale = UnityEngine.Vector3.one;
    }

    protected override void init()
    {
        base.init();
        // The scroll calls OnDataAction with a row element and an index into _dataList, so
        // _dataList must stay in step with the list last passed to setDataList.
        _model.task_scroll.setDataActionWithIndex(OnDataAction);
        //任务领取奖励
        registPlayerEventListener(HGameEventType.DailyTaskGotReward, OnDailyTaskGotReward);
    }

    protected override void onEnter()
    {
        base.onEnter();
        _dataList.clear();
        RefreshTask();
    }

    private void RefreshTask()
    {
        // Outside an adventure this returns before clearing or calling setDataList, so the scroll
        // keeps whatever data it already had.
        if (!Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }
        _dataList.clear();
        var adventureID = Singleton<AdventureControl>.Instance.CurrentAdventureId;
        var tasks = hme.adventure.getHPartData().runningDatas.get(adventureID);
        // A missing funcDataMap entry makes completeList null through the null-conditional, which
        // skips both the unclaimed and the claimed groups.
        var completeList = hme.adventure.getHPartData().funcDataMap.get(adventureID)?.completeDailyTaskIDMap;
        //完成任务
        if (completeList != null)
        {
            foreach (var t in completeList.getValueList().Where(v => v != null && v.id > 0).OrderBy(v => v.id))
            {
                if (t.id > 0 && !t.hasGotReward)
                {
                    _dataList.add(AdventureTaskData.Create(t.id, -1, true, false));
                }
            }
        }
        //未完成任务
        if (tasks != null)
        {
            foreach (var t in tasks.getValueList().Where(v=>v!=null).OrderBy(v=>v.id))
            {
                if (t.task != null && t.task.mainID > 0)
                {
                    _dataList.add(AdventureTaskData.Create(t.task.mainID, t.task.num, false, false));
                }
            }
        }
        //领取任务
        if (completeList != null)
        {
            foreach (var t in completeList.getValueList().Where(v => v != null).OrderBy(v => v.id))
            {
                if (t.id > 0 && t.hasGotReward)
                {
                    _dataList.add(AdventureTaskData.Create(t.id, -1, true, true));
                }
            }
        }
        _model.task_scroll.setDataList(_dataList);
        // The parent's task red point is refreshed after every successful rebuild.
        _parentUI.RefreshTaskRedPoint();
    }

    private void OnDataAction(UIElement_adventureEnergyTaskItem element, int index)
    {
        var info = _dataList[index];
        element.Image_icon.load(info.Config.icon);
        element.Text_title.setString(info.Explain);
        // Abs applies only to the text; the fill uses the raw ratio, e.g. Num 3 of NeedNum 10
        // fills 0.3.
        element.progress_txt.setString($"{GGameUtils.FormatCoinShow(System.Math.Abs(info.Num), 5)}/{GGameUtils.FormatCoinShow(info.NeedNum, 5)}");
        element.progress_fill.image.fillAmount = (info.Num * 1.0f) / info.NeedNum;
        element.Button_receive.click = () => { OnClickButtonTask(info); };
        element.Image_completed.setActive(info.IsGot);
        element.Button_receive.setActive(!info.IsGot);
        // Claimed rows hide the button and show the completed image; other rows show Receive with
        // the effect when complete, or Go otherwise.
        element.Text_receive.setString(info.IsComplete ? GTextEnum.Receive : GTextEnum.Go);
        element.Effect_complete.setActive(info.IsComplete);
        var rewards = RewardConfig.get(info.Config.completeReward).items;
        if (rewards.Length > 0)
        {
            var curReward = rewards[0];
            element.Image_reward.load(GItemConfig.getG(curReward.key).icon);
            element.Text_rewardNum.setString($"x{curReward.value}");
        }
    }

    /// <summary>
    /// 点击任务
    /// </summary>
    private void OnClickButtonTask(AdventureTaskData data)
    {
        // The choice compares Num with NeedNum rather than reading IsComplete; completed rows
        // carry Num equal to NeedNum, so they take the claim path. Unfinished tasks play a sound,
        // open the config's jump UI and hide the parent store.
        if (data.Num < data.NeedNum)
        {
            GMainC.audio.playSoundByID(245, true);
            HGameC.ui.showUIByTypeArgs(data.Config.jumpUIArgs);
            _parentUI.hide();
        }
        else
        {
            // A claim needs a connection and an active adventure; otherwise the click does
            // nothing.
            if(!hme.hsystem.checkOnline())return;
            if (!Singleton<AdventureControl>.Instance.IsInAdventure)
            {
                return;
            }
            var adventureID = Singleton<AdventureControl>.Instance.CurrentAdventureId;
            hme.adventure.dailyTaskGotReward(adventureID, data.Config.id);
        }
    }

    private void OnDailyTaskGotReward(object obj)
    {
        // The payload is cast to int as the daily task config id, whose completeReward items are
        // shown before the list is rebuilt.
        var id = (int)obj;
        var config = GAdventureDailyTaskConfig.getG(id);
        var rewardConfig = RewardConfig.get(config.completeReward);
        var items = rewardConfig.getShowItems();
        HGameUI.awesomeItem.show(items);
        RefreshTask();
    }
}
