/*
 * Binds a player info panel's 18 exports, slots 0 to 17 of its UIElementComponent, to typed
 * wrapper fields after base.init on the root. For each slot, a wrapper is constructed, named after
 * its field, initialised on the exported object and registered as a child, so the assignments
 * below follow the prefab's export order. Image loaders take slots 0, 8, 9 and 17. The rest are
 * texts, buttons, one image at slot 3 and one bare object at slot 4.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_communityPlayerInfoUI:UIModel
{
	public UIImageLoader Image_head;
	public UIText Text_name;
	public UIText Text_desc;
	public UIImage Image_leader;
	/// <summary>
	/// communtiyRoot is wrapped as a bare UIObject at slot 4, separate from the community name text
	/// and button at slots 5 and 6.
	/// </summary>
	public UIObject communtiyRoot;
	public UIText Text_communtiy_name;
	public UIButton Button_communtiy;
	public UIText Text_room_desc;
	public UIImageLoader Image_card_front;
	public UIImageLoader Image_card_back;
	public UIText level;
	public UIText help;
	public UIText prosperity;
	public UIText achievement;
	public UIButton Button_visit;
	public UIButton Button_close;
	public UIButton Button_delete;
	public UIImageLoader Image_border;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var exports=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_head=new UIImageLoader();
		Image_head.name="Image_head";
		Image_head.init(exports[0].obj);
		registChild(Image_head);

		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(exports[1].obj);
		registChild(Text_name);

		Text_desc=new UIText();
		Text_desc.name="Text_desc";
		Text_desc.init(exports[2].obj);
		registChild(Text_desc);

		Image_leader=new UIImage();
		Image_leader.name="Image_leader";
		Image_leader.init(exports[3].obj);
		registChild(Image_leader);

		communtiyRoot=new UIObject();
		communtiyRoot.name="communtiyRoot";
		communtiyRoot.init(exports[4].obj);
		registChild(communtiyRoot);

		Text_communtiy_name=new UIText();
		Text_communtiy_name.name="Text_communtiy_name";
		Text_communtiy_name.init(exports[5].obj);
		registChild(Text_communtiy_name);

		Button_communtiy=new UIButton();
		Button_communtiy.name="Button_communtiy";
		Button_communtiy.init(exports[6].obj);
		registChild(Button_communtiy);

		Text_room_desc=new UIText();
		Text_room_desc.name="Text_room_desc";
		Text_room_desc.init(exports[7].obj);
		registChild(Text_room_desc);

		// The card front and back are two image loaders in adjacent slots, 8 and 9, and only the
		// index tells them apart. Swapping those exports swaps the fields without any error.
		Image_card_front=new UIImageLoader();
		Image_card_front.name="Image_card_front";
		Image_card_front.init(exports[8].obj);
		registChild(Image_card_front);

		Image_card_back=new UIImageLoader();
		Image_card_back.name="Image_card_back";
		Image_card_back.init(exports[9].obj);
		registChild(Image_card_back);

		level=new UIText();
		level.name="level";
		level.init(exports[10].obj);
		registChild(level);

		help=new UIText();
		help.name="help";
		help.init(exports[11].obj);
		registChild(help);

		prosperity=new UIText();
		prosperity.name="prosperity";
		prosperity.init(exports[12].obj);
		registChild(prosperity);

		achievement=new UIText();
		achievement.name="achievement";
		achievement.init(exports[13].obj);
		registChild(achievement);

		Button_visit=new UIButton();
		Button_visit.name="Button_visit";
		Button_visit.init(exports[14].obj);
		registChild(Button_visit);

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[15].obj);
		registChild(Button_close);

		Button_delete=new UIButton();
		Button_delete.name="Button_delete";
		Button_delete.init(exports[16].obj);
		registChild(Button_delete);

		// Image_border takes the last slot, 17. An exports list with only 17 entries throws here,
		// after every other field has been bound.
		Image_border=new UIImageLoader();
		Image_border.name="Image_border";
		Image_border.init(exports[17].obj);
		registChild(Image_border);
	}
}
