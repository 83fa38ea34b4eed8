/*
 * Wraps the seven exported children of a memory image prefab, slots 0 to 6, in the order the
 * fields are declared. Each child is named, initialized and registered before the next one is
 * read.
 */
using ShineEngine;


public class UIElement_memoryImage:UIElement
{
	/** 这是个图片加载 */
	public UIImageLoader Image_preview;
	/** 这是个文本 */
	public UIText Text;
	/** 这是个图片 */
	public UIImage Image_new;
	/** 这是个图片 */
	public UIImage Button_video;
	/** 这是个按钮 */
	public UIButton background;
	/** 描述 */
	public UIText desc;
	/** 这是个图片 */
	public UIImage Button_L0UK;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Slot indices are fixed, so the prefab must export at least seven entries in this order.
		// Button_video and Button_L0UK are typed UIImage, and background is the only UIButton.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_preview=new UIImageLoader();
		Image_preview.name="Image_preview";
		Image_preview.init(list[0].obj);
		registChild(Image_preview);
		Text=new UIText();
		Text.name="Text";
		Text.init(list[1].obj);
		registChild(Text);
		Image_new=new UIImage();
		Image_new.name="Image_new";
		Image_new.init(list[2].obj);
		registChild(Image_new);
		Button_video=new UIImage();
		Button_video.name="Button_video";
		Button_video.init(list[3].obj);
		registChild(Button_video);
		background=new UIButton();
		background.name="background";
		background.init(list[4].obj);
		registChild(background);
		desc=new UIText();
		desc.name="desc";
		desc.init(list[5].obj);
		registChild(desc);
		Button_L0UK=new UIImage();
		Button_L0UK.name="Button_L0UK";
		Button_L0UK.init(list[6].obj);
		registChild(Button_L0UK);
	}
}
