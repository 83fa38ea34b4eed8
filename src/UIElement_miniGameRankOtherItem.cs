/*
 * Binds the seventeen exported children of a mini-game rank entry, slots 0 to 16, to typed
 * wrappers in declaration order. It is used as a nested element, so its init runs on a slot object
 * handed over by a parent element. It reads that object's own UIElementComponent exports, not the
 * parent's. Each wrapper is named, initialized on its slot object and registered as a child.
 */
using ShineEngine;


public class UIElement_miniGameRankOtherItem:UIElement
{
	/** 这是个图片 */
	public UIImage Image_lock;
	/** 这是个按钮 */
	public UIButton Button_reward;
	/** 这是个图片 */
	public UIImage Image_number1;
	/** 这是个图片 */
	public UIImage Image_number2;
	/** 这是个图片 */
	public UIImage Image_number3;
	/** 这是个图片 */
	public UIImage Image_number4;
	/** 这是个文本 */
	public UIText Text_index;
	/** 这是个按钮 */
	public UIButton Button_head;
	/** 这是个图片加载 */
	public UIImageLoader Image_border;
	/** 这是个图片加载 */
	public UIImageLoader Image_head;
	/** 这是个文本 */
	public UIText Text_name;
	/// <summary>
	/// Bound from slot 11 as a plain UIObject, between the name text at slot 10 and the image
	/// loader at slot 12.
	/// </summary>
	public UIObject root;
	public UIImageLoader Image_bg_other;
	/** 这是个文本 */
	public UIText Text_val;
	/// <summary>
	/// Typed UIObject at slot 14, while the image loader for the reward picture is the separate
	/// Image_reward_1 at slot 15.
	/// </summary>
	public UIObject Image_reward;
	/** 这是个图片加载 */
	public UIImageLoader Image_reward_1;
	/** 这是个文本 */
	public UIText Text_ValueName;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Indices run 0 to 16 with no gaps. Adding an export in the prefab means shifting every
		// later index here, and an array of fewer than 17 entries throws when the missing slot is
		// read.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_lock=new UIImage();
		Image_lock.name="Image_lock";
		Image_lock.init(list[0].obj);
		registChild(Image_lock);
		Button_reward=new UIButton();
		Button_reward.name="Button_reward";
		Button_reward.init(list[1].obj);
		registChild(Button_reward);
		Image_number1=new UIImage();
		Image_number1.name="Image_number1";
		Image_number1.init(list[2].obj);
		registChild(Image_number1);
		Image_number2=new UIImage();
		Image_number2.name="Image_number2";
		Image_number2.init(list[3].obj);
		registChild(Image_number2);
		Image_number3=new UIImage();
		Image_number3.name="Image_number3";
		Image_number3.init(list[4].obj);
		registChild(Image_number3);
		Image_number4=new UIImage();
		Image_number4.name="Image_number4";
		Image_number4.init(list[5].obj);
		registChild(Image_number4);
		Text_index=new UIText();
		Text_index.name="Text_index";
		Text_index.init(list[6].obj);
		registChild(Text_index);
		Button_head=new UIButton();
		Button_head.name="Button_head";
		Button_head.init(list[7].obj);
		registChild(Button_head);
		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(list[8].obj);
		registChild(Image_border);
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(list[9].obj);
		registChild(Image_head);
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(list[10].obj);
		registChild(Text_name);
		root=new UIObject();
		root.name="root";
		root.init(list[11].obj);
		registChild(root);
		Image_bg_other=new UIImageLoader();
		Image_bg_other.name="Image_bg_other";
		Image_bg_other.init(list[12].obj);
		registChild(Image_bg_other);
		Text_val=new UIText();
		Text_val.name="Text_val";
		Text_val.init(list[13].obj);
		registChild(Text_val);
		Image_reward=new UIObject();
		Image_reward.name="Image_reward";
		Image_reward.init(list[14].obj);
		registChild(Image_reward);
		Image_reward_1=new UIImageLoader();
		Image_reward_1.name="Image_reward_1";
		Image_reward_1.init(list[15].obj);
		registChild(Image_reward_1);
		Text_ValueName=new UIText();
		Text_ValueName.name="Text_ValueName";
		Text_ValueName.init(list[16].obj);
		registChild(Text_ValueName);
	}
}
