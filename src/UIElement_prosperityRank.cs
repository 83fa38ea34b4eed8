/*
 * Binds one ranking row's seven widgets from exports 0 to 6 after the base setup. They are two
 * background images for other and self, nickname and rank texts, head and border image loaders,
 * and a number text. Each is named, initialized and registered as a child, and the fields start
 * null until init.
 */
using ShineEngine;

/// <summary>
/// 富甲天下排名（自动生成）
/// </summary>
public class UIElement_prosperityRank:UIElement
{
	///<summary>
	///Image_other
	///</summary>
	public UIImage Image_other;
	///<summary>
	///Image_self
	///</summary>
	public UIImage Image_self;
	///<summary>
	///昵称
	///</summary>
	public UIText Text_nickname;
	///<summary>
	///排名值
	///</summary>
	public UIText Text_rank;
	///<summary>
	///Image_head
	///</summary>
	public UIImageLoader Image_head;
	///<summary>
	///处理自己排名时，用到的边框
	///</summary>
	public UIImageLoader Image_border;
	/// <summary>
	/// Bound to exports[6], the last entry; it has no description of its own.
	/// </summary>
	public UIText Text_number;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// Index order must match the prefab, and fewer than seven exports makes infos[6] throw.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Image_other=new UIImage();
		Image_other.name="Image_other";
		Image_other.init(infos[0].obj);
		registChild(Image_other);
		
		Image_self=new UIImage();
		Image_self.name="Image_self";
		Image_self.init(infos[1].obj);
		registChild(Image_self);
		
		Text_nickname=new UIText();
		Text_nickname.name="Text_nickname";
		Text_nickname.init(infos[2].obj);
		registChild(Text_nickname);
		
		Text_rank=new UIText();
		Text_rank.name="Text_rank";
		Text_rank.init(infos[3].obj);
		registChild(Text_rank);
		
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(infos[4].obj);
		registChild(Image_head);
		
		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(infos[5].obj);
		registChild(Image_border);
		
		Text_number=new UIText();
		Text_number.name="Text_number";
		Text_number.init(infos[6].obj);
		registChild(Text_number);
		
	}
}
