/*
 * Binds a community join panel's 17 exports, slots 0 to 16, to typed wrappers in index order after
 * base.init on the root. Each wrapper is constructed, named after its field, initialised on
 * exports[i].obj and registered as a child. This layout differs from communityInfoUI in two ways.
 * The badges and active views sit at slots 0 and 1 here, and type and level are plain texts rather
 * than join items. So one export order would not fit both models.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_communityJoinUI:UIModel
{
	public UIElement_communityBadgesView communityBadgesView;
	public UIElement_communityActiveView communityActiveView;
	public UIImage bg;
	public UIButton button_close;
	public UIText Text_id;
	public UIText Text_tile;
	public UIText Text_desc;
	public UIText Text_type;
	public UIText Text_type_val;
	public UIText Text_level;
	public UIText Text_level_val;
	public UIText Text_active;
	public UIText Text_capacity;
	public UIText Text_capacity_val;
	/// <summary>
	/// Text and Button are named after their types alone and bind to slots 14 and 15. The name
	/// string set on each is likewise just "Text" and "Button".
	/// </summary>
	public UIText Text;
	public UIButton Button;
	public UIText community_Levle;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// An exports list with fewer than 17 entries throws an out-of-range exception before
		// community_Levle is bound.
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;

		communityBadgesView=new UIElement_communityBadgesView();
		communityBadgesView.name="communityBadgesView";
		communityBadgesView.init(exports[0].obj);
		registChild(communityBadgesView);

		communityActiveView=new UIElement_communityActiveView();
		communityActiveView.name="communityActiveView";
		communityActiveView.init(exports[1].obj);
		registChild(communityActiveView);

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

		Text_type=new UIText();
		Text_type.name="Text_type";
		Text_type.init(exports[7].obj);
		registChild(Text_type);

		Text_type_val=new UIText();
		Text_type_val.name="Text_type_val";
		Text_type_val.init(exports[8].obj);
		registChild(Text_type_val);

		Text_level=new UIText();
		Text_level.name="Text_level";
		Text_level.init(exports[9].obj);
		registChild(Text_level);

		Text_level_val=new UIText();
		Text_level_val.name="Text_level_val";
		Text_level_val.init(exports[10].obj);
		registChild(Text_level_val);

		Text_active=new UIText();
		Text_active.name="Text_active";
		Text_active.init(exports[11].obj);
		registChild(Text_active);

		Text_capacity=new UIText();
		Text_capacity.name="Text_capacity";
		Text_capacity.init(exports[12].obj);
		registChild(Text_capacity);

		Text_capacity_val=new UIText();
		Text_capacity_val.name="Text_capacity_val";
		Text_capacity_val.init(exports[13].obj);
		registChild(Text_capacity_val);

		Text=new UIText();
		Text.name="Text";
		Text.init(exports[14].obj);
		registChild(Text);

		Button=new UIButton();
		Button.name="Button";
		Button.init(exports[15].obj);
		registChild(Button);

		// community_Levle takes the last slot, 16, and its field and name string use the same
		// spelling.
		community_Levle=new UIText();
		community_Levle.name="community_Levle";
		community_Levle.init(exports[16].obj);
		registChild(community_Levle);
	}
}
