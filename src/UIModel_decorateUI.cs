/*
 * Binds eleven exported prefab nodes to typed fields for a panel with four buttons, top, bottom
 * and left containers, texts and an image. init calls base.init, reads the UIElementComponent
 * exports and wraps entries 0 to 10 in declaration order, naming each wrapper and registering it
 * as a child. Fields stay null until init has run.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_decorateUI:UIModel
{
	public UIButton button_close;
	public UIButton button_items;
	public UIButton button_floor;
	public UIButton button_clear;
	public UIObject top;
	public UIObject bottom;
	public UIText Text;
	public UIImage Image_red;
	public UIObject leftRoot;
	public UIText Text_beautification;
	public UIText Text_like;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Nodes are taken by position alone, and the names set below are not used to look them up,
		// so the export order must match the field order.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		button_close=new UIButton();
		button_close.name="button_close";
		button_close.init(infos[0].obj);
		registChild(button_close);

		button_items=new UIButton();
		button_items.name="button_items";
		button_items.init(infos[1].obj);
		registChild(button_items);

		button_floor=new UIButton();
		button_floor.name="button_floor";
		button_floor.init(infos[2].obj);
		registChild(button_floor);

		button_clear=new UIButton();
		button_clear.name="button_clear";
		button_clear.init(infos[3].obj);
		registChild(button_clear);

		top=new UIObject();
		top.name="top";
		top.init(infos[4].obj);
		registChild(top);

		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(infos[5].obj);
		registChild(bottom);

		Text=new UIText();
		Text.name="Text";
		Text.init(infos[6].obj);
		registChild(Text);

		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(infos[7].obj);
		registChild(Image_red);

		leftRoot=new UIObject();
		leftRoot.name="leftRoot";
		leftRoot.init(infos[8].obj);
		registChild(leftRoot);

		Text_beautification=new UIText();
		Text_beautification.name="Text_beautification";
		Text_beautification.init(infos[9].obj);
		registChild(Text_beautification);

		// Index 10 is the last read, so a shorter export list throws here.
		Text_like=new UIText();
		Text_like.name="Text_like";
		Text_like.init(infos[10].obj);
		registChild(Text_like);

	}
}
/// GENERATE EXPORT END
