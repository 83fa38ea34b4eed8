/*
 * Binds a tab prefab's 13 exported objects, slots 0 to 12, to typed ShineEngine wrappers after
 * base.init has set up the element itself. Each wrapper is named after its field, initialized on
 * its slot's object and registered as a child. Fields are null until init runs.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;using ShineEngine;
public class UIElement_decorateTabItem:UIElement
{
	public ShineEngine.UIImageLoader image_icon;
	public ShineEngine.UIImageLoader Image_more;
	public ShineEngine.UIImage Image_arrow;
	public ShineEngine.UIObject moreTabRoot;
	public ShineEngine.UIImage ScrollView;
	public ShineEngine.UIText text_more;
	public ShineEngine.UIObject centerRoot;
	/// <summary>
	/// Toggle is the only UIToggle in this element and is bound from slot 7.
	/// </summary>
	public ShineEngine.UIToggle Toggle;
	/// <summary>
	/// normal (slot 8) and selected (slot 9) are two separate image wrappers on their own exported
	/// objects.
	/// </summary>
	public ShineEngine.UIImage normal;
	public ShineEngine.UIImage selected;
	public ShineEngine.UIImage Image_red_select;
	public ShineEngine.UIImageLoader Image_select;
	public ShineEngine.UIImage Image_red;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// exports must hold at least 13 entries in field order. A missing UIElementComponent gives
		// null here and then a NullReferenceException.
		ShineEngine.ElementInfo[] objs=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		image_icon=new ShineEngine.UIImageLoader();
		image_icon.name="image_icon";
		image_icon.init(objs[0].obj);
		base.registChild(image_icon);
		Image_more=new ShineEngine.UIImageLoader();
		Image_more.name="Image_more";
		Image_more.init(objs[1].obj);
		base.registChild(Image_more);
		Image_arrow=new ShineEngine.UIImage();
		Image_arrow.name="Image_arrow";
		Image_arrow.init(objs[2].obj);
		base.registChild(Image_arrow);
		moreTabRoot=new ShineEngine.UIObject();
		moreTabRoot.name="moreTabRoot";
		moreTabRoot.init(objs[3].obj);
		base.registChild(moreTabRoot);
		ScrollView=new ShineEngine.UIImage();
		ScrollView.name="ScrollView";
		ScrollView.init(objs[4].obj);
		base.registChild(ScrollView);
		text_more=new ShineEngine.UIText();
		text_more.name="text_more";
		text_more.init(objs[5].obj);
		base.registChild(text_more);
		centerRoot=new ShineEngine.UIObject();
		centerRoot.name="centerRoot";
		centerRoot.init(objs[6].obj);
		base.registChild(centerRoot);
		// The toggle is bound like the other widgets, with no handler attached here.
		Toggle=new ShineEngine.UIToggle();
		Toggle.name="Toggle";
		Toggle.init(objs[7].obj);
		base.registChild(Toggle);
		normal=new ShineEngine.UIImage();
		normal.name="normal";
		normal.init(objs[8].obj);
		base.registChild(normal);
		selected=new ShineEngine.UIImage();
		selected.name="selected";
		selected.init(objs[9].obj);
		base.registChild(selected);
		Image_red_select=new ShineEngine.UIImage();
		Image_red_select.name="Image_red_select";
		Image_red_select.init(objs[10].obj);
		base.registChild(Image_red_select);
		Image_select=new ShineEngine.UIImageLoader();
		Image_select.name="Image_select";
		Image_select.init(objs[11].obj);
		base.registChild(Image_select);
		// Image_red (slot 12) and Image_red_select (slot 10) bind to different exported objects.
		Image_red=new ShineEngine.UIImage();
		Image_red.name="Image_red";
		Image_red.init(objs[12].obj);
		base.registChild(Image_red);
	}
}
