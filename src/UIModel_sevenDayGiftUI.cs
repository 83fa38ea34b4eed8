/*
 * Binds the seven-day gift screen's prefab to typed wrappers. After base.init, init walks the
 * root's exports list in a fixed order of eight positions, then wraps, names and registers each
 * exported GameObject as a child.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 七日礼包界面(自动生成)
/// </summary>
public class UIModel_sevenDayGiftUI:UIModel
{
	public UIText Text_title;
	public UIButton Button_close;
	public UIObject bigRewardItem;
	public UISScrollView<UIElement_sevenDayRewardItem> left_scrollView;
	public UIButton Button_get;
	public UIText Text_coolDown;
	public UIText Text_get;
	public UIImage Image_red;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Fields map to export indices 0 to 7 in declaration order, so the prefab's export list
		// must keep that order and length.
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[0].obj);
		registChild(Text_title);
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[1].obj);
		registChild(Button_close);
		bigRewardItem=new UIObject();
		bigRewardItem.name="bigRewardItem";
		bigRewardItem.init(exports[2].obj);
		registChild(bigRewardItem);
		left_scrollView=new UISScrollView<UIElement_sevenDayRewardItem>();
		// The item factory is set before init, so it is already in place whenever the scroll view
		// first needs to build a UIElement_sevenDayRewardItem.
		left_scrollView.setCreateFunc(()=>new UIElement_sevenDayRewardItem());
		left_scrollView.name="left_scrollView";
		left_scrollView.init(exports[3].obj);
		registChild(left_scrollView);
		Button_get=new UIButton();
		Button_get.name="Button_get";
		Button_get.init(exports[4].obj);
		registChild(Button_get);
		Text_coolDown=new UIText();
		Text_coolDown.name="Text_coolDown";
		Text_coolDown.init(exports[5].obj);
		registChild(Text_coolDown);
		Text_get=new UIText();
		Text_get.name="Text_get";
		Text_get.init(exports[6].obj);
		registChild(Text_get);
		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(exports[7].obj);
		registChild(Image_red);
	}
}
