/// <summary>
/// Binds the nineteen exported objects of a competition screen's GameObject, indices 0 to 18, to
/// typed wrappers and registers each as a child of the model. init reads the UIElementComponent
/// exports once and steps through them in declaration order. It creates, names, initialises and
/// registers one wrapper per export. Fields are null until init has run, and a partly failed init
/// leaves only the earlier fields set.
/// </summary>
public class UIModel_emigratedCompetition1UI:ShineEngine.UIModel
{
	public ShineEngine.UIButton btn_close;
	public ShineEngine.UIButton Button_help;
	public UIElement_node_time Node_time;
	public ShineEngine.UIImageLoader Image_title;
	public ShineEngine.UIObject top;
	public ShineEngine.UIObject bottom;
	public ShineEngine.UIObject right;
	public ShineEngine.UIButton Button_task;
	public UIElement_enterLevelBtnView enterLevelBtnView;
	public ShineEngine.UIObject mainView;
	public ShineEngine.UIText Text_explain;
	public ShineEngine.UIText Text_lv;
	public ShineEngine.UIObject fx_one;
	public UIElement_emigratedCompetitionJoinView joinView;
	public ShineEngine.UIObject trackRoot;
	public UIElement_emigratedCompetitionTrackView1 trackView;
	public ShineEngine.UIText Text_turnContent;
	public ShineEngine.UIText Text_turnTime;
	public UIElement_btnGiftShow btnGiftShow;

	/// <summary>
	/// Binding is positional. If the prefab's exports were reordered, Image_title, for example,
	/// would be bound to whatever object lands at index 3.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		// The close button here is btn_close rather than Button_close, and the name string set on
		// it follows that spelling. Node_time below is likewise capitalised, unlike node_time in
		// the florist models.
		btn_close=new ShineEngine.UIButton();
		btn_close.name="btn_close";
		btn_close.init(exports[0].obj);
		this.registChild(btn_close);
		Button_help=new ShineEngine.UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[1].obj);
		this.registChild(Button_help);
		Node_time=new UIElement_node_time();
		Node_time.name="Node_time";
		Node_time.init(exports[2].obj);
		this.registChild(Node_time);
		Image_title=new ShineEngine.UIImageLoader();
		Image_title.name="Image_title";
		Image_title.init(exports[3].obj);
		this.registChild(Image_title);
		// top, bottom and right come from consecutive exports 4 to 6 and are bare UIObject
		// wrappers, registered like any other child.
		top=new ShineEngine.UIObject();
		top.name="top";
		top.init(exports[4].obj);
		this.registChild(top);
		bottom=new ShineEngine.UIObject();
		bottom.name="bottom";
		bottom.init(exports[5].obj);
		this.registChild(bottom);
		right=new ShineEngine.UIObject();
		right.name="right";
		right.init(exports[6].obj);
		this.registChild(right);
		Button_task=new ShineEngine.UIButton();
		Button_task.name="Button_task";
		Button_task.init(exports[7].obj);
		this.registChild(Button_task);
		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(exports[8].obj);
		this.registChild(enterLevelBtnView);
		mainView=new ShineEngine.UIObject();
		mainView.name="mainView";
		mainView.init(exports[9].obj);
		this.registChild(mainView);
		Text_explain=new ShineEngine.UIText();
		Text_explain.name="Text_explain";
		Text_explain.init(exports[10].obj);
		this.registChild(Text_explain);
		Text_lv=new ShineEngine.UIText();
		Text_lv.name="Text_lv";
		Text_lv.init(exports[11].obj);
		this.registChild(Text_lv);
		fx_one=new ShineEngine.UIObject();
		fx_one.name="fx_one";
		fx_one.init(exports[12].obj);
		this.registChild(fx_one);
		// joinView, trackRoot and trackView come from consecutive exports 13 to 15. trackView is
		// built as UIElement_emigratedCompetitionTrackView1, so another track view type needs both
		// this declaration and the constructor call changed.
		joinView=new UIElement_emigratedCompetitionJoinView();
		joinView.name="joinView";
		joinView.init(exports[13].obj);
		this.registChild(joinView);
		trackRoot=new ShineEngine.UIObject();
		trackRoot.name="trackRoot";
		trackRoot.init(exports[14].obj);
		this.registChild(trackRoot);
		trackView=new UIElement_emigratedCompetitionTrackView1();
		trackView.name="trackView";
		trackView.init(exports[15].obj);
		this.registChild(trackView);
		Text_turnContent=new ShineEngine.UIText();
		Text_turnContent.name="Text_turnContent";
		Text_turnContent.init(exports[16].obj);
		this.registChild(Text_turnContent);
		Text_turnTime=new ShineEngine.UIText();
		Text_turnTime.name="Text_turnTime";
		Text_turnTime.init(exports[17].obj);
		this.registChild(Text_turnTime);
		// btnGiftShow is the final export, at index 18, so the exports list needs at least 19
		// entries. A shorter one throws here, after the first 18 children are already registered.
		btnGiftShow=new UIElement_btnGiftShow();
		btnGiftShow.name="btnGiftShow";
		btnGiftShow.init(exports[18].obj);
		this.registChild(btnGiftShow);

	}
} // end class
