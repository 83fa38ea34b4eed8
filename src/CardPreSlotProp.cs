/*
 * onUsePre spends one prop of its useType, then shows the slot in the game inner UI.
 */
using GamePlus.utils;
using TriPeaks.EnumDeclare;

public class CardPreSlotProp : CardBaseProp
{
	public override void onUsePre()
	{
		_scene.GetGamePropPart().useOneProp(useType);
		HGameC.card.GetGameInnerUI().showSlot(true);
	}
}
