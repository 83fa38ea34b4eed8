/*
 * Binds exported prefab objects at slots 0 to 4 to typed wrapper fields. After the base setup,
 * init reads the UIElementComponent exports and builds, names, initialises and registers each
 * wrapper in index order.
 */
using ShineEngine;

/// <summary>
/// (automake)
/// </summary>
public class UIElement_endGameReward2Item:UIElement
{
	public UIImageLoader Image_icon;
	public UIText Text;
	public UIObject root;
	public UIImage Image_x;
	public UIImage Image_other;
	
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
		
		root=new UIObject();
		root.name="root";
		root.init(_objs[2].obj);
		registChild(root);
		
		Image_x=new UIImage();
		Image_x.name="Image_x";
		Image_x.init(_objs[3].obj);
		registChild(Image_x);
		
		// Slot 4 is the last index used, so the exports list must hold at least five entries.
		Image_other=new UIImage();
		Image_other.name="Image_other";
		Image_other.init(_objs[4].obj);
		registChild(Image_other);
	}
}
