/*
 * Binds the Klondike mini-game screen's prefab to typed wrappers. init reads the
 * UIElementComponent export list on the root GameObject and fills the 41 fields from slots 0 to
 * 40, in the order they are declared. For each slot it creates the matching wrapper, names it,
 * initialises it on that export's GameObject and registers it as a child of this model. The public
 * fields stay null until init has run, so nothing may touch a control before then. Binding is
 * purely positional, so the field order here has to match the export order saved in the prefab.
 */
using ShineEngine;

/// <summary>
/// miniKlondikeInnerUI
/// </summary>
public class UIModel_miniKlondikeInnerUI:UIModel
{ 
	/// <summary>
	/// Root of the main view, bound from export slot 0; each field after it is filled from the next
	/// slot in declaration order.
	/// </summary>
	public UIObject mainView;
	public UIButton Button_close;
	/// <summary>
	/// Declared and built as a UIButton rather than an image wrapper, so the score frame is handled
	/// as a button.
	/// </summary>
	public UIButton Image_score;
	public UIText Text_score;
	public UIButton Button_info;
	public UIObject info;
	/// <summary>
	/// Paged list of rule items. Its element type fixes which class the factory set in init must
	/// return.
	/// </summary>
	public UISScrollView<UIElement_klondikeInfoItem> Scroll_info;
	public UIButton Button_info_left;
	public UIButton Button_info_right;
	public UIObject table;
	/// <summary>
	/// The stock, waste, foundation and tableau fields are only the containers for the card areas;
	/// no individual card is bound by this model.
	/// </summary>
	public UIObject stock;
	public UIObject waste;
	public UIObject foundation;
	public UIObject tableau;
	public UISkeletonGraphic Spine_hint;
	public UISkeletonGraphic Spine_hint2;
	/// <summary>
	/// Spine_auto and Spine_hint3 are plain UIObject wrappers, unlike the UISkeletonGraphic hints
	/// around them, so no skeleton members are available on these two.
	/// </summary>
	public UIObject Spine_auto;
	public UIObject Spine_hint3;
	public UISkeletonGraphic Spine_hint4;
	public UISkeletonGraphic Spine_pointer;
	/// <summary>
	/// The four prop buttons share the UIElement_threeClearPropBtn element type, so they expose the
	/// same members as each other.
	/// </summary>
	public UIElement_threeClearPropBtn Button_magic;
	public UIElement_threeClearPropBtn Button_shuffle;
	public UIElement_threeClearPropBtn Button_hint;
	public UIElement_threeClearPropBtn Button_undo;
	/// <summary>
	/// Bound as a UIImageLoader, not a UIButton, despite its name.
	/// </summary>
	public UIImageLoader Button_bet;
	public UIText Text_bet;
	public UIObject exitConfirmPanel;
	public UIButton Button_continue;
	public UIButton Button_exit;
	public UIObject giftRoot;
	public UIButton Button_gift;
	public UIImage Image_red;
	public UIImage Image_giftTime;
	public UIText Text_giftTime;
	public UIText Text_level;
	public UIText Text_aimScore;
	public UIObject sliderScore;
	public UIImage Image_sliderScore;
	public UIImage Image_aimScore;
	public UIImageLoader Image_magic;
	public UIButton Button_end;
	
	///<summary>
	/// 构造UI ///
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// The base model is set up first, before any child is registered against it.
		base.init(obj);
		// The root must carry a UIElementComponent. Its exports list is the only source for every
		// binding below, read by position.
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		mainView=new UIObject();//mainView 主界面1
		mainView.name="mainView";
		// Each wrapper is initialised on the GameObject in its slot and then registered. A
		// reordered prefab therefore shifts every binding after the change.
		mainView.init(exports[0].obj);
		registChild(mainView);
		Button_close=new UIButton();//关闭
		Button_close.name="Button_close";
		Button_close.init(exports[1].obj);
		registChild(Button_close);
		Image_score=new UIButton();//金币框
		Image_score.name="Image_score";
		Image_score.init(exports[2].obj);
		registChild(Image_score);
		Text_score=new UIText();//info
		Text_score.name="Text_score";
		Text_score.init(exports[3].obj);
		registChild(Text_score);
		Button_info=new UIButton();//规则
		Button_info.name="Button_info";
		Button_info.init(exports[4].obj);
		registChild(Button_info);
		info=new UIObject();//info
		info.name="info";
		info.init(exports[5].obj);
		registChild(info);
		// The item factory is set before init, so it is already in place when the scroll view
		// initialises; each call returns a new UIElement_klondikeInfoItem.
		Scroll_info=new UISScrollView<UIElement_klondikeInfoItem>();
		Scroll_info.setCreateFunc(()=>new UIElement_klondikeInfoItem());
		Scroll_info.name="Scroll_info";
		Scroll_info.init(exports[6].obj);
		registChild(Scroll_info);
		Button_info_left=new UIButton();//Button_info_left
		Button_info_left.name="Button_info_left";
		Button_info_left.init(exports[7].obj);
		registChild(Button_info_left);
		Button_info_right=new UIButton();//Button_info_right
		Button_info_right.name="Button_info_right";
		Button_info_right.init(exports[8].obj);
		registChild(Button_info_right);
		// Slots 9 to 13 bind the table and then its four card areas, in that order.
		table=new UIObject();//区域
		table.name="table";
		table.init(exports[9].obj);
		registChild(table);
		stock=new UIObject();//stock
		stock.name="stock";
		stock.init(exports[10].obj);
		registChild(stock);
		waste=new UIObject();//waste
		waste.name="waste";
		waste.init(exports[11].obj);
		registChild(waste);
		foundation=new UIObject();//foundation
		foundation.name="foundation";
		foundation.init(exports[12].obj);
		registChild(foundation);
		tableau=new UIObject();//tableau
		tableau.name="tableau";
		tableau.init(exports[13].obj);
		registChild(tableau);
		// Slots 14 to 19 are the animation and pointer objects; four of them are skeleton graphics
		// and two are plain objects.
		Spine_hint=new UISkeletonGraphic();//时间即将到底
		Spine_hint.name="Spine_hint";
		Spine_hint.init(exports[14].obj);
		registChild(Spine_hint);
		Spine_hint2=new UISkeletonGraphic();//时间即将到底
		Spine_hint2.name="Spine_hint2";
		Spine_hint2.init(exports[15].obj);
		registChild(Spine_hint2);
		Spine_auto=new UIObject();//时间即将到底_auto
		Spine_auto.name="Spine_auto";
		Spine_auto.init(exports[16].obj);
		registChild(Spine_auto);
		Spine_hint3=new UIObject();//时间即将到底3
		Spine_hint3.name="Spine_hint3";
		Spine_hint3.init(exports[17].obj);
		registChild(Spine_hint3);
		Spine_hint4=new UISkeletonGraphic();//x2
		Spine_hint4.name="Spine_hint4";
		Spine_hint4.init(exports[18].obj);
		registChild(Spine_hint4);
		Spine_pointer=new UISkeletonGraphic();//卡槽指引
		Spine_pointer.name="Spine_pointer";
		Spine_pointer.init(exports[19].obj);
		registChild(Spine_pointer);
		// Slots 20 to 23 are the prop buttons, in the order magic, shuffle, hint, undo.
		Button_magic=new UIElement_threeClearPropBtn();//魔法棒
		Button_magic.name="Button_magic";
		Button_magic.init(exports[20].obj);
		registChild(Button_magic);
		Button_shuffle=new UIElement_threeClearPropBtn();//重新发牌
		Button_shuffle.name="Button_shuffle";
		Button_shuffle.init(exports[21].obj);
		registChild(Button_shuffle);
		Button_hint=new UIElement_threeClearPropBtn();//提示
		Button_hint.name="Button_hint";
		Button_hint.init(exports[22].obj);
		registChild(Button_hint);
		Button_undo=new UIElement_threeClearPropBtn();//撤销
		Button_undo.name="Button_undo";
		Button_undo.init(exports[23].obj);
		registChild(Button_undo);
		Button_bet=new UIImageLoader();//下注金额
		Button_bet.name="Button_bet";
		Button_bet.init(exports[24].obj);
		registChild(Button_bet);
		Text_bet=new UIText();//下注金额
		Text_bet.name="Text_bet";
		Text_bet.init(exports[25].obj);
		registChild(Text_bet);
		// Slots 26 to 28 hold the exit confirmation panel followed by its two buttons.
		exitConfirmPanel=new UIObject();//退出确认面板
		exitConfirmPanel.name="exitConfirmPanel";
		exitConfirmPanel.init(exports[26].obj);
		registChild(exitConfirmPanel);
		Button_continue=new UIButton();//继续游戏
		Button_continue.name="Button_continue";
		Button_continue.init(exports[27].obj);
		registChild(Button_continue);
		Button_exit=new UIButton();//直接退出
		Button_exit.name="Button_exit";
		Button_exit.init(exports[28].obj);
		registChild(Button_exit);
		// Slots 29 to 33 bind the gift area: its root, its button, the red-dot image and the timer
		// background and text.
		giftRoot=new UIObject();//giftRoot
		giftRoot.name="giftRoot";
		giftRoot.init(exports[29].obj);
		registChild(giftRoot);
		Button_gift=new UIButton();//礼物按钮
		Button_gift.name="Button_gift";
		Button_gift.init(exports[30].obj);
		registChild(Button_gift);
		Image_red=new UIImage();//红点提示
		Image_red.name="Image_red";
		Image_red.init(exports[31].obj);
		registChild(Image_red);
		Image_giftTime=new UIImage();//giftTime倒计时背景
		Image_giftTime.name="Image_giftTime";
		Image_giftTime.init(exports[32].obj);
		registChild(Image_giftTime);
		Text_giftTime=new UIText();//giftTime
		Text_giftTime.name="Text_giftTime";
		Text_giftTime.init(exports[33].obj);
		registChild(Text_giftTime);
		Text_level=new UIText();//level
		Text_level.name="Text_level";
		Text_level.init(exports[34].obj);
		registChild(Text_level);
		Text_aimScore=new UIText();//目标分数
		Text_aimScore.name="Text_aimScore";
		Text_aimScore.init(exports[35].obj);
		registChild(Text_aimScore);
		// Slots 36 to 38 bind the score slider's container, its fill image and the end marker
		// image.
		sliderScore=new UIObject();//sliderScore
		sliderScore.name="sliderScore";
		sliderScore.init(exports[36].obj);
		registChild(sliderScore);
		Image_sliderScore=new UIImage();//Image_sliderScore
		Image_sliderScore.name="Image_sliderScore";
		Image_sliderScore.init(exports[37].obj);
		registChild(Image_sliderScore);
		Image_aimScore=new UIImage();//终点
		Image_aimScore.name="Image_aimScore";
		Image_aimScore.init(exports[38].obj);
		registChild(Image_aimScore);
		Image_magic=new UIImageLoader();//魔法棒加号
		Image_magic.name="Image_magic";
		Image_magic.init(exports[39].obj);
		registChild(Image_magic);
		Button_end=new UIButton();//关卡已完成
		Button_end.name="Button_end";
		Button_end.init(exports[40].obj);
		// Slot 40 is the last one read, so the prefab must export at least 41 objects for init to
		// finish.
		registChild(Button_end);
	}
}
