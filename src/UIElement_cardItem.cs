/*
 * Builds a card panel from four exported objects: a scroll view of card items, a container object
 * and two toggles.
 */
using ShineEngine;

public class UIElement_cardItem:UIElement
{
	public UISScrollView<UIElement_userItemCard> Scroll_card;
	public UIObject label_up;
	public UIToggle label_up_Backs;
	public UIToggle label_up_Fronts;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		// The item factory is set before the scroll view's own init runs. It returns a fresh
		// UIElement_userItemCard for each call, so no item is shared.
		Scroll_card=new UISScrollView<UIElement_userItemCard>();Scroll_card.setCreateFunc(()=>{return new UIElement_userItemCard();});Scroll_card.name="Scroll_card";Scroll_card.init(exports[0].obj);registChild(Scroll_card);
		label_up=new UIObject();label_up.name="label_up";label_up.init(exports[1].obj);registChild(label_up);
		label_up_Backs=new UIToggle();label_up_Backs.name="label_up_Backs";label_up_Backs.init(exports[2].obj);registChild(label_up_Backs);
		label_up_Fronts=new UIToggle();label_up_Fronts.name="label_up_Fronts";label_up_Fronts.init(exports[3].obj);registChild(label_up_Fronts);
	}
}
