/*
 * onUseInner applies the add-time bomb prop, unpauses the scene and re-enables operation.
 */
using GamePlus.utils;
using TriPeaks.EnumDeclare;

public class CardPropAttachTime : CardBaseProp
{
	public override void onUseInner()
	{
		_scene.GetCardBombPart().useAddTimeBombProp();
		_scene.pause(false);
		_scene.setOperateAble(true);
	}
}
