/*
 * Binds five exported prefab objects, slots 0 to 4, to this element's fields. init runs the base
 * setup, reads the UIElementComponent exports, then builds, names, initialises and registers each
 * wrapper in slot order.
 */
using ShineEngine;

/// <summary>
/// (automake)
/// </summary>
public class UIElement_endGameReward1Item:UIElement
{
	public UIImageLoader Image_icon;
	public UIText Text;
	public UIObject doubleEff;
	public UIObject root;
	public UIImage Image_x;
	
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		var _objs=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(_objs[0].obj);
		registChild(Image_icon);
		
		Text=new UIText();
		Text.name="Text";
		Text.init(_objs[1].obj);
		registChild(Text);
		
		doubleEff=new UIObject();
		doubleEff.name="doubleEff";
		doubleEff.init(_objs[2].obj);
		registChild(doubleEff);
		
		root=new UIObject();
		root.name="root";
		root.init(_objs[3].obj);
		registChild(root);
		
		// Slot 4 is the last one read, so at least five exports are required.
		Image_x=new UIImage();
		Image_x.name="Image_x";
		Image_x.init(_objs[4].obj);
		registChild(Image_x);
	}
}
