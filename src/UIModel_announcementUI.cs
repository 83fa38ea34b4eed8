/*
 * Binds the announcement screen. init maps exports 0 to 3 to left and right buttons, a scroll view
 * whose factory makes UIElement_anounceItem instances, and a count text. The factory is set before
 * the scroll view's init, so it is present when init runs. Each control is named and registered in
 * export order.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_announcementUI : UIModel
{
	public UIButton Button_left;
	public UIButton Button_right;
	public UISScrollView<UIElement_anounceItem> sScrollView;
	public UIText count;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_left=new UIButton();
		Button_left.name="Button_left";
		Button_left.init(elements[0].obj);
		registChild(Button_left);
		
		Button_right=new UIButton();
		Button_right.name="Button_right";
		Button_right.init(elements[1].obj);
		registChild(Button_right);
		
		sScrollView=new UISScrollView<UIElement_anounceItem>();
		sScrollView.setCreateFunc(()=>new UIElement_anounceItem());
		sScrollView.name="sScrollView";
		sScrollView.init(elements[2].obj);
		registChild(sScrollView);
		
		count=new UIText();
		count.name="count";
		count.init(elements[3].obj);
		registChild(count);
	}
}
