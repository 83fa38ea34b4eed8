/*
 * Binds nine exported objects of a shop item prefab to two image loaders, three texts, three
 * images and a button, registering each as a child in slot order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_fruitSlotsShopItem : UIElement
{
	public UIImageLoader Image_item;
	public UIText Text_count;
	public UIText Text_name;
	public UIButton Button;
	public UIImage cover;
	public UIImage rare;
	public UIImage normal;
	public UIText cover_Text_have;
	public UIImageLoader Image_score;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Indices 0 to 8 are read. A shorter array throws, and a reordered one binds fields to the
		// wrong objects.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(a[0].obj);
		registChild(Image_item);
		Text_count=new UIText();
		Text_count.name="Text_count";
		Text_count.init(a[1].obj);
		registChild(Text_count);
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(a[2].obj);
		registChild(Text_name);
		Button=new UIButton();
		Button.name="Button";
		Button.init(a[3].obj);
		registChild(Button);
		cover=new UIImage();
		cover.name="cover";
		cover.init(a[4].obj);
		registChild(cover);
		rare=new UIImage();
		rare.name="rare";
		rare.init(a[5].obj);
		registChild(rare);
		normal=new UIImage();
		normal.name="normal";
		normal.init(a[6].obj);
		registChild(normal);
		// cover_Text_have takes slot 7, after the cover, rare and normal images at slots 4 to 6.
		// Image_score takes the last slot, 8.
		cover_Text_have=new UIText();
		cover_Text_have.name="cover_Text_have";
		cover_Text_have.init(a[7].obj);
		registChild(cover_Text_have);
		Image_score=new UIImageLoader();
		Image_score.name="Image_score";
		Image_score.init(a[8].obj);
		registChild(Image_score);
	}
}
