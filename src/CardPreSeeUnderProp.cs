/*
 * onUsePre spends one prop of its useType, then has the prop part run its see-under check.
 */
using GamePlus.utils;
using TriPeaks.EnumDeclare;

public class CardPreSeeUnderProp : CardBaseProp
{
	public override void onUsePre()
	{
		_scene.GetGamePropPart().useOneProp(useType);
		_scene.GetGamePropPart().checkSeeUnder();
	}
}
