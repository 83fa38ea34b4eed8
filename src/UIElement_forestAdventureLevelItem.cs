/*
 * Binds nine exported objects of a level item prefab to an item image loader, a number text, two
 * plain root objects, a line image, a tag root and three tag images. Each one is created, named,
 * initialised on its exported object and registered as a child in a single pass.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 元素:forestAdventureLevelItem(森林探险项)
/// </summary>
public class UIElement_forestAdventureLevelItem : UIElement
{
	public UIImageLoader Image_item;
	public UIText Text_num;
	public UIObject currentRoot;
	public UIImage Image_line;
	public UIObject root;
	public UIObject tagRoot;
	public UIImage Image_tag1;
	public UIImage Image_tag2;
	public UIImage Image_tag3;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Entry order is the contract here. Slots 0 to 8 map to the fields in the sequence below,
		// so reordering the prefab's exports without changing this code swaps which object each
		// field controls.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(a[0].obj);
		registChild(Image_item);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(a[1].obj);
		registChild(Text_num);
		currentRoot=new UIObject();
		currentRoot.name="currentRoot";
		currentRoot.init(a[2].obj);
		registChild(currentRoot);
		Image_line=new UIImage();
		Image_line.name="Image_line";
		Image_line.init(a[3].obj);
		registChild(Image_line);
		root=new UIObject();
		root.name="root";
		root.init(a[4].obj);
		registChild(root);
		tagRoot=new UIObject();
		tagRoot.name="tagRoot";
		tagRoot.init(a[5].obj);
		registChild(tagRoot);
		// The three tag images take slots 6, 7 and 8, after tagRoot at slot 5.
		Image_tag1=new UIImage();
		Image_tag1.name="Image_tag1";
		Image_tag1.init(a[6].obj);
		registChild(Image_tag1);
		Image_tag2=new UIImage();
		Image_tag2.name="Image_tag2";
		Image_tag2.init(a[7].obj);
		registChild(Image_tag2);
		Image_tag3=new UIImage();
		Image_tag3.name="Image_tag3";
		Image_tag3.init(a[8].obj);
		registChild(Image_tag3);
	}
}
