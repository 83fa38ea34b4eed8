/*
 * Binds sixteen exported prefab nodes to typed wrapper fields, tying each field to a fixed index
 * in the exports array of the object's UIElementComponent. Indices 2 to 12 belong to the
 * BottomAll_MoreCards_root group. That group holds a button, a count loader image and text, sale
 * and Coast sub-objects with their texts, and wild, bg5 and free images. For every slot, init
 * constructs the wrapper, sets its name, initialises it with that slot's GameObject and passes it
 * to registChild. The fields remain null until init runs.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameInnerMoreCards:UIElement
{
	public UIImageLoader Image_dropItem;
	public UIObject eff_dropItem;
	public UIObject BottomAll_MoreCards_root;
	public UIButton BottomAll_MoreCards_root_btn;
	public UIImageLoader BottomAll_MoreCards_root_Count;
	public UIText BottomAll_MoreCards_root_CountText;
	public UIObject BottomAll_MoreCards_root_sale;
	public UIImage BottomAll_MoreCards_root_wild;
	public UIImage BottomAll_MoreCards_root_bg5;
	public UIObject BottomAll_MoreCards_root_Coast;
	public UIText BottomAll_MoreCards_root_sale_Text_sale;
	public UIText BottomAll_MoreCards_root_Coast_Coast;
	public UIImage BottomAll_MoreCards_root_free;
	public UIText Text_addNum;
	public UIObject effect_portal;
	public UIObject effect_connect;
	/// <summary>
	/// The exports array must hold at least 16 entries, since infos[15] is the last read. A shorter
	/// array throws IndexOutOfRangeException after the earlier slots have already been registered.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_dropItem=new UIImageLoader();
		Image_dropItem.name="Image_dropItem";
		Image_dropItem.init(infos[0].obj);
		registChild(Image_dropItem);

		eff_dropItem=new UIObject();
		eff_dropItem.name="eff_dropItem";
		eff_dropItem.init(infos[1].obj);
		registChild(eff_dropItem);

		// The group root sits at index 2 and its parts follow at 3 to 12. The array order, not the
		// nesting suggested by the field names, decides which node each field receives.
		BottomAll_MoreCards_root=new UIObject();
		BottomAll_MoreCards_root.name="BottomAll_MoreCards_root";
		BottomAll_MoreCards_root.init(infos[2].obj);
		registChild(BottomAll_MoreCards_root);

		BottomAll_MoreCards_root_btn=new UIButton();
		BottomAll_MoreCards_root_btn.name="BottomAll_MoreCards_root_btn";
		BottomAll_MoreCards_root_btn.init(infos[3].obj);
		registChild(BottomAll_MoreCards_root_btn);

		BottomAll_MoreCards_root_Count=new UIImageLoader();
		BottomAll_MoreCards_root_Count.name="BottomAll_MoreCards_root_Count";
		BottomAll_MoreCards_root_Count.init(infos[4].obj);
		registChild(BottomAll_MoreCards_root_Count);

		BottomAll_MoreCards_root_CountText=new UIText();
		BottomAll_MoreCards_root_CountText.name="BottomAll_MoreCards_root_CountText";
		BottomAll_MoreCards_root_CountText.init(infos[5].obj);
		registChild(BottomAll_MoreCards_root_CountText);

		BottomAll_MoreCards_root_sale=new UIObject();
		BottomAll_MoreCards_root_sale.name="BottomAll_MoreCards_root_sale";
		BottomAll_MoreCards_root_sale.init(infos[6].obj);
		registChild(BottomAll_MoreCards_root_sale);

		BottomAll_MoreCards_root_wild=new UIImage();
		BottomAll_MoreCards_root_wild.name="BottomAll_MoreCards_root_wild";
		BottomAll_MoreCards_root_wild.init(infos[7].obj);
		registChild(BottomAll_MoreCards_root_wild);

		BottomAll_MoreCards_root_bg5=new UIImage();
		BottomAll_MoreCards_root_bg5.name="BottomAll_MoreCards_root_bg5";
		BottomAll_MoreCards_root_bg5.init(infos[8].obj);
		registChild(BottomAll_MoreCards_root_bg5);

		BottomAll_MoreCards_root_Coast=new UIObject();
		BottomAll_MoreCards_root_Coast.name="BottomAll_MoreCards_root_Coast";
		BottomAll_MoreCards_root_Coast.init(infos[9].obj);
		registChild(BottomAll_MoreCards_root_Coast);

		// The sale text at 10 and the Coast text at 11 come after their parents at 6 and 9.
		// Inserting a node anywhere before them shifts both indices.
		BottomAll_MoreCards_root_sale_Text_sale=new UIText();
		BottomAll_MoreCards_root_sale_Text_sale.name="BottomAll_MoreCards_root_sale_Text_sale";
		BottomAll_MoreCards_root_sale_Text_sale.init(infos[10].obj);
		registChild(BottomAll_MoreCards_root_sale_Text_sale);

		BottomAll_MoreCards_root_Coast_Coast=new UIText();
		BottomAll_MoreCards_root_Coast_Coast.name="BottomAll_MoreCards_root_Coast_Coast";
		BottomAll_MoreCards_root_Coast_Coast.init(infos[11].obj);
		registChild(BottomAll_MoreCards_root_Coast_Coast);

		BottomAll_MoreCards_root_free=new UIImage();
		BottomAll_MoreCards_root_free.name="BottomAll_MoreCards_root_free";
		BottomAll_MoreCards_root_free.init(infos[12].obj);
		registChild(BottomAll_MoreCards_root_free);

		// Text_addNum and the two effects at 13 to 15 come after the group and sit outside the
		// BottomAll_MoreCards_root prefix.
		Text_addNum=new UIText();
		Text_addNum.name="Text_addNum";
		Text_addNum.init(infos[13].obj);
		registChild(Text_addNum);

		effect_portal=new UIObject();
		effect_portal.name="effect_portal";
		effect_portal.init(infos[14].obj);
		registChild(effect_portal);

		effect_connect=new UIObject();
		effect_connect.name="effect_connect";
		effect_connect.init(infos[15].obj);
		registChild(effect_connect);

	}
}
