/*
 * Shows the popup for a building branch task either as newly accepted or as completed. The task id
 * comes from the first show argument, and the task's state in branchAcceptTasks chooses the view.
 * Both views follow the first item of the accept reward to a building item through that item's
 * first use action: the accepted view hides the building item, and the completed view sets it.
 * When a buildingGotItem event arrives with true, the popup hides itself, and if that use action
 * is ShowBuild the building item is changed directly.
 */
using GamePlus.manager;
using ShineEngine;
using UnityEngine;

public class HTaskBranchUnlockUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;
    private UIModel_taskBranchUnlockUI _model = null;
    private int _rewardID;

    protected override ShineEngine.UIModel createModel()
    {
        return _model = new UIModel_taskBranchUnlockUI();
    }

    public HTaskBranchUnlockUI()
    {

    }
    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        registPlayerEventListener(EventName.buildingGotItem, onTouch);
    }

    protected override void dispose()
    {
        base.dispose();

    }

    protected override void onEnter()
    {
        base.onEnter();
        var taskId = (int)_showArgs[0];
        var tasks = hme.building.getHPartData().branchAcceptTasks;
        // A task is treated as just accepted only when it is listed with value 0; a task that is
        // missing or has any other value shows the completed view.
        if (tasks.contains(taskId) && tasks.get(taskId) == 0)
        {
            _model.accept.setActive(true);
            _model.complete.setActive(false);
            var config = GBuildingBranchTaskConfig.getG(taskId, 0);
            _model.accept_new.load(config.showIcon);
            _rewardID = config.acceptRewardID;
            // The first reward item's first use action holds the building item index in element 1,
            // which gives the room and item index passed to BuildItemChangeProxy.
            var item = ItemConfig.get(RewardConfig.get(_rewardID).items[0].key);
            var itemIndex = item.useActions[0][1];
            var targetItem = GBuildingItemConfig.getG(itemIndex);
            Singleton<BuildItemChangeProxy>.Instance.HideBuildItemByGroupId(targetItem.roomId, targetItem.itemIndex);
            // The tip text is formatted with the task's acceptAddCoinLimit.
            _model.describe.setString(string.Format(GTextEnum.Building_branch_item_unlock_tip, config.acceptAddCoinLimit));
        }
        else
        {
            _model.accept.setActive(false);
            _model.complete.setActive(true);
            var config = GBuildingBranchTaskConfig.getG(taskId, 0);
            // This branch sets _rewardID from the task config, as the accept view does.
            _rewardID = config.acceptRewardID;
            var item = ItemConfig.get(RewardConfig.get(_rewardID).items[0].key);
            var itemIndex = item.useActions[0][1];
            var targetItem = GBuildingItemConfig.getG(itemIndex);
            Singleton<BuildItemChangeProxy>.Instance.SetBuildItemByBuildId(targetItem.roomId, targetItem.itemIndex, itemIndex);
            _model.complete_old.load(config.showIcon);
        }

        _model.continueText.setString(GTextEnum.Click_to_close);
    }

    private void onTouch(object args)
    {
        // Only a true event argument closes the popup; false is ignored.
        bool isHide = (bool)args;
        if (isHide)
        {
            hide();
            var item = ItemConfig.get(RewardConfig.get(_rewardID).items[0].key);
            // The item is null-checked and needs at least one use action before the change is
            // applied, and only the ShowBuild action type changes the building item.
            if (item != null && item.useActions.Length != 0)
            {
                var useAction = item.useActions[0][0];
                if (useAction == (int)BuildActionType.ShowBuild)
                {
                    var itemIndex = item.useActions[0][1];
                    var targetItem = GBuildingItemConfig.getG(itemIndex);
                    Singleton<BuildItemChangeProxy>.Instance.ChangeBuildItemDirect(targetItem.roomId, targetItem.itemIndex, targetItem.id, true, true, true);
                }
            }
        }
    }

    protected override void onExit()
    {
        base.onExit();
    }
}
