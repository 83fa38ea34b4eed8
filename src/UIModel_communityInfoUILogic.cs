/*
 * Binds a panel's exports 0 to 2, in that order, to one button, one text and a scroll view,
 * registering each as a child after base.init.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_communityInfoUILogic:UIModel
{
	public UIButton Button_Info;
	public UIText Text_info;
	public UISScrollView<UIElement_communityInfoItem> scrollview;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var exports=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_Info=new UIButton();
		Button_Info.name="Button_Info";
		Button_Info.init(exports[0].obj);
		registChild(Button_Info);

		Text_info=new UIText();
		Text_info.name="Text_info";
		Text_info.init(exports[1].obj);
		registChild(Text_info);

		scrollview=new UISScrollView<UIElement_communityInfoItem>();
		// The factory yields a new UIElement_communityInfoItem on each call and is set before init
		// runs.
		scrollview.setCreateFunc(()=>{ return new UIElement_communityInfoItem();});
		scrollview.name="scrollview";
		scrollview.init(exports[2].obj);
		registChild(scrollview);
	}
}
