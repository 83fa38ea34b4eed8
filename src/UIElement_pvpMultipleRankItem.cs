/*
 * Binds the objects of a ranking row to typed wrapper fields. init reads the exports list of the
 * UIElementComponent on the given GameObject and handles each entry by position: it creates a
 * wrapper, names it after its field, initialises it on that exported object and passes it to
 * registChild. The fields form two parallel groups, self at indices 0 to 13 and other at 14 to 26,
 * with Icon alone at 27. Every field stays null until init has run, so callers must call it before
 * reading any of them.
 */
using ShineEngine;

/// <summary>
/// 多赛程排行item排行显示界面(auto generated)
/// </summary>
public class UIElement_pvpMultipleRankItem:UIElement
{
	/// <summary>
	/// Index 0 and the first member of the self group, which runs through index 13.
	/// </summary>
	public UIObject self;
	public UIImage Image_self_number1;
	public UIImage Image_self_number2;
	public UIImage Image_self_number3;
	/// <summary>
	/// Image_self_number4 and Image_self_number are UIObject wrappers rather than UIImage, so only
	/// UIObject members can be used on them.
	/// </summary>
	public UIObject Image_self_number4;
	public UIObject Image_self_number;
	public UIText Text_self_number4;
	public UIText Text_self_number;
	public UIImageLoader Image_self_head;
	public UIImageLoader Image_self_border;
	public UIText Text_self_nickname;
	public UIText Text_self_count;
	public UIButton Image_self_gift_box;
	public UIImageLoader Image_self_icon;
	/// <summary>
	/// Index 14 and the start of the other group. Its export order differs from the self group, so
	/// the index of a self field cannot be mapped to its other twin by adding 14.
	/// </summary>
	public UIObject other;
	public UIImage Image_other_number1;
	public UIImage Image_other_number2;
	public UIImage Image_other_number3;
	public UIObject Image_other_number4;
	public UIText Text_other_number4;
	public UIObject Image_other_number;
	public UIText Text_other_number;
	public UIImageLoader Image_other_head;
	public UIText Text_other_nickname;
	public UIText Text_other_count;
	public UIImageLoader Image_other_border;
	public UIButton Image_other_gift_box;
	/// <summary>
	/// Bound to the last export, index 27, which belongs to neither group, so exports must hold at
	/// least 28 entries.
	/// </summary>
	public UIImageLoader Icon;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Entries are looked up by position only. If a slot in the component's exports is
		// reordered, inserted or removed, every later field is bound to the wrong object.
		var list=obj.transform.GetComponent<UIElementComponent>().exports;

		// Every block follows the same four steps: construct the wrapper, copy the field name into
		// name, init it on the exported object, then registChild with this element.
		self=new UIObject();
		self.name="self";
		self.init(list[0].obj);
		this.registChild(self);

		Image_self_number1=new UIImage();
		Image_self_number1.name="Image_self_number1";
		Image_self_number1.init(list[1].obj);
		this.registChild(Image_self_number1);

		Image_self_number2=new UIImage();
		Image_self_number2.name="Image_self_number2";
		Image_self_number2.init(list[2].obj);
		this.registChild(Image_self_number2);

		Image_self_number3=new UIImage();
		Image_self_number3.name="Image_self_number3";
		Image_self_number3.init(list[3].obj);
		this.registChild(Image_self_number3);

		// The self number pieces run image, image, text, text at indices 4 to 7:
		// Image_self_number4, Image_self_number, Text_self_number4, Text_self_number.
		Image_self_number4=new UIObject();
		Image_self_number4.name="Image_self_number4";
		Image_self_number4.init(list[4].obj);
		this.registChild(Image_self_number4);

		Image_self_number=new UIObject();
		Image_self_number.name="Image_self_number";
		Image_self_number.init(list[5].obj);
		this.registChild(Image_self_number);

		Text_self_number4=new UIText();
		Text_self_number4.name="Text_self_number4";
		Text_self_number4.init(list[6].obj);
		this.registChild(Text_self_number4);

		Text_self_number=new UIText();
		Text_self_number.name="Text_self_number";
		Text_self_number.init(list[7].obj);
		this.registChild(Text_self_number);

		Image_self_head=new UIImageLoader();
		Image_self_head.name="Image_self_head";
		Image_self_head.init(list[8].obj);
		this.registChild(Image_self_head);

		// The self border is at index 9, directly after the head at 8 and before the nickname at
		// 10.
		Image_self_border=new UIImageLoader();
		Image_self_border.name="Image_self_border";
		Image_self_border.init(list[9].obj);
		this.registChild(Image_self_border);

		Text_self_nickname=new UIText();
		Text_self_nickname.name="Text_self_nickname";
		Text_self_nickname.init(list[10].obj);
		this.registChild(Text_self_nickname);

		Text_self_count=new UIText();
		Text_self_count.name="Text_self_count";
		Text_self_count.init(list[11].obj);
		this.registChild(Text_self_count);

		Image_self_gift_box=new UIButton();
		Image_self_gift_box.name="Image_self_gift_box";
		Image_self_gift_box.init(list[12].obj);
		this.registChild(Image_self_gift_box);

		Image_self_icon=new UIImageLoader();
		Image_self_icon.name="Image_self_icon";
		Image_self_icon.init(list[13].obj);
		this.registChild(Image_self_icon);

		other=new UIObject();
		other.name="other";
		other.init(list[14].obj);
		this.registChild(other);

		Image_other_number1=new UIImage();
		Image_other_number1.name="Image_other_number1";
		Image_other_number1.init(list[15].obj);
		this.registChild(Image_other_number1);

		Image_other_number2=new UIImage();
		Image_other_number2.name="Image_other_number2";
		Image_other_number2.init(list[16].obj);
		this.registChild(Image_other_number2);

		Image_other_number3=new UIImage();
		Image_other_number3.name="Image_other_number3";
		Image_other_number3.init(list[17].obj);
		this.registChild(Image_other_number3);

		Image_other_number4=new UIObject();
		Image_other_number4.name="Image_other_number4";
		Image_other_number4.init(list[18].obj);
		this.registChild(Image_other_number4);

		// In the other group, Text_other_number4 comes from index 19, before Image_other_number at
		// 20. The texts and images alternate here, whereas in the self group both images come
		// before both texts.
		Text_other_number4=new UIText();
		Text_other_number4.name="Text_other_number4";
		Text_other_number4.init(list[19].obj);
		this.registChild(Text_other_number4);

		Image_other_number=new UIObject();
		Image_other_number.name="Image_other_number";
		Image_other_number.init(list[20].obj);
		this.registChild(Image_other_number);

		Text_other_number=new UIText();
		Text_other_number.name="Text_other_number";
		Text_other_number.init(list[21].obj);
		this.registChild(Text_other_number);

		Image_other_head=new UIImageLoader();
		Image_other_head.name="Image_other_head";
		Image_other_head.init(list[22].obj);
		this.registChild(Image_other_head);

		Text_other_nickname=new UIText();
		Text_other_nickname.name="Text_other_nickname";
		Text_other_nickname.init(list[23].obj);
		this.registChild(Text_other_nickname);

		Text_other_count=new UIText();
		Text_other_count.name="Text_other_count";
		Text_other_count.init(list[24].obj);
		this.registChild(Text_other_count);

		// The other border is at index 25, after nickname and count, while the self border sits at
		// 9, right after the head.
		Image_other_border=new UIImageLoader();
		Image_other_border.name="Image_other_border";
		Image_other_border.init(list[25].obj);
		this.registChild(Image_other_border);

		Image_other_gift_box=new UIButton();
		Image_other_gift_box.name="Image_other_gift_box";
		Image_other_gift_box.init(list[26].obj);
		this.registChild(Image_other_gift_box);

		// Index 27 is bound last, after the other group has finished at 26.
		Icon=new UIImageLoader();
		Icon.name="Icon";
		Icon.init(list[27].obj);
		this.registChild(Icon);

	}
}
