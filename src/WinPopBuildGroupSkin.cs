/*
 * In the main hall, finds a building group skin whose next unlock step the player can now afford
 * and routes to the matching skin window. Candidates are the function groups listed in config 96,
 * checked in order until one succeeds, then function 220 gated by activity 29.
 * isBuildingGroupSkinUnlockOne decides, and ShowBuySkinUi queues a move to the building's room, or
 * room 0 for the decorate case. OpenBuySkinUi then picks one of three windows from the
 * isTaskUnlock and isDiy flags.
 */
using ShineEngine;

public class WinPopBuildGroupSkin : WinPopBase
{
    public override void execute()
    {
        if (!HGameC.player.hscene.isMainHall()) return;

        bool unlockOne = false;
        // Once unlockOne is true, the short-circuit skips the check for the remaining groups, so
        // at most one group per execute shows a window.
        GFunctionConfig.getG(96).funEventGroupIDSet.forEach((int v) =>
        {
            if (!unlockOne && isBuildingGroupSkinUnlockOne(v))
            {
                unlockOne = true;
            }
        });
        // This check runs whatever the loop found, and its result is not used, so function 220 can
        // queue its own window alongside a group's.
        isBuildingGroupSkinUnlockOne(220, 29);
    }

    /// <summary>
    /// activityId -1 gates the function by its event group being open; any other value gates it by
    /// whether that activity can be joined. Returns true whenever a step is affordable.
    /// </summary>
    private bool isBuildingGroupSkinUnlockOne(int functionID, int activityId = -1)
    {
        BuildingGroupSkinData buildingGroupSkinData = HGameC.player.buildingGroupSkin.getBuildingGroupSkinData(functionID);
        if (buildingGroupSkinData == null)
        {
            return false;
        }
        if (((activityId == -1 && HGameC.player.funEventGroup.isEventOpen(functionID)) || (activityId != -1 && HGameC.player.hactivity.checkCanJoinActivityForG(activityId, false))))
        {
            int currUnlockIndex = buildingGroupSkinData.currUnlockIndex;
            GBuildingGroupSkinConfig buildingGroupSkinConfig = GBuildingGroupSkinConfig.getG(buildingGroupSkinData.id);
            // With costScores [100, 300] and currUnlockIndex 1, a totalScore of 250 fails and 300
            // passes. A currUnlockIndex of 2 means every step is past, so nothing pops.
            if (buildingGroupSkinConfig.costScores.Length > currUnlockIndex && buildingGroupSkinData.totalScore >= buildingGroupSkinConfig.costScores[currUnlockIndex])
            {
                if (HGameUI.holidayActivity.IsDecorate())
                {
                    ShowBuySkinUi(buildingGroupSkinConfig, buildingGroupSkinData, false, true);
                }
                else
                {
                    int itemId = buildingGroupSkinConfig.buildingItems[currUnlockIndex];
                    GBuildingItemConfig cfg = GBuildingItemConfig.getG(itemId);
                    bool isTaskUnlock = Singleton<BuildNewControl>.Instance.CheckBuildingTaskIsUnlockByRoomAndItemGroup(cfg.roomId, cfg.itemIndex);
                    // Returning true here still counts as found, so the loop in execute stops even
                    // though nothing was shown; the decorate branch above makes no such canPop
                    // check.
                    if (countIn && !HGameUI.gameOuter.canPop())
                        return true;

                    if (!isTaskUnlock)
                    {
                        Ctrl.localLog($"打开城建皮肤界面：isTaskUnlock：{isTaskUnlock}，itemId：{itemId},functionID:{functionID}, activityId:{activityId}");
                        HGameC.player.buildingGroupSkin.IsNeedItemUnlockAni = true;
                        ShowBuySkinUi(buildingGroupSkinConfig, buildingGroupSkinData, false, false);
                    }
                    else
                    {
                        Ctrl.localLog($"打开家具换肤界面：isTaskUnlock：{isTaskUnlock}，itemId：{itemId},functionID:{functionID}, activityId:{activityId}");
                        ShowBuySkinUi(buildingGroupSkinConfig, buildingGroupSkinData, true, false);
                    }
                }

                return true;
            }
        }
        return false;
    }

    private void ShowBuySkinUi(GBuildingGroupSkinConfig buildingGroupSkinConfig, BuildingGroupSkinData buildingGroupSkinData, bool isTaskUnlock, bool isDiy)
    {
        HGameC.player.hscene.addSwitchAction(() =>
        {
            if (!checkCondition())
                return;

            Singleton<SubMapControl>.Instance.ChangeStateByRoom(isDiy ? 0 : buildingGroupSkinConfig.buildingID, (bool flag) =>
            {
                OpenBuySkinUi(buildingGroupSkinConfig, buildingGroupSkinData, isTaskUnlock, isDiy);
            });
        },
            () => { return !HGameUI.holidayBuySkin.isShow && HGameUI.gameOuter.IsMoveStateInner() && !Singleton<GameStateMachine>.Instance.IsChangingState; });
    }

    /// <summary>
    /// isDiy wins over isTaskUnlock. Decorate opens holidayActivity at the current unlock index, a
    /// locked task opens holidayBuySkin at that index, and an unlocked task opens holidayActivity
    /// without setting an index.
    /// </summary>
    private void OpenBuySkinUi(GBuildingGroupSkinConfig buildingGroupSkinConfig, BuildingGroupSkinData buildingGroupSkinData, bool isTaskUnlock, bool isDiy)
    {
        if (isDiy)
        {
            HGameUI.holidayActivity.SetCurUnlockIndex(buildingGroupSkinData.currUnlockIndex).Open(false, buildingGroupSkinConfig.functionID);
        }
        else if (!isTaskUnlock)
        {
            HGameUI.holidayBuySkin.Open(false, buildingGroupSkinConfig.functionID, buildingGroupSkinData.currUnlockIndex);
        }
        else
        {
            HGameUI.holidayActivity.Open(false, buildingGroupSkinConfig.functionID);
        }
    }
}
