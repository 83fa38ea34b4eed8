/// <summary>
/// After a successful level, queues gameOuter's play view once the guide's main step is at least 4,
/// no tutorial mask shows and no tutorial is running. The level's map config must have useType 1,
/// and the normal level must sit inside the levelBackOpenEnterLevel range.
/// </summary>
public class WinPopEnterLevel : WinPopBase
{
    public override void execute()
    {
        if (!HGameC.tutorial.IsShowTutotialMask() && GameC.player.guide.getMainStep() >= 4)
        {

            if (HGameC.playerUtil.preActivityLv <= 0 || !HGameC.playerUtil.LastLevelSuccessed)
                return;

            int level = HGameC.player.hrole.getRealMapLevelLevel(HGameC.playerUtil.preActivityLv);
            GMapLevelConfig mapLevelData = GMapLevelConfig.getG(HGameC.player.hrole.getNewAbnTestType(), level);
            if (mapLevelData == null || mapLevelData.useType != 1)
            {
                return;
            }

            if (GGlobal.levelBackOpenEnterLevel.Length < 2)
                return;

            int normalLevel = HGameC.player.hrole.getNormalLeveLevel();
            // Both bounds are inclusive: with [10, 50], normal levels 10 to 50 pass, while 9 or 51
            // are skipped.
            if (GGlobal.levelBackOpenEnterLevel[0] > normalLevel ||
                GGlobal.levelBackOpenEnterLevel[1] < normalLevel)
                return;

            if (countIn && !HGameUI.gameOuter.canPop())
                return;

            if (HGameC.tutorial.isTutorial())
                return;

            HGameC.player.hscene.addSwitchAction(() =>
            {
                if(!checkCondition())
                    return;
                
                // The action gives up if the buy-skin or function-group task window is showing
                // when it runs, and it hides the awesome-item window before showing play.
                if (HGameUI.buySkin.isShow || HGameUI.functionGroupTaskInMap.isShow)
                    return;
                
                if (HGameUI.awesomeItem.isShow)
                    HGameUI.awesomeItem.hide();

                HGameUI.gameOuter.ShowPlay(true);


                if (!HGameUI.gameOuter.isShow)
                {
                    HGameUI.gameOuter.setShowOverCall(() =>
                    {
                        GGameC.player.dispatch(640, HGameUI.enterLevel.id);
                    });
                }
            },
            () => { return !Tripeaks.Utils.WinManager.Instance.HaveFloatWindow(); }
);
        }
    }
}
