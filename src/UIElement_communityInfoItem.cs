/*
 * Binds 26 exported children of one entry to typed wrappers, arranged as two sets under the
 * containers self and other. Each set has four numbered images, an index text, a head button with
 * border and head loaders, a name text, and help and level value texts; the second set's fields
 * carry the _other suffix. init reads the UIElementComponent export array by position, creating,
 * naming and initialising one wrapper per slot and passing it to registChild. Only the unsuffixed
 * set has a leader image and a visit button.
 */
using ShineEngine;
using UnityEngine;
/// <summary>
/// 自动生成,会覆盖
/// </summary>
public class UIElement_communityInfoItem:UIElement
{
	/// <summary>
	/// The containers of the two sets, at slots 0 and 1.
	/// </summary>
	public UIObject self;
	public UIObject other;
	/// <summary>
	/// The unsuffixed number images use slots 2 to 5; their _other counterparts use 13 to 16.
	/// </summary>
	public UIImage Image_number1;
	public UIImage Image_number2;
	public UIImage Image_number3;
	public UIImage Image_number4;
	public UIText Text_index;
	public UIButton Button_head;
	public UIImageLoader Image_border;
	public UIImageLoader Image_head;
	public UIText Text_name;
	/// <summary>
	/// Image_leader and Button_visit (slots 11 and 12) have no _other counterpart.
	/// </summary>
	public UIImage Image_leader;
	public UIButton Button_visit;
	public UIImage Image_number1_other;
	public UIImage Image_number2_other;
	public UIImage Image_number3_other;
	public UIImage Image_number4_other;
	public UIText Text_index_other;
	public UIButton Button_head_other;
	public UIImageLoader Image_border_other;
	public UIImageLoader Image_head_other;
	public UIText Text_name_other;
	/// <summary>
	/// The help and level texts are read last, at slots 22 to 25, not next to the rest of their
	/// set: the plain pair takes 22 and 23 and the _other pair 24 and 25.
	/// </summary>
	public UIText Text_help_val;
	public UIText Text_level_val;
	public UIText Text_help_val_other;
	public UIText Text_level_val_other;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// The export array must have at least 26 entries (0 to 25) in this exact order, or
		// indexing throws IndexOutOfRangeException.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		self=new UIObject();
		self.name="self";
		self.init(infos[0].obj);
		registChild(self);
		
		other=new UIObject();
		other.name="other";
		other.init(infos[1].obj);
		registChild(other);
		
		Image_number1=new UIImage();
		Image_number1.name="Image_number1";
		Image_number1.init(infos[2].obj);
		registChild(Image_number1);
		
		Image_number2=new UIImage();
		Image_number2.name="Image_number2";
		Image_number2.init(infos[3].obj);
		registChild(Image_number2);
		
		Image_number3=new UIImage();
		Image_number3.name="Image_number3";
		Image_number3.init(infos[4].obj);
		registChild(Image_number3);
		
		Image_number4=new UIImage();
		Image_number4.name="Image_number4";
		Image_number4.init(infos[5].obj);
		registChild(Image_number4);
		
		Text_index=new UIText();
		Text_index.name="Text_index";
		Text_index.init(infos[6].obj);
		registChild(Text_index);
		
		Button_head=new UIButton();
		Button_head.name="Button_head";
		Button_head.init(infos[7].obj);
		registChild(Button_head);
		
		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(infos[8].obj);
		registChild(Image_border);
		
		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(infos[9].obj);
		registChild(Image_head);
		
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(infos[10].obj);
		registChild(Text_name);
		
		Image_leader=new UIImage();
		Image_leader.name="Image_leader";
		Image_leader.init(infos[11].obj);
		registChild(Image_leader);
		
		Button_visit=new UIButton();
		Button_visit.name="Button_visit";
		Button_visit.init(infos[12].obj);
		registChild(Button_visit);
		
		// Slots 13 to 21 repeat the member order of slots 2 to 10, so slot n here pairs with slot
		// n minus 11 there. For example, Button_head_other at 18 pairs with Button_head at 7.
		Image_number1_other=new UIImage();
		Image_number1_other.name="Image_number1_other";
		Image_number1_other.init(infos[13].obj);
		registChild(Image_number1_other);
		
		Image_number2_other=new UIImage();
		Image_number2_other.name="Image_number2_other";
		Image_number2_other.init(infos[14].obj);
		registChild(Image_number2_other);
		
		Image_number3_other=new UIImage();
		Image_number3_other.name="Image_number3_other";
		Image_number3_other.init(infos[15].obj);
		registChild(Image_number3_other);
		
		Image_number4_other=new UIImage();
		Image_number4_other.name="Image_number4_other";
		Image_number4_other.init(infos[16].obj);
		registChild(Image_number4_other);
		
		Text_index_other=new UIText();
		Text_index_other.name="Text_index_other";
		Text_index_other.init(infos[17].obj);
		registChild(Text_index_other);
		
		Button_head_other=new UIButton();
		Button_head_other.name="Button_head_other";
		Button_head_other.init(infos[18].obj);
		registChild(Button_head_other);
		
		Image_border_other=new UIImageLoader();
		Image_border_other.name="Image_border_other";
		Image_border_other.init(infos[19].obj);
		registChild(Image_border_other);
		
		Image_head_other=new UIImageLoader();
		Image_head_other.name="Image_head_other";
		Image_head_other.init(infos[20].obj);
		registChild(Image_head_other);
		
		Text_name_other=new UIText();
		Text_name_other.name="Text_name_other";
		Text_name_other.init(infos[21].obj);
		registChild(Text_name_other);
		
		// Help comes before level in each pair; swapping these blocks without reordering the
		// exports would bind level values to the help texts.
		Text_help_val=new UIText();
		Text_help_val.name="Text_help_val";
		Text_help_val.init(infos[22].obj);
		registChild(Text_help_val);
		
		Text_level_val=new UIText();
		Text_level_val.name="Text_level_val";
		Text_level_val.init(infos[23].obj);
		registChild(Text_level_val);
		
		Text_help_val_other=new UIText();
		Text_help_val_other.name="Text_help_val_other";
		Text_help_val_other.init(infos[24].obj);
		registChild(Text_help_val_other);
		
		Text_level_val_other=new UIText();
		Text_level_val_other.name="Text_level_val_other";
		Text_level_val_other.init(infos[25].obj);
		registChild(Text_level_val_other);
	}
}
