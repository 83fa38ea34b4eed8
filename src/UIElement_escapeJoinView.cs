/*
 * Binds sixteen exported controls of a prefab to typed fields, including buttons, texts, an image
 * loader, a raw image and three nested element types, in the fixed order of the UIElementComponent
 * exports array. init builds each wrapper, names it, initialises it on its slot's GameObject and
 * registers it as a child.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class UIElement_escapeJoinView:UIElement
{
	public UIButton Button_close;
	public UIButton Button_help;
	public UIElement_node_time node_time;
	public UIText Text_title;
	public UIButton Button_join;
	public UIText Text_giftName;
	public UIObject item_root;
	public UIElement_itemCommon3 item_prefab;
	public UIText Text_already;
	public UIRawImage RawImage;
	public UIButton Button_joinTime;
	public UIText Text_time;
	public UIText itemCount;
	public UIImageLoader coinIcon;
	public UIObject itemGroup;
	public UIElement_escapeGoldView escapeGoldView;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Slots run from 0 for Button_close to 15 for escapeGoldView. Reordering the prefab's
		// exports without changing these indices binds fields to the wrong objects, and fewer than
		// sixteen entries throws.
		ElementInfo[] controls=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(controls[0].obj);
		registChild(Button_close);

		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(controls[1].obj);
		registChild(Button_help);

		// node_time and item_prefab are nested element types bound to slots 2 and 7, initialised
		// on those objects like the plain widgets.
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(controls[2].obj);
		registChild(node_time);

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(controls[3].obj);
		registChild(Text_title);

		Button_join=new UIButton();
		Button_join.name="Button_join";
		Button_join.init(controls[4].obj);
		registChild(Button_join);

		Text_giftName=new UIText();
		Text_giftName.name="Text_giftName";
		Text_giftName.init(controls[5].obj);
		registChild(Text_giftName);

		item_root=new UIObject();
		item_root.name="item_root";
		item_root.init(controls[6].obj);
		registChild(item_root);

		item_prefab=new UIElement_itemCommon3();
		item_prefab.name="item_prefab";
		item_prefab.init(controls[7].obj);
		registChild(item_prefab);

		Text_already=new UIText();
		Text_already.name="Text_already";
		Text_already.init(controls[8].obj);
		registChild(Text_already);

		RawImage=new UIRawImage();
		RawImage.name="RawImage";
		RawImage.init(controls[9].obj);
		registChild(RawImage);

		Button_joinTime=new UIButton();
		Button_joinTime.name="Button_joinTime";
		Button_joinTime.init(controls[10].obj);
		registChild(Button_joinTime);

		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(controls[11].obj);
		registChild(Text_time);

		itemCount=new UIText();
		itemCount.name="itemCount";
		itemCount.init(controls[12].obj);
		registChild(itemCount);

		coinIcon=new UIImageLoader();
		coinIcon.name="coinIcon";
		coinIcon.init(controls[13].obj);
		registChild(coinIcon);

		itemGroup=new UIObject();
		itemGroup.name="itemGroup";
		itemGroup.init(controls[14].obj);
		registChild(itemGroup);

		// escapeGoldView's init reads the exports of the slot 15 object and binds that view's nine
		// controls.
		escapeGoldView=new UIElement_escapeGoldView();
		escapeGoldView.name="escapeGoldView";
		escapeGoldView.init(controls[15].obj);
		registChild(escapeGoldView);

	}
}
