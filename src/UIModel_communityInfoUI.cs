/*
 * Binds a panel's exported GameObjects to typed wrapper fields. init first calls base.init on the
 * root object and reads the exports list from its UIElementComponent. Then, for each of the 29
 * slots in index order, it creates a wrapper, names it after its field, initialises it on
 * exports[i].obj and registers it as a child of this model. Nothing checks which kind of object an
 * export holds, so each field gets whatever sits at its index in the prefab's export order. Fields
 * stay null until init has run.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_communityInfoUI:UIModel
{
	public UIElement_communityBadgesView communityBadgesView;
	public UIButton Button_head;
	public UIImage bg;
	public UIButton button_close;
	public UIText Text_id;
	public UIText Text_tile;
	public UIText Text_desc;
	public UIInputField InputField;
	public UIImage ScrollBg;
	/// <summary>
	/// communtiy_type and communtiy_level share one element type and differ only by export slot, 9
	/// versus 10. Swapping those two exports in the prefab would swap the fields without any error.
	/// </summary>
	public UIElement_communityJoinItem communtiy_type;
	public UIElement_communityJoinItem communtiy_level;
	public UIElement_communityActiveView communityActiveView;
	public UIText Text_active;
	public UIText Text_capacity;
	public UIText Text_capacity_val;
	public UIButton Button_quit;
	public UIText Text_quit;
	public UIButton Button_save;
	public UIText Text_save;
	public UIText Text_placeholder;
	public UIText Text_badges;
	public UIButton Button_id;
	public UIText curr_level;
	public UIText to_level;
	public UISlider exp;
	public UIImageLoader icon;
	public UIButton reward;
	public UIText expCount;
	public UIObject tipsRoot;

	public override void init(GameObject obj)
	{
		// This runs before any child is registered, so the base setup on obj is done by the time
		// registChild is first called.
		base.init(obj);

		// Exports are read by position: slot 0 is the badges view and slot 28 is tipsRoot. A list
		// with fewer than 29 entries throws an out-of-range exception partway through, leaving
		// earlier fields bound and later ones null.
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;

		// Every block repeats one pattern: construct, set name, init on the exported object, then
		// registChild. Adding a field means adding a block with the next free index and a matching
		// export in the prefab.
		communityBadgesView=new UIElement_communityBadgesView();
		communityBadgesView.name="communityBadgesView";
		communityBadgesView.init(exports[0].obj);
		registChild(communityBadgesView);

		Button_head=new UIButton();
		Button_head.name="Button_head";
		Button_head.init(exports[1].obj);
		registChild(Button_head);

		bg=new UIImage();
		bg.name="bg";
		bg.init(exports[2].obj);
		registChild(bg);

		button_close=new UIButton();
		button_close.name="button_close";
		button_close.init(exports[3].obj);
		registChild(button_close);

		Text_id=new UIText();
		Text_id.name="Text_id";
		Text_id.init(exports[4].obj);
		registChild(Text_id);

		Text_tile=new UIText();
		Text_tile.name="Text_tile";
		Text_tile.init(exports[5].obj);
		registChild(Text_tile);

		Text_desc=new UIText();
		Text_desc.name="Text_desc";
		Text_desc.init(exports[6].obj);
		registChild(Text_desc);

		InputField=new UIInputField();
		InputField.name="InputField";
		InputField.init(exports[7].obj);
		registChild(InputField);

		ScrollBg=new UIImage();
		ScrollBg.name="ScrollBg";
		ScrollBg.init(exports[8].obj);
		registChild(ScrollBg);

		communtiy_type=new UIElement_communityJoinItem();
		communtiy_type.name="communtiy_type";
		communtiy_type.init(exports[9].obj);
		registChild(communtiy_type);

		communtiy_level=new UIElement_communityJoinItem();
		communtiy_level.name="communtiy_level";
		communtiy_level.init(exports[10].obj);
		registChild(communtiy_level);

		communityActiveView=new UIElement_communityActiveView();
		communityActiveView.name="communityActiveView";
		communityActiveView.init(exports[11].obj);
		registChild(communityActiveView);

		Text_active=new UIText();
		Text_active.name="Text_active";
		Text_active.init(exports[12].obj);
		registChild(Text_active);

		Text_capacity=new UIText();
		Text_capacity.name="Text_capacity";
		Text_capacity.init(exports[13].obj);
		registChild(Text_capacity);

		Text_capacity_val=new UIText();
		Text_capacity_val.name="Text_capacity_val";
		Text_capacity_val.init(exports[14].obj);
		registChild(Text_capacity_val);

		Button_quit=new UIButton();
		Button_quit.name="Button_quit";
		Button_quit.init(exports[15].obj);
		registChild(Button_quit);

		Text_quit=new UIText();
		Text_quit.name="Text_quit";
		Text_quit.init(exports[16].obj);
		registChild(Text_quit);

		Button_save=new UIButton();
		Button_save.name="Button_save";
		Button_save.init(exports[17].obj);
		registChild(Button_save);

		Text_save=new UIText();
		Text_save.name="Text_save";
		Text_save.init(exports[18].obj);
		registChild(Text_save);

		Text_placeholder=new UIText();
		Text_placeholder.name="Text_placeholder";
		Text_placeholder.init(exports[19].obj);
		registChild(Text_placeholder);

		Text_badges=new UIText();
		Text_badges.name="Text_badges";
		Text_badges.init(exports[20].obj);
		registChild(Text_badges);

		Button_id=new UIButton();
		Button_id.name="Button_id";
		Button_id.init(exports[21].obj);
		registChild(Button_id);

		curr_level=new UIText();
		curr_level.name="curr_level";
		curr_level.init(exports[22].obj);
		registChild(curr_level);

		to_level=new UIText();
		to_level.name="to_level";
		to_level.init(exports[23].obj);
		registChild(to_level);

		exp=new UISlider();
		exp.name="exp";
		exp.init(exports[24].obj);
		registChild(exp);

		icon=new UIImageLoader();
		icon.name="icon";
		icon.init(exports[25].obj);
		registChild(icon);

		reward=new UIButton();
		reward.name="reward";
		reward.init(exports[26].obj);
		registChild(reward);

		expCount=new UIText();
		expCount.name="expCount";
		expCount.init(exports[27].obj);
		registChild(expCount);

		// tipsRoot takes the last slot, 28, and is wrapped as a bare UIObject with no more
		// specific type.
		tipsRoot=new UIObject();
		tipsRoot.name="tipsRoot";
		tipsRoot.init(exports[28].obj);
		registChild(tipsRoot);
	}
}
