/*
 * Binds five exported objects of a prefab instance, in fixed array order, to a skeleton loader, an
 * image, a text and two plain objects, registering each as a child.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_fishResItem : UIElement
{
	public UISkeletonGraphicLoader icon;
	public UIImage newImage;
	public UIText count;
	public UIObject root;
	public UIObject center;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Index i in exports must match the slot used below, and an array shorter than five
		// entries throws when a missing slot is read.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		icon=new UISkeletonGraphicLoader();
		icon.name="icon";
		icon.init(a[0].obj);
		registChild(icon);
		newImage=new UIImage();
		newImage.name="newImage";
		newImage.init(a[1].obj);
		registChild(newImage);
		count=new UIText();
		count.name="count";
		count.init(a[2].obj);
		registChild(count);
		root=new UIObject();
		root.name="root";
		root.init(a[3].obj);
		registChild(root);
		center=new UIObject();
		center.name="center";
		center.init(a[4].obj);
		registChild(center);
	}
}
