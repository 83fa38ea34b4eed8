/*
 * Binds the exported objects of this outer UI element to typed fields. init reads
 * UIElementComponent.exports by fixed position, indexes 0 to 5 in field order. It wraps each
 * export in a UIObject, UIButton or UISkeletonGraphic, names it and registers it as a child, so
 * the prefab's export order must match these indexes.
 */
using ShineEngine;

/// <summary>
/// 外部UI 村庄-新手赛季
/// </summary>
public class UIElement_gameOuterNewTown:UIElement
{
public UIObject top;
public UIButton Button_help;
public UIButton Button_close;
public UIButton Botton_lottery;
public UISkeletonGraphic Spine_reward3;
public UIObject Layout_newTownReward3Stage;

public override void init(UnityEngine.GameObject obj)
{
	base.init(obj);
	
	ElementInfo[] exports=((UnityEngine.Component)obj.transform).GetComponent<UIElementComponent>().exports;
	
	top=new UIObject();
	top.name="top";
	top.init(exports[0].obj);
	registChild(top);
	
	Button_help=new UIButton();
	Button_help.name="Button_help";
	Button_help.init(exports[1].obj);
	registChild(Button_help);
	
	Button_close=new UIButton();
	Button_close.name="Button_close";
	Button_close.init(exports[2].obj);
	registChild(Button_close);
	
	Botton_lottery=new UIButton();
	Botton_lottery.name="Botton_lottery";
	Botton_lottery.init(exports[3].obj);
	registChild(Botton_lottery);
	
	Spine_reward3=new UISkeletonGraphic();
	Spine_reward3.name="Spine_reward3";
	Spine_reward3.init(exports[4].obj);
	registChild(Spine_reward3);
	
	Layout_newTownReward3Stage=new UIObject();
	Layout_newTownReward3Stage.name="Layout_newTownReward3Stage";
	Layout_newTownReward3Stage.init(exports[5].obj);
	registChild(Layout_newTownReward3Stage);
}

}
