/*
 * Binds the eight exported children of a moment entry, slots 0 to 7: border and head image
 * loaders, name and word texts, a down group with its button and dialog image, and a trailing
 * image.
 */
using ShineEngine;


public class UIElement_momentItem:UIElement
{
	/** 边框 */
	public UIImageLoader Image_border;
	/** 头像 */
	public UIImageLoader Image_head;
	public UIText Text_name;
	public UIText Text_word;
	/// <summary>
	/// The down_ children sit at slots 4 and 5, before their container down at slot 6, so they are
	/// registered ahead of the group object.
	/// </summary>
	public UIButton down_Button;
	public UIImage down_Image_dialog;
	public UIObject down;
	/** 空白 */
	public UIImage Image;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Fewer than eight exports throws when the missing index is read.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(list[0].obj);
		registChild(Image_border);
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(list[1].obj);
		registChild(Image_head);
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(list[2].obj);
		registChild(Text_name);
		Text_word=new UIText();
		Text_word.name="Text_word";
		Text_word.init(list[3].obj);
		registChild(Text_word);
		down_Button=new UIButton();
		down_Button.name="down_Button";
		down_Button.init(list[4].obj);
		registChild(down_Button);
		down_Image_dialog=new UIImage();
		down_Image_dialog.name="down_Image_dialog";
		down_Image_dialog.init(list[5].obj);
		registChild(down_Image_dialog);
		down=new UIObject();
		down.name="down";
		down.init(list[6].obj);
		registChild(down);
		Image=new UIImage();
		Image.name="Image";
		Image.init(list[7].obj);
		registChild(Image);
	}
}
