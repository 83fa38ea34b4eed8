/*
 * Binds the 15 exported objects of the excavate maze ranking screen to typed wrapper fields. It
 * reads the exports array of the root's UIElementComponent by position, from 0 to 14. Each wrapper
 * is created, named, initialised and registered as a child. The ranking scroll view also gets an
 * item factory before its own init.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 排行榜界面
/// </summary>
public class UIModel_excavateMazeRankUI : UIModel
{
	public UIButton Button_close;
	public UIButton Button_help;
	/// <summary>
	/// Scroll view whose items are UIElement_excavateMazeRankItem instances produced by the factory
	/// set in init.
	/// </summary>
	public UISScrollView<UIElement_excavateMazeRankItem> ranking;
	public UIObject top;
	public UIObject bottom;
	public UIObject mail;
	public UIText mailText;
	public UIObject empty;
	public UIObject nor;
	public UIElement_node_time2 node_time2;
	public UIText Text_empty;
	public UIButton Button_join;
	public UIText Text;
	public UIText Text_title;
	/// <summary>
	/// self is a standalone UIElement_excavateMazeRankItem bound at export 14. It is the same
	/// element type the ranking list creates for its items, but the list does not create it.
	/// </summary>
	public UIElement_excavateMazeRankItem self;

	public override void init(GameObject obj)
	{
		base.init(obj);
		var e = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(e[0].obj);
		registChild(Button_close);
		Button_help = new UIButton();
		Button_help.name = "Button_help";
		Button_help.init(e[1].obj);
		registChild(Button_help);
		ranking = new UISScrollView<UIElement_excavateMazeRankItem>();
		// The factory is set before init, so it is already in place when the scroll view
		// initialises; each call returns a new item element.
		ranking.setCreateFunc(()=>new UIElement_excavateMazeRankItem());
		ranking.name = "ranking";
		ranking.init(e[2].obj);
		registChild(ranking);
		top = new UIObject();
		top.name = "top";
		top.init(e[3].obj);
		registChild(top);
		bottom = new UIObject();
		bottom.name = "bottom";
		bottom.init(e[4].obj);
		registChild(bottom);
		mail = new UIObject();
		mail.name = "mail";
		mail.init(e[5].obj);
		registChild(mail);
		mailText = new UIText();
		mailText.name = "mailText";
		mailText.init(e[6].obj);
		registChild(mailText);
		empty = new UIObject();
		empty.name = "empty";
		empty.init(e[7].obj);
		registChild(empty);
		nor = new UIObject();
		nor.name = "nor";
		nor.init(e[8].obj);
		registChild(nor);
		node_time2 = new UIElement_node_time2();
		node_time2.name = "node_time2";
		node_time2.init(e[9].obj);
		registChild(node_time2);
		Text_empty = new UIText();
		Text_empty.name = "Text_empty";
		Text_empty.init(e[10].obj);
		registChild(Text_empty);
		Button_join = new UIButton();
		Button_join.name = "Button_join";
		Button_join.init(e[11].obj);
		registChild(Button_join);
		Text = new UIText();
		Text.name = "Text";
		Text.init(e[12].obj);
		registChild(Text);
		Text_title = new UIText();
		Text_title.name = "Text_title";
		Text_title.init(e[13].obj);
		registChild(Text_title);
		// Index 14 is the last export, so the prefab must export at least 15 objects in this
		// order.
		self = new UIElement_excavateMazeRankItem();
		self.name = "self";
		self.init(e[14].obj);
		registChild(self);
	}
}
