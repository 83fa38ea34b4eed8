/*
 * Binds a holiday skin item by wrapping fourteen exported objects by index. These cover a check
 * image, a cover, an item icon loader, a clickable background, a progress group, a second button,
 * and a lock shown with a skeleton graphic. Each wrapper is named, initialized on its object and
 * registered as a child in index order.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// UIElement_holidaySkinItem
/// </summary>
public class UIElement_holidaySkinItem:UIElement
{
	public UIImage Image_check;
	public UIImage Node_cover;
	public UIImageLoader Image_item;
	public UIButton Image_bg;
	public UIText process_Text_process;
	public UIImage process_Image_leftTop;
	public UIImage process_Image_leftTop_fill;
	public UIImage process_Image_left;
	public UIImage process_Image_left_fill;
	public UIImage process_Image_right;
	public UIImage process_Image_right_fill;
	public UIImage process;
	public UIButton button;
	public UISkeletonGraphic img_lock;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// At least fourteen exports are needed, and their order on the prefab decides which object
		// each field wraps.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_check=new UIImage();
		Image_check.name="Image_check";
		Image_check.init(list[0].obj);
		registChild(Image_check);

		Node_cover=new UIImage();
		Node_cover.name="Node_cover";
		Node_cover.init(list[1].obj);
		registChild(Node_cover);

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(list[2].obj);
		registChild(Image_item);

		// Slot 3 is wrapped as a UIButton although its field is named as an image, so callers
		// reach it as a button.
		Image_bg=new UIButton();
		Image_bg.name="Image_bg";
		Image_bg.init(list[3].obj);
		registChild(Image_bg);

		// Indices 4 to 11 form the progress group. It holds a text, then three segment images each
		// followed by its fill image, and the process image itself last at index 11.
		process_Text_process=new UIText();
		process_Text_process.name="process_Text_process";
		process_Text_process.init(list[4].obj);
		registChild(process_Text_process);

		process_Image_leftTop=new UIImage();
		process_Image_leftTop.name="process_Image_leftTop";
		process_Image_leftTop.init(list[5].obj);
		registChild(process_Image_leftTop);

		process_Image_leftTop_fill=new UIImage();
		process_Image_leftTop_fill.name="process_Image_leftTop_fill";
		process_Image_leftTop_fill.init(list[6].obj);
		registChild(process_Image_leftTop_fill);

		process_Image_left=new UIImage();
		process_Image_left.name="process_Image_left";
		process_Image_left.init(list[7].obj);
		registChild(process_Image_left);

		process_Image_left_fill=new UIImage();
		process_Image_left_fill.name="process_Image_left_fill";
		process_Image_left_fill.init(list[8].obj);
		registChild(process_Image_left_fill);

		process_Image_right=new UIImage();
		process_Image_right.name="process_Image_right";
		process_Image_right.init(list[9].obj);
		registChild(process_Image_right);

		process_Image_right_fill=new UIImage();
		process_Image_right_fill.name="process_Image_right_fill";
		process_Image_right_fill.init(list[10].obj);
		registChild(process_Image_right_fill);

		process=new UIImage();
		process.name="process";
		process.init(list[11].obj);
		registChild(process);

		button=new UIButton();
		button.name="button";
		button.init(list[12].obj);
		registChild(button);

		// The lock at index 13 uses UISkeletonGraphic, the only wrapper of that type in this
		// element.
		img_lock=new UISkeletonGraphic();
		img_lock.name="img_lock";
		img_lock.init(list[13].obj);
		registChild(img_lock);
	}
}
