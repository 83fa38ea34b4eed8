/*
 * onUseInner applies the add-step bomb prop, then re-enables operation in the scene.
 */
using GamePlus.utils;
using TriPeaks.EnumDeclare;

public class CardPropAttachStep : CardBaseProp
{
	public override void onUseInner()
	{
		_scene.GetCardBombPart().useAddStepBombProp();
		_scene.setOperateAble(true);
	}
}
