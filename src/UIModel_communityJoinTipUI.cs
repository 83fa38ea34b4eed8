/*
 * Binds a tip panel's six exports, slots 0 to 5 of its UIElementComponent, to two buttons, three
 * texts and an image loader. After base.init, each wrapper is created, named after its field,
 * initialised on its exported object and registered as a child.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_communityJoinTipUI:UIModel
{
	public UIButton Button_close;
	public UIButton Button_join;
	public UIText Text_title;
	public UIText Text_content;
	public UIText Text_join;
	public UIImageLoader Image_left;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var exports=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);

		Button_join=new UIButton();
		Button_join.name="Button_join";
		Button_join.init(exports[1].obj);
		registChild(Button_join);

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[2].obj);
		registChild(Text_title);

		Text_content=new UIText();
		Text_content.name="Text_content";
		Text_content.init(exports[3].obj);
		registChild(Text_content);

		Text_join=new UIText();
		Text_join.name="Text_join";
		Text_join.init(exports[4].obj);
		registChild(Text_join);

		// Image_left takes the last slot, 5, so a list with fewer than six exports throws here or
		// earlier.
		Image_left=new UIImageLoader();
		Image_left.name="Image_left";
		Image_left.init(exports[5].obj);
		registChild(Image_left);
	}
}
