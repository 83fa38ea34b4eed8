/*
 * Fills the task overview with up to two accepted building tasks, the day counter, two
 * stage-reward icons and a stage progress bar. Outside a DLC, the data comes from the player's
 * building part data and config tables keyed by task id, where the stage is the task id divided by
 * 1000. Inside a DLC, only the first task view is shown, using the second show argument, and the
 * progress area is hidden. ShowTaskView stores the two reward ids in fields that the reward click
 * handlers read later to open item tips. Closing also counts visits so a one-time activation check
 * can run after hide.
 */
using System.Collections.Generic;
using GamePlus;
using GamePlus.manager;
using GOKIT;
using HotFix_Project;
using ShineEngine;
using Tripeaks.ConstData;
using Tripeaks.Utils;
using TriPeaks.Config;
using TriPeaks.Game;
using TriPeaks.Global;
using TriPeaks.Manager;
using UnityEngine;
using UnityEngine.UI;

///<summary>
///任务总览界面
///</summary>
public class HFunctionGroupTaskInMapUI:HGameUIBase
{
    public HPlayer hme=HGameC.player;

    private UIModel_functionGroupTaskInMapUI _model;
    /// <summary>
    /// Both views are created once in init against the model's task slots and are entered on each
    /// show and exited on each hide.
    /// </summary>
    private BuildingTaskView _taskView1;
    private BuildingTaskView _taskView2;
    protected override UIModel createModel()
    {
        return _model=new UIModel_functionGroupTaskInMapUI();
    }
    
    private GBuildingDlcTaskConfig _buildingDlcTaskConfig;
    
    protected override void init()
    {
        base.init();
        _taskView1 = new BuildingTaskView(_model.task1, _model.transform);
        _taskView2 = new BuildingTaskView(_model.task2, _model.transform);

        registPlayerEventListener(PlayerEventType.GEN_TASK_FLY, OnFlyEnd);
        _model.Button_back.click = CloseUi;
        _model.Image_reward0.click = OnStage0RewardClick;
        _model.Image_open_reward0.click = OnStage0RewardClick;
        _model.Image_reward1.click = OnLastStageRewardClick;
        _model.Image_open_reward1.click = OnLastStageRewardClick;

    }


    protected override void onEnter()
    {
        base.onEnter();

        // Opening this screen cancels the pending 48-hour task pop action in the window manager.
        WinManager.Instance.CancelPopAction(POP_ACTION.ACTION_TASK_48HOUR);
        // The visit counter stops rising at 3; CloseUi relies on it reaching exactly 2.
        if (HGameC.playerSave.getStringNum(ConstData.GroupTaskInMapEnterNum) < 3)
        {
            HGameC.playerSave.addStringValue(ConstData.GroupTaskInMapEnterNum, 1);
        }

        ShowTaskView();
    }
    
    /// <summary>
    /// Zero means no reward for that slot, and the click handlers then do nothing.
    /// </summary>
    private int _lastStageRewardId;
    private int _stage0RewardId;
    private void ShowTaskView()
    {
        // Stays 0 when there are no accepted tasks, so the stage lookup below uses stage 0.
        int taskId = 0;
        if (!Singleton<DlcControl>.Instance.isInDlc)
        {
            BuildingPartData b = HGameC.player.building.getHPartData();
            //任务
            int[] keys = b.acceptTasks.getKeys();
            int freeValue = b.acceptTasks.getFreeValue();
            List<GBuildingTaskConfig> configs = new List<GBuildingTaskConfig>();
            // Keys are read from last to first and entries equal to the map's free value are
            // skipped, so configs[0] is the last real key in the array.
            for (int i = keys.Length - 1; i >= 0; --i)
            {
                int key;
                if ((key = keys[i]) != freeValue)
                {
                    var task = GBuildingTaskConfig.getG(key);
                    configs.Add(task);
                }
            }

            if (configs.Count > 0)
            {
                taskId = configs[0].id;
                _taskView1.Enter(configs[0]);
            }

            if (configs.Count > 1)
            {
                _taskView2.Enter(configs[1]);
                _model.task2.setActive(true);
            }
            else
            {
                _model.task2.setActive(false);
            }


            //阶段奖品id
            int stage = taskId / 1000;
            if (configs.Count > 0)
            {
                _model.Text_day.setString(configs[0].displayDay.ToString());
            }

            //阶段奖励：
            int receivedStageRewardTaskNum = 0;
            var taskStageConfig = GBuildingTaskStageConfig.getG(stage);
            if (taskStageConfig != null)
            {
                /*初始化阶段奖励*/
                //填充奖品
                int firstStage = 0;
                int lastStage = 0;
                _stage0RewardId = 0;
                _lastStageRewardId = 0;
                // With one reward entry it fills only the last-stage slot; with two or more,
                // entries 0 and 1 fill the first and last slots and any further entries are
                // ignored.
                if (taskStageConfig.stageReward.Length > 0)
                {
                    if (taskStageConfig.stageReward.Length == 1)
                    {
                        _lastStageRewardId = taskStageConfig.stageReward[0].value;
                        lastStage = taskStageConfig.stageReward[0].key;
                    }
                    else
                    {
                        _stage0RewardId = taskStageConfig.stageReward[0].value;
                        _lastStageRewardId = taskStageConfig.stageReward[1].value;
                        firstStage = taskStageConfig.stageReward[0].key;
                        lastStage = taskStageConfig.stageReward[1].key;
                    }
                }

                //滑杆位置
                Vector2 udpdateReward = new Vector2(1, 0.5f);
                if (lastStage > 0)
                {
                    // For example, firstStage 5 and lastStage 10 place the first-stage reward at x
                    // 0.5; with a single reward firstStage stays 0, giving x 0.
                    udpdateReward = new Vector2((firstStage * 1f / lastStage), 0.5f);
                }


                // Holds the reward keys already claimed for this stage; it may be null when
                // nothing has been claimed.
                var intSet = b.receivedStageRewardTask.get(stage);
                if (_stage0RewardId > 0)
                {
                    // The closed and opened icons are switched by scale, not by active state, so
                    // they stay active; a scale of zero hides one.
                    if (intSet != null && intSet.contains(firstStage))
                    {
                        _model.Image_reward0.transform.localScale = Vector3.zero;
                        _model.Image_open_reward0.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        _model.Image_reward0.transform.localScale = Vector3.one;
                        _model.Image_open_reward0.transform.localScale = Vector3.zero;
                    }
                }
                else
                {
                    _model.Image_reward0.transform.localScale = Vector3.zero;
                    _model.Image_open_reward0.transform.localScale = Vector3.zero;
                }

                if (_lastStageRewardId > 0)
                {
                    if (intSet != null && intSet.contains(lastStage))
                    {
                        _model.Image_reward1.transform.localScale = Vector3.zero;
                        _model.Image_open_reward1.transform.localScale = Vector3.one;
                    }
                    else
                    {
                        _model.Image_reward1.transform.localScale = Vector3.one;
                        _model.Image_open_reward1.transform.localScale = Vector3.zero;
                    }
                }
                else
                {
                    _model.Image_reward1.transform.localScale = Vector3.zero;
                    _model.Image_open_reward1.transform.localScale = Vector3.zero;
                }


                _model.Image_reward0.transform.anchorMax = udpdateReward;
                _model.Image_reward0.transform.anchorMin = udpdateReward;
                _model.Image_open_reward0.transform.anchorMax = udpdateReward;
                _model.Image_open_reward0.transform.anchorMin = udpdateReward;


                //阶段进度
                int stageTaskNum = 0;
                // The range includes key and excludes value, and ids with no task config are not
                // counted in either total.
                for (int i = taskStageConfig.taskRange.key; i < taskStageConfig.taskRange.value; ++i)
                {
                    if (GBuildingTaskConfig.getG(i) != null)
                    {
                        if (b.completeSets.contains(i))
                        {
                            ++receivedStageRewardTaskNum;
                        }

                        ++stageTaskNum;
                    }
                }

                // For example, 4 completed of 10 existing tasks shows "4/10" and fills the bar to
                // 0.4.
                _model.Text_progress.setString(receivedStageRewardTaskNum + "/" + stageTaskNum);
                _model.slider.image.fillAmount = (receivedStageRewardTaskNum * 1f) / stageTaskNum;
                _model.progress.setActive(true);
            }
        }
        else
        {
            // In a DLC the caller must pass an object array whose second element is the task
            // argument for the view.
            _taskView1.Enter(((object[])_showArgs)[1]);
            _model.task2.setActive(false);
            _model.progress.setActive(false);
        }

    }

    protected override void onRefreshLanguage()
    {
        base.onRefreshLanguage();
        _model.Text_title.setString(GTextEnum.TaskInMapTitle);
    }


    protected override void onExit()
    {
        base.onExit();
        _taskView1.Exit();
        _taskView2.Exit();
    }


    private void CloseUi()
    {
        // The counter is 2 on the second visit; adding 2 moves it to 4, so the activation check is
        // queued only once and runs after the hide finishes.
        if (HGameC.playerSave.getStringNum(ConstData.GroupTaskInMapEnterNum)==2 && SdkMnager.DynamicLinks.HaveLink())
        {
            addHideOverCall(HGameC.playerUtil.CheckActivation);
            HGameC.playerSave.addStringValue(ConstData.GroupTaskInMapEnterNum, 2);
        }
        
        
        hide();
    }
    /// <summary>
    /// Only one view gets the fly-end call, and the first view is checked first when both report
    /// being in a task.
    /// </summary>
    private void OnFlyEnd()
    {
        if (_taskView1.BIsInTask)
        {
            _taskView1.AllFlyEnd();
        }
        else if (_taskView2.BIsInTask)
        {
            _taskView2.AllFlyEnd();
        }

        // After the fly animation the common top column switches to the building display.
        HGameUI.commonColumn.ChangeToDataById(CommonColumnType.Building);
    }

    private void OnStage0RewardClick()
    {
        if (_stage0RewardId > 0)
        {
            HGameUI.itemTips.showTips(this, RewardConfig.get(_stage0RewardId).getShowItems(), _model.Image_reward0.gameObject, true, true);
        }
    }
    
    private void OnLastStageRewardClick()
    {
        if (_lastStageRewardId > 0)
        {
            HGameUI.itemTips.showTips(this, RewardConfig.get(_lastStageRewardId).getShowItems(), _model.Image_reward1.gameObject, true, true);
        }
    }
}
