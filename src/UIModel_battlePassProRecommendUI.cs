/*
 * Binds the recommend panel to its prefab by reading the root's UIElementComponent exports in
 * order. Slots 0 to 3 become a close button, a text, a scroll view of recommend items and an
 * unlock button, and each is registered as a child.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 推荐(UIModel_battlePassProRecommendUI)
/// </summary>
public class UIModel_battlePassProRecommendUI:UIModel
{
	/** 返回 */
	public UIButton Button_close;
	public UIText Text;
	public UISScrollView<UIElement_battlePassProRecommendItem> ScrollView;
	public UIButton Button_unlock;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);

		Text=new UIText();
		Text.name="Text";
		Text.init(exports[1].obj);
		registChild(Text);

		ScrollView=new UISScrollView<UIElement_battlePassProRecommendItem>();
		// The factory is set before init, so it is already in place when the scroll view is
		// initialised.
		ScrollView.setCreateFunc(()=>
		{
			return new UIElement_battlePassProRecommendItem();
		});
		ScrollView.name="ScrollView";
		ScrollView.init(exports[2].obj);
		registChild(ScrollView);

		Button_unlock=new UIButton();
		Button_unlock.name="Button_unlock";
		Button_unlock.init(exports[3].obj);
		registChild(Button_unlock);
	}
}
