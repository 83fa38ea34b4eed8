/// <summary>
/// After the canPop gate, always runs the activity end-action check. It runs the adventure, card
/// collect, jewel merge and dinner party merge end checks only while gameOuter is shown.
/// </summary>
public class WinPopEndAction : WinPopBase
{
    public override void execute()
    {
        if (countIn && !HGameUI.gameOuter.canPop())
            return;

        HGameC.player.hactivity.checkActivityEndAction();

        if (HGameUI.gameOuter.isShow)
        {
            HGameUI.gameOuter.CheckAdventureAction();
            HGameUI.gameOuter.CheckCardCollectEndAction();
            HGameUI.gameOuter.CheckJewelMergeEndAction();
            HGameUI.gameOuter.CheckDinnerPartyMergeEndAction();
        }
    }
}
