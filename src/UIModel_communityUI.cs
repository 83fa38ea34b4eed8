/*
 * Binds the 17 widgets of a community panel to its prefab's exports by position, wrapping each
 * exported object in a typed UI wrapper, initialising it and registering it as a child. The badge
 * view takes export 0. The five labels from Text_chat to Text_activity are followed by a second
 * set with a 1 suffix at exports 11 to 15, and each of those is bound to its own export.
 */
using ShineEngine;

public class UIModel_communityUI:UIModel
{
	public UIElement_communityBadgesView communityBadgesView;
	public UIObject tabRoot;
	public UIImage bg;
	public UIButton button_close;
	public UIText Text_name;
	public UIText Text_chat;
	public UIText Text_info;
	public UIText Text_daily;
	public UIText Text_donation;
	public UIText Text_activity;
	public UIImage redPoint;
	public UIText Text_chat1;
	public UIText Text_info1;
	public UIText Text_daily1;
	public UIText Text_donation1;
	public UIText Text_activity1;
	public UIText Text_Levle;
	/// <summary>
	/// Expects the root's UIElementComponent to expose at least 17 exports, indices 0 to 16. Fewer
	/// entries make an index throw, and a missing component makes the exports access throw.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var export=obj.transform.GetComponent<UIElementComponent>().exports;
		communityBadgesView=new UIElement_communityBadgesView();
		communityBadgesView.name="communityBadgesView";
		communityBadgesView.init(export[0].obj);
		registChild(communityBadgesView);
		tabRoot=new UIObject();
		tabRoot.name="tabRoot";
		tabRoot.init(export[1].obj);
		registChild(tabRoot);
		bg=new UIImage();
		bg.name="bg";
		bg.init(export[2].obj);
		registChild(bg);
		button_close=new UIButton();
		button_close.name="button_close";
		button_close.init(export[3].obj);
		registChild(button_close);
		Text_name=new UIText();
		Text_name.name="Text_name";
		Text_name.init(export[4].obj);
		registChild(Text_name);
		Text_chat=new UIText();
		Text_chat.name="Text_chat";
		Text_chat.init(export[5].obj);
		registChild(Text_chat);
		Text_info=new UIText();
		Text_info.name="Text_info";
		Text_info.init(export[6].obj);
		registChild(Text_info);
		Text_daily=new UIText();
		Text_daily.name="Text_daily";
		Text_daily.init(export[7].obj);
		registChild(Text_daily);
		Text_donation=new UIText();
		Text_donation.name="Text_donation";
		Text_donation.init(export[8].obj);
		registChild(Text_donation);
		Text_activity=new UIText();
		Text_activity.name="Text_activity";
		Text_activity.init(export[9].obj);
		registChild(Text_activity);
		redPoint=new UIImage();
		redPoint.name="redPoint";
		redPoint.init(export[10].obj);
		registChild(redPoint);
		// Starts the second set of five labels. Each is a separate UIText bound to its own export,
		// not the label of the same name above.
		Text_chat1=new UIText();
		Text_chat1.name="Text_chat1";
		Text_chat1.init(export[11].obj);
		registChild(Text_chat1);
		Text_info1=new UIText();
		Text_info1.name="Text_info1";
		Text_info1.init(export[12].obj);
		registChild(Text_info1);
		Text_daily1=new UIText();
		Text_daily1.name="Text_daily1";
		Text_daily1.init(export[13].obj);
		registChild(Text_daily1);
		Text_donation1=new UIText();
		Text_donation1.name="Text_donation1";
		Text_donation1.init(export[14].obj);
		registChild(Text_donation1);
		Text_activity1=new UIText();
		Text_activity1.name="Text_activity1";
		Text_activity1.init(export[15].obj);
		registChild(Text_activity1);
		Text_Levle=new UIText();
		Text_Levle.name="Text_Levle";
		// Text_Levle is bound to the final export, index 16. Any reordering of the prefab's
		// exports changes which object each field wraps.
		Text_Levle.init(export[16].obj);
		registChild(Text_Levle);
	}
}
