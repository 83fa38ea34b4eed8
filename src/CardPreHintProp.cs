/*
 * onUsePre spends one prop of its useType, then has the scene check its tool tips.
 */
using GamePlus.Analysis;
using GamePlus.utils;
using TriPeaks.EnumDeclare;

public class CardPreHintProp : CardBaseProp
{
	public override void onUsePre()
	{
		_scene.GetGamePropPart().useOneProp(useType);
		_scene.checkUseToolTips();
	}
}
