/*
 * Wires one screen's prefab to typed UI wrappers held in public fields. init first performs the
 * base UIModel setup and then fetches the exports array from the UIElementComponent on the root
 * object. Walking nineteen slots in a fixed order, it creates each wrapper, gives it its field's
 * name, initializes it on the exported object and registers it as a child. Only the slot index
 * ties a field to its object, so the exports order must agree with this sequence.
 */
using ShineEngine;

/// <summary>
/// (this file by code generate,do not modify)
/// </summary>
public class UIModel_emigratedCompetition4UI:UIModel
{
	/// <summary>
	/// With no initializers, every field here reads as null until init has assigned it.
	/// </summary>
	public UIButton btn_close;
	public UIButton Button_help;
	public UIElement_node_time Node_time;
	public UIImageLoader Image_title;
	public UIObject top;
	public UIObject bottom;
	public UIObject right;
	public UIButton Button_task;
	public UIElement_enterLevelBtnView enterLevelBtnView;
	public UIObject mainView;
	public UIText Text_explain;
	public UIText Text_lv;
	public UIObject fx_one;
	public UIElement_emigratedCompetitionJoinView joinView;
	public UIObject trackRoot;
	/// <summary>
	/// Uses the TrackView4 element type, and init creates that same type for export slot 15.
	/// </summary>
	public UIElement_emigratedCompetitionTrackView4 trackView;
	public UIText Text_turnContent;
	public UIText Text_turnTime;
	public UIElement_btnGiftShow btnGiftShow;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// The array is indexed by position only, with slots 0 through 18 each used once.
		ElementInfo[] v= obj.transform.GetComponent<UIElementComponent>().exports;

		// The pattern for each child is construct, set name to the field's name, init on its
		// exported object, then registChild, so registration always happens after binding.
		btn_close=new UIButton();
		btn_close.name="btn_close";
		btn_close.init(v[0].obj);
		registChild(btn_close);
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(v[1].obj);
		registChild(Button_help);
		Node_time=new UIElement_node_time();
		Node_time.name="Node_time";
		Node_time.init(v[2].obj);
		registChild(Node_time);
		Image_title=new UIImageLoader();
		Image_title.name="Image_title";
		Image_title.init(v[3].obj);
		registChild(Image_title);
		top=new UIObject();
		top.name="top";
		top.init(v[4].obj);
		registChild(top);
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(v[5].obj);
		registChild(bottom);
		right=new UIObject();
		right.name="right";
		right.init(v[6].obj);
		registChild(right);
		Button_task=new UIButton();
		Button_task.name="Button_task";
		Button_task.init(v[7].obj);
		registChild(Button_task);
		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(v[8].obj);
		registChild(enterLevelBtnView);
		mainView=new UIObject();
		mainView.name="mainView";
		mainView.init(v[9].obj);
		registChild(mainView);
		Text_explain=new UIText();
		Text_explain.name="Text_explain";
		Text_explain.init(v[10].obj);
		registChild(Text_explain);
		Text_lv=new UIText();
		Text_lv.name="Text_lv";
		Text_lv.init(v[11].obj);
		registChild(Text_lv);
		fx_one=new UIObject();
		fx_one.name="fx_one";
		fx_one.init(v[12].obj);
		registChild(fx_one);
		joinView=new UIElement_emigratedCompetitionJoinView();
		joinView.name="joinView";
		joinView.init(v[13].obj);
		registChild(joinView);
		trackRoot=new UIObject();
		trackRoot.name="trackRoot";
		trackRoot.init(v[14].obj);
		registChild(trackRoot);
		trackView=new UIElement_emigratedCompetitionTrackView4();
		trackView.name="trackView";
		trackView.init(v[15].obj);
		registChild(trackView);
		Text_turnContent=new UIText();
		Text_turnContent.name="Text_turnContent";
		Text_turnContent.init(v[16].obj);
		registChild(Text_turnContent);
		Text_turnTime=new UIText();
		Text_turnTime.name="Text_turnTime";
		Text_turnTime.init(v[17].obj);
		registChild(Text_turnTime);
		btnGiftShow=new UIElement_btnGiftShow();
		btnGiftShow.name="btnGiftShow";
		// Slot 18 is the last and highest index read, so an exports array shorter than 19 entries
		// throws IndexOutOfRangeException at the first missing slot, and all fields from that
		// point on stay null.
		btnGiftShow.init(v[18].obj);
		registChild(btnGiftShow);
	}
}
