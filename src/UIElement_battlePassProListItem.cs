/*
 * Binds one level row of the pass list. infos[0] to infos[2] become nested
 * UIElement_battlePassProItem cells: diamondPass, goldPass and freePass, each initialized on its
 * own exported object. They are followed by a level text, a root object and an image named
 * Image_light.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 钻石对决-列表
/// </summary>
public class UIElement_battlePassProListItem:UIElement
{
	public UIElement_battlePassProItem diamondPass;
	public UIElement_battlePassProItem goldPass;
	public UIElement_battlePassProItem freePass;
	public UIText Text_lv;
	public UIObject root;
	public UIImage Image_light;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		// Each nested init reads its own eleven exports. If a cell's object has no
		// UIElementComponent, GetComponent yields null and the row's init throws before any later
		// field is bound.
		diamondPass=new UIElement_battlePassProItem();
		diamondPass.name="diamondPass";
		diamondPass.init(infos[0].obj);
		registChild(diamondPass);

		goldPass=new UIElement_battlePassProItem();
		goldPass.name="goldPass";
		goldPass.init(infos[1].obj);
		registChild(goldPass);

		freePass=new UIElement_battlePassProItem();
		freePass.name="freePass";
		freePass.init(infos[2].obj);
		registChild(freePass);

		Text_lv=new UIText();
		Text_lv.name="Text_lv";
		Text_lv.init(infos[3].obj);
		registChild(Text_lv);

		root=new UIObject();
		root.name="root";
		root.init(infos[4].obj);
		registChild(root);

		Image_light=new UIImage();
		Image_light.name="Image_light";
		Image_light.init(infos[5].obj);
		registChild(Image_light);
	}
}
