/*
 * onUsePre spends one prop of its useType and shows the streak-double reward view.
 */
using GamePlus.utils;
using TriPeaks.EnumDeclare;

public class CardPropStreakD : CardBaseProp
{
	public override void onUsePre()
	{
		_scene.GetGamePropPart().useOneProp(useType);
		HGameUI.gameInner.GameInnerRewardView.ShowStreakDouble(true);
	}
}
