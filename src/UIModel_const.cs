/// <summary>
/// Binds the exported GameObjects of a prefab to typed ShineEngine wrappers for six screens:
/// nightmareEndGameUI, nightmareEnterLevelUI, nightmareNormalVideoUI, nightmareSheepUI, nightmareUI
/// and notifyUI. Each class declares one public field per widget. Its init override runs base.init,
/// reads the exports array from the root's UIElementComponent, then for each field in turn
/// constructs the wrapper, sets its name, inits it on exports[i].obj and passes it to registChild.
/// The export index is fixed only by position in that sequence, so the order of the steps in init
/// must match the order of entries in the prefab's exports. None of these fields is assigned by
/// this code before init runs, so init must come first.
/// </summary>
public class UIModel_nightmareEndGameUI: ShineEngine.UIModel
{
	/// <summary>
	/// Fields are declared in the same order as the export slots init binds them to: spine_boy
	/// takes exports[0], each following field takes the next index, and commonResourceColumn ends
	/// at exports[42].
	/// </summary>
	public ShineEngine.UISkeletonGraphic spine_boy;
	public ShineEngine.UIImage dialog;
	public ShineEngine.UIText Text_dialog;
	public ShineEngine.UIText Text_Double;
	/// <summary>
	/// Generic scroll view whose items are UIElement_endGameReward1Item; init supplies the factory
	/// that builds those items.
	/// </summary>
	public ShineEngine.UISScrollView<UIElement_endGameReward1Item> ScrollView_Item;
	public ShineEngine.UIText Text_winst;
	public ShineEngine.UIButton Button_giveup;
	public ShineEngine.UIText Text_Button_giveup;
	public ShineEngine.UIButton Button_back;
	public ShineEngine.UIText Text_Button_back;
	public ShineEngine.UIButton Button_receive;
	public ShineEngine.UIText Text_Button_receive;
	public ShineEngine.UIImage tryAgain_title;
	public ShineEngine.UIImage welldone_title;
	public ShineEngine.UIImage Image_mask;
	public ShineEngine.UIObject root;
	public ShineEngine.UIObject towerBoxRoot;
	public ShineEngine.UIImageLoader Image_towerBox;
	public ShineEngine.UIImage towerBox_blue;
	public ShineEngine.UIObject towerBoxBar;
	public ShineEngine.UIButton btn_towerBox;
	public ShineEngine.UIObject mainRoot;
	public ShineEngine.UIObject giftOpenAnim;
	public ShineEngine.UIImage tryAgain_bg;
	public ShineEngine.UIObject welldone_bg;
	public ShineEngine.UIImage Image_Double;
	public ShineEngine.UIObject promptRoot;
	public ShineEngine.UIObject limitTimePassLevelRoot;
	public ShineEngine.UIImage limitTimePassLevelBar;
	public ShineEngine.UIObject limitTimePassLevelMask;
	public ShineEngine.UIObject limitTimePassLevelEffect;
	public ShineEngine.UIImage limitTimePassLevelBar_bg;
	public ShineEngine.UIObject baseItemRoot;
	public ShineEngine.UIImage scrollViewBg;
	public ShineEngine.UIButton Button_Close;
	public ShineEngine.UIObject texiao_shibai;
	public ShineEngine.UISkeletonGraphic spine_endPanel;
	public ShineEngine.UIObject rewardRoot;
	public ShineEngine.UIObject eff_jiesuan_2;
	public ShineEngine.UIObject eff_jiesuan_3;
	public ShineEngine.UIObject eff_jiesuan_4;
	public ShineEngine.UIButton Button_jump;
	/// <summary>
	/// Composite element type rather than a ShineEngine primitive; it takes a GameObject in init
	/// and is registered with registChild like the engine widgets above.
	/// </summary>
	public UIElement_commonResourceColumn commonResourceColumn;
	/// <summary>
	/// Requires obj to carry a UIElementComponent whose exports array holds at least 43 entries. A
	/// shorter array throws IndexOutOfRangeException at the first missing index, and the children
	/// bound before that point are already registered. Calling init again builds new wrappers,
	/// overwrites the fields and calls registChild with each new one.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// exports is read once and indexed by position. No entry is looked up by name, so the name
		// strings set below only label the wrappers and do not choose which export each one gets.
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		spine_boy=new ShineEngine.UISkeletonGraphic();
		spine_boy.name="spine_boy";
		// Every binding repeats this shape: construct, name, init on the export's GameObject, then
		// registChild. Each wrapper is therefore set up on its object before the model takes it as
		// a child.
		spine_boy.init(exports[0].obj);
		this.registChild(spine_boy);
		dialog=new ShineEngine.UIImage();
		dialog.name="dialog";
		dialog.init(exports[1].obj);
		this.registChild(dialog);
		Text_dialog=new ShineEngine.UIText();
		Text_dialog.name="Text_dialog";
		Text_dialog.init(exports[2].obj);
		this.registChild(Text_dialog);
		Text_Double=new ShineEngine.UIText();
		Text_Double.name="Text_Double";
		Text_Double.init(exports[3].obj);
		this.registChild(Text_Double);
		ScrollView_Item=new ShineEngine.UISScrollView<UIElement_endGameReward1Item>();
		// The factory is installed before name and init, so the view can already build rows by the
		// time init runs. Each call returns a fresh UIElement_endGameReward1Item rather than a
		// shared one.
		ScrollView_Item.setCreateFunc(()=>{
			return new UIElement_endGameReward1Item();
		});
		ScrollView_Item.name="ScrollView_Item";
		ScrollView_Item.init(exports[4].obj);
		this.registChild(ScrollView_Item);
		Text_winst=new ShineEngine.UIText();
		Text_winst.name="Text_winst";
		Text_winst.init(exports[5].obj);
		this.registChild(Text_winst);
		Button_giveup=new ShineEngine.UIButton();
		Button_giveup.name="Button_giveup";
		Button_giveup.init(exports[6].obj);
		this.registChild(Button_giveup);
		Text_Button_giveup=new ShineEngine.UIText();
		Text_Button_giveup.name="Text_Button_giveup";
		Text_Button_giveup.init(exports[7].obj);
		this.registChild(Text_Button_giveup);
		Button_back=new ShineEngine.UIButton();
		Button_back.name="Button_back";
		Button_back.init(exports[8].obj);
		this.registChild(Button_back);
		Text_Button_back=new ShineEngine.UIText();
		Text_Button_back.name="Text_Button_back";
		Text_Button_back.init(exports[9].obj);
		this.registChild(Text_Button_back);
		Button_receive=new ShineEngine.UIButton();
		Button_receive.name="Button_receive";
		Button_receive.init(exports[10].obj);
		this.registChild(Button_receive);
		Text_Button_receive=new ShineEngine.UIText();
		Text_Button_receive.name="Text_Button_receive";
		Text_Button_receive.init(exports[11].obj);
		this.registChild(Text_Button_receive);
		tryAgain_title=new ShineEngine.UIImage();
		tryAgain_title.name="tryAgain_title";
		tryAgain_title.init(exports[12].obj);
		this.registChild(tryAgain_title);
		welldone_title=new ShineEngine.UIImage();
		welldone_title.name="welldone_title";
		welldone_title.init(exports[13].obj);
		this.registChild(welldone_title);
		Image_mask=new ShineEngine.UIImage();
		Image_mask.name="Image_mask";
		Image_mask.init(exports[14].obj);
		this.registChild(Image_mask);
		// root is one more child at index 15; despite its name, it is registered on this model
		// like every other widget and does not parent the others here.
		root=new ShineEngine.UIObject();
		root.name="root";
		root.init(exports[15].obj);
		this.registChild(root);
		towerBoxRoot=new ShineEngine.UIObject();
		towerBoxRoot.name="towerBoxRoot";
		towerBoxRoot.init(exports[16].obj);
		this.registChild(towerBoxRoot);
		// Image_towerBox at index 17 is the only UIImageLoader in this model; the rest of the
		// tower box group takes indices 16 to 20.
		Image_towerBox=new ShineEngine.UIImageLoader();
		Image_towerBox.name="Image_towerBox";
		Image_towerBox.init(exports[17].obj);
		this.registChild(Image_towerBox);
		towerBox_blue=new ShineEngine.UIImage();
		towerBox_blue.name="towerBox_blue";
		towerBox_blue.init(exports[18].obj);
		this.registChild(towerBox_blue);
		towerBoxBar=new ShineEngine.UIObject();
		towerBoxBar.name="towerBoxBar";
		towerBoxBar.init(exports[19].obj);
		this.registChild(towerBoxBar);
		btn_towerBox=new ShineEngine.UIButton();
		btn_towerBox.name="btn_towerBox";
		btn_towerBox.init(exports[20].obj);
		this.registChild(btn_towerBox);
		mainRoot=new ShineEngine.UIObject();
		mainRoot.name="mainRoot";
		mainRoot.init(exports[21].obj);
		this.registChild(mainRoot);
		giftOpenAnim=new ShineEngine.UIObject();
		giftOpenAnim.name="giftOpenAnim";
		giftOpenAnim.init(exports[22].obj);
		this.registChild(giftOpenAnim);
		tryAgain_bg=new ShineEngine.UIImage();
		tryAgain_bg.name="tryAgain_bg";
		tryAgain_bg.init(exports[23].obj);
		this.registChild(tryAgain_bg);
		welldone_bg=new ShineEngine.UIObject();
		welldone_bg.name="welldone_bg";
		welldone_bg.init(exports[24].obj);
		this.registChild(welldone_bg);
		Image_Double=new ShineEngine.UIImage();
		Image_Double.name="Image_Double";
		Image_Double.init(exports[25].obj);
		this.registChild(Image_Double);
		promptRoot=new ShineEngine.UIObject();
		promptRoot.name="promptRoot";
		promptRoot.init(exports[26].obj);
		this.registChild(promptRoot);
		// The five limitTimePassLevel widgets take consecutive indices 27 to 31. Inserting an
		// export among them in the prefab would shift every later binding, including
		// commonResourceColumn.
		limitTimePassLevelRoot=new ShineEngine.UIObject();
		limitTimePassLevelRoot.name="limitTimePassLevelRoot";
		limitTimePassLevelRoot.init(exports[27].obj);
		this.registChild(limitTimePassLevelRoot);
		limitTimePassLevelBar=new ShineEngine.UIImage();
		limitTimePassLevelBar.name="limitTimePassLevelBar";
		limitTimePassLevelBar.init(exports[28].obj);
		this.registChild(limitTimePassLevelBar);
		limitTimePassLevelMask=new ShineEngine.UIObject();
		limitTimePassLevelMask.name="limitTimePassLevelMask";
		limitTimePassLevelMask.init(exports[29].obj);
		this.registChild(limitTimePassLevelMask);
		limitTimePassLevelEffect=new ShineEngine.UIObject();
		limitTimePassLevelEffect.name="limitTimePassLevelEffect";
		limitTimePassLevelEffect.init(exports[30].obj);
		this.registChild(limitTimePassLevelEffect);
		limitTimePassLevelBar_bg=new ShineEngine.UIImage();
		limitTimePassLevelBar_bg.name="limitTimePassLevelBar_bg";
		limitTimePassLevelBar_bg.init(exports[31].obj);
		this.registChild(limitTimePassLevelBar_bg);
		baseItemRoot=new ShineEngine.UIObject();
		baseItemRoot.name="baseItemRoot";
		baseItemRoot.init(exports[32].obj);
		this.registChild(baseItemRoot);
		scrollViewBg=new ShineEngine.UIImage();
		scrollViewBg.name="scrollViewBg";
		scrollViewBg.init(exports[33].obj);
		this.registChild(scrollViewBg);
		Button_Close=new ShineEngine.UIButton();
		Button_Close.name="Button_Close";
		Button_Close.init(exports[34].obj);
		this.registChild(Button_Close);
		texiao_shibai=new ShineEngine.UIObject();
		texiao_shibai.name="texiao_shibai";
		texiao_shibai.init(exports[35].obj);
		this.registChild(texiao_shibai);
		spine_endPanel=new ShineEngine.UISkeletonGraphic();
		spine_endPanel.name="spine_endPanel";
		spine_endPanel.init(exports[36].obj);
		this.registChild(spine_endPanel);
		rewardRoot=new ShineEngine.UIObject();
		rewardRoot.name="rewardRoot";
		rewardRoot.init(exports[37].obj);
		this.registChild(rewardRoot);
		// eff_jiesuan_2 to eff_jiesuan_4 take indices 38 to 40 in numeric order.
		eff_jiesuan_2=new ShineEngine.UIObject();
		eff_jiesuan_2.name="eff_jiesuan_2";
		eff_jiesuan_2.init(exports[38].obj);
		this.registChild(eff_jiesuan_2);
		eff_jiesuan_3=new ShineEngine.UIObject();
		eff_jiesuan_3.name="eff_jiesuan_3";
		eff_jiesuan_3.init(exports[39].obj);
		this.registChild(eff_jiesuan_3);
		eff_jiesuan_4=new ShineEngine.UIObject();
		eff_jiesuan_4.name="eff_jiesuan_4";
		eff_jiesuan_4.init(exports[40].obj);
		this.registChild(eff_jiesuan_4);
		Button_jump=new ShineEngine.UIButton();
		Button_jump.name="Button_jump";
		Button_jump.init(exports[41].obj);
		this.registChild(Button_jump);
		// The last slot, index 42, goes to the composite element, so exports must hold exactly the
		// 43 bound entries or more.
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[42].obj);
		this.registChild(commonResourceColumn);
	}
}
/// <summary>
/// Model for nightmareEnterLevelUI with ten bindings, exports[0] to exports[9], in field
/// declaration order.
/// </summary>
public class UIModel_nightmareEnterLevelUI: ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_play;
	public ShineEngine.UIImage Button_close;
	public ShineEngine.UIButton Button_skip;
	public ShineEngine.UIImageLoader Image_bg;
	public ShineEngine.UIImageLoader Image_front;
	public ShineEngine.UIImage Image_reward;
	public ShineEngine.UIText Text_skip;
	public ShineEngine.UIText Text_play;
	public ShineEngine.UIText Text_word;
	public ShineEngine.UIText Text_level;
	/// <summary>
	/// Uses the same binding sequence as the model above; a prefab with fewer than ten exports
	/// fails at the first index that is out of range.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Index 0 goes to Button_play, then Button_close at 1 and Button_skip at 2; the matching
		// texts Text_skip and Text_play come later at 6 and 7.
		Button_play=new ShineEngine.UIButton();
		Button_play.name="Button_play";
		Button_play.init(exports[0].obj);
		this.registChild(Button_play);
		Button_close=new ShineEngine.UIImage();
		Button_close.name="Button_close";
		Button_close.init(exports[1].obj);
		this.registChild(Button_close);
		Button_skip=new ShineEngine.UIButton();
		Button_skip.name="Button_skip";
		Button_skip.init(exports[2].obj);
		this.registChild(Button_skip);
		// Image_bg and Image_front are the two UIImageLoader fields here, at indices 3 and 4;
		// Image_reward at index 5 is a plain UIImage.
		Image_bg=new ShineEngine.UIImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[3].obj);
		this.registChild(Image_bg);
		Image_front=new ShineEngine.UIImageLoader();
		Image_front.name="Image_front";
		Image_front.init(exports[4].obj);
		this.registChild(Image_front);
		Image_reward=new ShineEngine.UIImage();
		Image_reward.name="Image_reward";
		Image_reward.init(exports[5].obj);
		this.registChild(Image_reward);
		Text_skip=new ShineEngine.UIText();
		Text_skip.name="Text_skip";
		Text_skip.init(exports[6].obj);
		this.registChild(Text_skip);
		Text_play=new ShineEngine.UIText();
		Text_play.name="Text_play";
		Text_play.init(exports[7].obj);
		this.registChild(Text_play);
		Text_word=new ShineEngine.UIText();
		Text_word.name="Text_word";
		Text_word.init(exports[8].obj);
		this.registChild(Text_word);
		// Text_level takes the last index, 9.
		Text_level=new ShineEngine.UIText();
		Text_level.name="Text_level";
		Text_level.init(exports[9].obj);
		this.registChild(Text_level);
	}
}
/// <summary>
/// Model for nightmareNormalVideoUI that binds nine exports, indices 0 to 8.
/// </summary>
public class UIModel_nightmareNormalVideoUI: ShineEngine.UIModel
{
	public ShineEngine.UIObject animator;
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIObject progress;
	public ShineEngine.UIObject progress_mask;
	public ShineEngine.UIImage Image_progress;
	public ShineEngine.UIObject top;
	public ShineEngine.UIObject bottom;
	public ShineEngine.UIObject progress_point;
	public ShineEngine.UIObject FlyLayer;
	/// <summary>
	/// Same sequence as the other models: base.init, then each export bound and registered in
	/// declaration order.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Indices follow declaration order: animator 0, Button_close 1, the progress group 2 to 4,
		// top 5, bottom 6, progress_point 7, FlyLayer 8.
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(exports[0].obj);
		this.registChild(animator);
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[1].obj);
		this.registChild(Button_close);
		progress=new ShineEngine.UIObject();
		progress.name="progress";
		progress.init(exports[2].obj);
		this.registChild(progress);
		progress_mask=new ShineEngine.UIObject();
		progress_mask.name="progress_mask";
		progress_mask.init(exports[3].obj);
		this.registChild(progress_mask);
		Image_progress=new ShineEngine.UIImage();
		Image_progress.name="Image_progress";
		Image_progress.init(exports[4].obj);
		this.registChild(Image_progress);
		top=new ShineEngine.UIObject();
		top.name="top";
		top.init(exports[5].obj);
		this.registChild(top);
		bottom=new ShineEngine.UIObject();
		bottom.name="bottom";
		bottom.init(exports[6].obj);
		this.registChild(bottom);
		progress_point=new ShineEngine.UIObject();
		progress_point.name="progress_point";
		progress_point.init(exports[7].obj);
		this.registChild(progress_point);
		// FlyLayer is the final slot, index 8; an exports array shorter than nine entries throws
		// here.
		FlyLayer=new ShineEngine.UIObject();
		FlyLayer.name="FlyLayer";
		FlyLayer.init(exports[8].obj);
		this.registChild(FlyLayer);
	}
}
/// <summary>
/// Model for nightmareSheepUI with fifteen bindings, indices 0 to 14.
/// </summary>
public class UIModel_nightmareSheepUI: ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIObject animator;
	public ShineEngine.UIObject bottom;
	public ShineEngine.UIObject top;
	public ShineEngine.UIObject propCard;
	/// <summary>
	/// nightmareSheep, BottomAll_MoreCards, columnItem and propCard_wild are composite element
	/// types at indices 5 to 8. They sit between engine primitives, so their slots must keep the
	/// same position in the prefab's exports.
	/// </summary>
	public UIElement_nightmareSheep nightmareSheep;
	public UIElement_gameInnerMoreCards BottomAll_MoreCards;
	public UIElement_commonResourceColumnItem columnItem;
	public UIElement_propCard propCard_wild;
	public ShineEngine.UIText Text_Goal;
	public ShineEngine.UIImage bubbleRoot;
	public ShineEngine.UIText bubble_text;
	public ShineEngine.UIImage bubble_icon;
	public ShineEngine.UIText Text_cur;
	public ShineEngine.UISkeletonGraphic spine_sheep;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// exports is again read by position only; a missing UIElementComponent leaves nothing to
		// index, and no binding below can run.
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(exports[1].obj);
		this.registChild(animator);
		bottom=new ShineEngine.UIObject();
		bottom.name="bottom";
		bottom.init(exports[2].obj);
		this.registChild(bottom);
		top=new ShineEngine.UIObject();
		top.name="top";
		top.init(exports[3].obj);
		this.registChild(top);
		// propCard is a plain UIObject at index 4, separate from propCard_wild, which is a
		// UIElement_propCard at index 8.
		propCard=new ShineEngine.UIObject();
		propCard.name="propCard";
		propCard.init(exports[4].obj);
		this.registChild(propCard);
		nightmareSheep=new UIElement_nightmareSheep();
		nightmareSheep.name="nightmareSheep";
		nightmareSheep.init(exports[5].obj);
		this.registChild(nightmareSheep);
		BottomAll_MoreCards=new UIElement_gameInnerMoreCards();
		BottomAll_MoreCards.name="BottomAll_MoreCards";
		BottomAll_MoreCards.init(exports[6].obj);
		this.registChild(BottomAll_MoreCards);
		columnItem=new UIElement_commonResourceColumnItem();
		columnItem.name="columnItem";
		columnItem.init(exports[7].obj);
		this.registChild(columnItem);
		propCard_wild=new UIElement_propCard();
		propCard_wild.name="propCard_wild";
		propCard_wild.init(exports[8].obj);
		this.registChild(propCard_wild);
		Text_Goal=new ShineEngine.UIText();
		Text_Goal.name="Text_Goal";
		Text_Goal.init(exports[9].obj);
		this.registChild(Text_Goal);
		// bubbleRoot, bubble_text and bubble_icon take consecutive indices 10 to 12.
		bubbleRoot=new ShineEngine.UIImage();
		bubbleRoot.name="bubbleRoot";
		bubbleRoot.init(exports[10].obj);
		this.registChild(bubbleRoot);
		bubble_text=new ShineEngine.UIText();
		bubble_text.name="bubble_text";
		bubble_text.init(exports[11].obj);
		this.registChild(bubble_text);
		bubble_icon=new ShineEngine.UIImage();
		bubble_icon.name="bubble_icon";
		bubble_icon.init(exports[12].obj);
		this.registChild(bubble_icon);
		Text_cur=new ShineEngine.UIText();
		Text_cur.name="Text_cur";
		Text_cur.init(exports[13].obj);
		this.registChild(Text_cur);
		// spine_sheep takes the last index, 14.
		spine_sheep=new ShineEngine.UISkeletonGraphic();
		spine_sheep.name="spine_sheep";
		spine_sheep.init(exports[14].obj);
		this.registChild(spine_sheep);
	}
}
/// <summary>
/// Model for nightmareUI, which binds nineteen exports, indices 0 to 18.
/// </summary>
public class UIModel_nightmareUI: ShineEngine.UIModel
{
	public ShineEngine.UIObject animator;
	public ShineEngine.UIObject video;
	public ShineEngine.UIImage videoBg;
	public ShineEngine.UIObject videoplay;
	public ShineEngine.UIRawImage videotex;
	public ShineEngine.UIButton Button_close;
	public UIElement_node_time node_time;
	public ShineEngine.UIObject progress;
	public ShineEngine.UIObject progress_mask;
	public ShineEngine.UIImage Image_progress;
	public UIElement_nightmareCard nightmareCard;
	public ShineEngine.UIObject GameTable;
	public ShineEngine.UIObject ClearLayer;
	public ShineEngine.UIObject top;
	public ShineEngine.UIObject bottom;
	public ShineEngine.UIObject Effect_clear;
	public ShineEngine.UIObject FlyLayer;
	public ShineEngine.UIObject Effect_tail;
	public ShineEngine.UIObject progress_point;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Same positional lookup as the other models; the field order below fixes which export
		// each wrapper receives.
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(exports[0].obj);
		this.registChild(animator);
		video=new ShineEngine.UIObject();
		video.name="video";
		video.init(exports[1].obj);
		this.registChild(video);
		videoBg=new ShineEngine.UIImage();
		videoBg.name="videoBg";
		videoBg.init(exports[2].obj);
		this.registChild(videoBg);
		videoplay=new ShineEngine.UIObject();
		videoplay.name="videoplay";
		videoplay.init(exports[3].obj);
		this.registChild(videoplay);
		// videotex at index 4 is the only UIRawImage in this document; the video group fills
		// indices 1 to 4.
		videotex=new ShineEngine.UIRawImage();
		videotex.name="videotex";
		videotex.init(exports[4].obj);
		this.registChild(videotex);
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[5].obj);
		this.registChild(Button_close);
		// node_time at index 6 and nightmareCard at index 10 are composite element types placed
		// among engine widgets, so the indices around them depend on their slots as well.
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(exports[6].obj);
		this.registChild(node_time);
		progress=new ShineEngine.UIObject();
		progress.name="progress";
		progress.init(exports[7].obj);
		this.registChild(progress);
		progress_mask=new ShineEngine.UIObject();
		progress_mask.name="progress_mask";
		progress_mask.init(exports[8].obj);
		this.registChild(progress_mask);
		Image_progress=new ShineEngine.UIImage();
		Image_progress.name="Image_progress";
		Image_progress.init(exports[9].obj);
		this.registChild(Image_progress);
		nightmareCard=new UIElement_nightmareCard();
		nightmareCard.name="nightmareCard";
		nightmareCard.init(exports[10].obj);
		this.registChild(nightmareCard);
		// GameTable and ClearLayer take indices 11 and 12, just before top and bottom at 13 and
		// 14.
		GameTable=new ShineEngine.UIObject();
		GameTable.name="GameTable";
		GameTable.init(exports[11].obj);
		this.registChild(GameTable);
		ClearLayer=new ShineEngine.UIObject();
		ClearLayer.name="ClearLayer";
		ClearLayer.init(exports[12].obj);
		this.registChild(ClearLayer);
		top=new ShineEngine.UIObject();
		top.name="top";
		top.init(exports[13].obj);
		this.registChild(top);
		bottom=new ShineEngine.UIObject();
		bottom.name="bottom";
		bottom.init(exports[14].obj);
		this.registChild(bottom);
		Effect_clear=new ShineEngine.UIObject();
		Effect_clear.name="Effect_clear";
		Effect_clear.init(exports[15].obj);
		this.registChild(Effect_clear);
		FlyLayer=new ShineEngine.UIObject();
		FlyLayer.name="FlyLayer";
		FlyLayer.init(exports[16].obj);
		this.registChild(FlyLayer);
		Effect_tail=new ShineEngine.UIObject();
		Effect_tail.name="Effect_tail";
		Effect_tail.init(exports[17].obj);
		this.registChild(Effect_tail);
		// progress_point takes the final index, 18; the other progress widgets were bound earlier
		// at 7 to 9.
		progress_point=new ShineEngine.UIObject();
		progress_point.name="progress_point";
		progress_point.init(exports[18].obj);
		this.registChild(progress_point);
	}
}
/// <summary>
/// Model for notifyUI, the smallest here, which binds four exports, indices 0 to 3.
/// </summary>
public class UIModel_notifyUI: ShineEngine.UIModel
{
	public ShineEngine.UIImage Button_close;
	public ShineEngine.UIButton twoBtn_Button_yes;
	public ShineEngine.UIText Text_word;
	public ShineEngine.UIText Text_title;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Index 0 goes to Button_close, index 1 to twoBtn_Button_yes, then the two texts at 2 and
		// 3.
		Button_close=new ShineEngine.UIImage();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		twoBtn_Button_yes=new ShineEngine.UIButton();
		twoBtn_Button_yes.name="twoBtn_Button_yes";
		twoBtn_Button_yes.init(exports[1].obj);
		this.registChild(twoBtn_Button_yes);
		Text_word=new ShineEngine.UIText();
		Text_word.name="Text_word";
		Text_word.init(exports[2].obj);
		this.registChild(Text_word);
		// Text_title is the last slot, index 3, so the prefab needs at least four exports.
		Text_title=new ShineEngine.UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[3].obj);
		this.registChild(Text_title);
	}
}
