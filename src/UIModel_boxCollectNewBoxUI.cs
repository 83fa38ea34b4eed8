/*
 * Binds twelve exported objects, slots 0 through 11, to typed fields in export order, each through
 * construct, name, init and registChild. Shifting the prefab's exports moves every later field
 * onto the wrong object.
 */
using ShineEngine;
public class UIModel_boxCollectNewBoxUI:UIModel
{
	public UIButton Button_close;
	public UIButton Button_giveUp;
	public UIText Text_title;
	public UIButton Button_open;
	public UIText Text_cost;
	public UIImageLoader Image_cost;
	public UIImageLoader Image_box;
	public UIText Text_prompt;
	public UIText Text_open;
	public UIObject spine;
	public UISkeletonGraphic light;
	public UISkeletonGraphic box;
	/// <summary>
	/// Requires the root's UIElementComponent to export at least 12 objects. A missing component or
	/// a shorter array throws partway through init.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Button_giveUp=new UIButton();
		Button_giveUp.name="Button_giveUp";
		Button_giveUp.init(exports[1].obj);
		registChild(Button_giveUp);
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[2].obj);
		registChild(Text_title);
		Button_open=new UIButton();
		Button_open.name="Button_open";
		Button_open.init(exports[3].obj);
		registChild(Button_open);
		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(exports[4].obj);
		registChild(Text_cost);
		Image_cost=new UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(exports[5].obj);
		registChild(Image_cost);
		// Image_cost and Image_box are both UIImageLoader wrappers, on slots 5 and 6.
		Image_box=new UIImageLoader();
		Image_box.name="Image_box";
		Image_box.init(exports[6].obj);
		registChild(Image_box);
		Text_prompt=new UIText();
		Text_prompt.name="Text_prompt";
		Text_prompt.init(exports[7].obj);
		registChild(Text_prompt);
		Text_open=new UIText();
		Text_open.name="Text_open";
		Text_open.init(exports[8].obj);
		registChild(Text_open);
		spine=new UIObject();
		spine.name="spine";
		spine.init(exports[9].obj);
		registChild(spine);
		// light and box are UISkeletonGraphic wrappers on slots 10 and 11. They are bound after
		// spine at slot 9, which is a plain UIObject.
		light=new UISkeletonGraphic();
		light.name="light";
		light.init(exports[10].obj);
		registChild(light);
		box=new UISkeletonGraphic();
		box.name="box";
		box.init(exports[11].obj);
		registChild(box);
	}
}
