/*
 * Binds four exported objects to a scroll view of userItemCard1 elements, a label object and two
 * toggles, registering each as a child. The scroll view receives its item factory before init runs
 * on slot 0.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_func_cardItem : UIElement
{
	public UISScrollView<UIElement_userItemCard1> Scroll_card;
	public UIObject label_up;
	public UIToggle label_up_Backs;
	public UIToggle label_up_Fronts;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Scroll_card=new UISScrollView<UIElement_userItemCard1>();
		// Each call to the factory returns a new UIElement_userItemCard1, so list entries never
		// share an instance.
		Scroll_card.setCreateFunc(()=>
		{
			return new UIElement_userItemCard1();
		});
		Scroll_card.name="Scroll_card";
		Scroll_card.init(a[0].obj);
		registChild(Scroll_card);
		label_up=new UIObject();
		label_up.name="label_up";
		label_up.init(a[1].obj);
		registChild(label_up);
		// The two toggles take slots 2 and 3, after the label object at slot 1.
		label_up_Backs=new UIToggle();
		label_up_Backs.name="label_up_Backs";
		label_up_Backs.init(a[2].obj);
		registChild(label_up_Backs);
		label_up_Fronts=new UIToggle();
		label_up_Fronts.name="label_up_Fronts";
		label_up_Fronts.init(a[3].obj);
		registChild(label_up_Fronts);
	}
}
