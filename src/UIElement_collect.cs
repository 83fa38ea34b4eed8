/*
 * Builds a collect entry from eight exported objects: a button, a text, a nested
 * UIElement_collectItem and five texts. Each is bound by position and registered as a child.
 */
using ShineEngine;

public class UIElement_collect:UIElement
{
	public UIButton Button;
	public UIText Text_mast;
	public UIElement_collectItem item_collectItem0;
	public UIText itemName;
	public UIText times;
	public UIText needNum;
	public UIText coinNum;
	public UIText Text_finish;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button=new UIButton();Button.name="Button";Button.init(exports[0].obj);registChild(Button);
		Text_mast=new UIText();Text_mast.name="Text_mast";Text_mast.init(exports[1].obj);registChild(Text_mast);
		// The nested item runs its own init on exports[2].obj, so that object must itself carry a
		// UIElementComponent with its own exports.
		item_collectItem0=new UIElement_collectItem();item_collectItem0.name="item_collectItem0";item_collectItem0.init(exports[2].obj);registChild(item_collectItem0);
		itemName=new UIText();itemName.name="itemName";itemName.init(exports[3].obj);registChild(itemName);
		times=new UIText();times.name="times";times.init(exports[4].obj);registChild(times);
		needNum=new UIText();needNum.name="needNum";needNum.init(exports[5].obj);registChild(needNum);
		coinNum=new UIText();coinNum.name="coinNum";coinNum.init(exports[6].obj);registChild(coinNum);
		Text_finish=new UIText();Text_finish.name="Text_finish";Text_finish.init(exports[7].obj);registChild(Text_finish);
	}
}
