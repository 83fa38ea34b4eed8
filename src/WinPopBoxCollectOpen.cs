/// <summary>
/// Queues the box-collect new-box window for up to three saved pending boxes, but only when
/// activity 544 can be joined and checkCondition passes. Each box is described in playerSave by a
/// bool pop flag and a numeric box ID. The three blocks are independent, so one execute can queue
/// one, two or three actions. Each action opens boxCollectNewBox with its own ID and clears only
/// its own flag. It is passed predicates that test that the window is hidden and that gameOuter is
/// in its inner move state.
/// </summary>
public class WinPopBoxCollectOpen : WinPopBase
{
    public override void execute()
    {
        if (!HGameC.player.hactivity.checkCanJoinActivityForG(544)) return;

        if (!checkCondition()) return;

        bool winstBoxPop = HGameC.playerSave.getBool(TriPeaks.Global.ConstData.BOX_COLLECT_WINST_BOX_POP);
        int winstBoxId = HGameC.playerSave.getStringNum(TriPeaks.Global.ConstData.BOX_COLLECT_LEVEL_WINST_ID);
        // An ID of zero or below skips the box even when its flag is set. The flag is cleared only
        // inside the action, so until that action runs the box stays pending and a later execute
        // queues it again.
        if (winstBoxPop && winstBoxId > 0)
        {
            HGameC.player.hscene.addSwitchAction(() =>
            {
                HGameUI.boxCollectNewBox.Open2(false, 972, winstBoxId);
                HGameC.playerSave.setBool(TriPeaks.Global.ConstData.BOX_COLLECT_WINST_BOX_POP, false);
            },
            () => { return !HGameUI.boxCollectNewBox.isShow; },
                () => { return HGameUI.gameOuter.IsMoveStateInner(); });
        }

        bool boxPop = HGameC.playerSave.getBool(TriPeaks.Global.ConstData.BOX_COLLECT_BOX_POP);
        int boxId = HGameC.playerSave.getStringNum(TriPeaks.Global.ConstData.BOX_COLLECT_LEVEL_DROP_ID);
        if (boxPop && boxId > 0)
        {
            HGameC.player.hscene.addSwitchAction(() =>
            {
                HGameUI.boxCollectNewBox.Open2(false, 972, boxId);
                HGameC.playerSave.setBool(TriPeaks.Global.ConstData.BOX_COLLECT_BOX_POP, false);
            },
            () => { return !HGameUI.boxCollectNewBox.isShow; },
                () => { return HGameUI.gameOuter.IsMoveStateInner(); });
        }

        bool box2Pop = HGameC.playerSave.getBool(TriPeaks.Global.ConstData.BOX_COLLECT_BOX2_POP);
        int box2Id = HGameC.playerSave.getStringNum(TriPeaks.Global.ConstData.BOX_COLLECT_LEVEL_DROP2_ID);
        if (box2Pop && box2Id > 0)
        {
            HGameC.player.hscene.addSwitchAction(() =>
            {
                HGameUI.boxCollectNewBox.Open2(false, 972, box2Id);
                HGameC.playerSave.setBool(TriPeaks.Global.ConstData.BOX_COLLECT_BOX2_POP, false);
            },
            () => { return !HGameUI.boxCollectNewBox.isShow; },
                () => { return HGameUI.gameOuter.IsMoveStateInner(); });
        }
    }
}
