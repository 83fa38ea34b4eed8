/*
 * Binds an excavate reward screen's prefab to typed wrappers. init takes the root GameObject and
 * reads the ordered exports array from its UIElementComponent. For each slot it builds a wrapper
 * of the field's type, names it, initializes it on that slot's object and registers it as a child.
 * A field is tied to its scene object only by array position, so the exports order in the prefab
 * must match the index order here. base.init runs first, then the 42 wrappers are built in index
 * order 0 to 41.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 此ui可使用c#语法编写
/// </summary>
public class UIModel_excavateRewardUI:UIModel
{
	/// <summary>
	/// Each public field stays null until init assigns it, so reading any of these before init has
	/// run gives null.
	/// </summary>
	public UIButton btn_close;
	public UIButton Button_help;
	public UIElement_node_time node_time;
	public UIObject mainTop;
	public UIObject mainBottom;
	public UIImage maskRoot;
	public UIElement_enterLevelBtnView Button_start;
	public UIElement_btnGiftShow btnGiftShow;
	public UIObject mainLeft;
	public UIObject mainRight;
	public UIObject gameRoot;
	public UIObject bigReward;
	public UIText rewardShowText;
	public UIButton rewardShowBtn;
	public UIText rewardShowBtnText;
	public UIObject rewardShow;
	public UIText titleText;
	public UISlider slider_groupScore;
	public UIElement_excavateScoreGift excavateScoreGift;
	public UIText score;
	public UIImageLoader Image_score;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIText fanidlReward;
	public UIText topText;
	public UIText rewardShowNum;
	public UIText silderText;
	public UIObject bigRewardParent;
	/// <summary>
	/// excavateFinishSpine and excavateSpine are skeleton wrappers, each paired with a separate
	/// UIObject (excavateFinishSpineTran, excavateSpineTran) bound to its own export slot, so each
	/// pair is two distinct registered children.
	/// </summary>
	public UISkeletonGraphic excavateFinishSpine;
	public UIObject excavateFinishSpineTran;
	public UIObject excavateSpineTran;
	public UISkeletonGraphic excavateSpine;
	public UIObject flyItem;
	public UIObject bigRewardFly;
	public UIImage bigRewardFlyMask;
	public UIText dollarText;
	public UIText dollarShowNum;
	public UIButton dollarHelpBtn;
	public UIObject dollarParent;
	public UIObject dollarEffect;
	public UIButton dollarBtn;
	public UIImage bigRewardIcon;
	public UIButton bigRewardBtn;

	/// <summary>
	/// Must receive the root object that carries UIElementComponent, because every element lookup
	/// below goes through its exports array.
	/// </summary>
	public override void init(GameObject obj)
	{
		// Base setup runs before any child is built, so the base model is already initialized when
		// registChild is first called.
		base.init(obj);
		
		// The array must hold at least 42 entries, since the last lookup is infos[41]. A shorter
		// array throws IndexOutOfRangeException partway through, leaving earlier fields assigned
		// and registered and later ones null.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		// Each block follows the same four steps: construct, set name, init on infos[i].obj, then
		// registChild. The name string matches the field name.
		btn_close=new UIButton();
		btn_close.name="btn_close";
		btn_close.init(infos[0].obj);
		registChild(btn_close);
		
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(infos[1].obj);
		registChild(Button_help);
		
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(infos[2].obj);
		registChild(node_time);
		
		mainTop=new UIObject();
		mainTop.name="mainTop";
		mainTop.init(infos[3].obj);
		registChild(mainTop);
		
		mainBottom=new UIObject();
		mainBottom.name="mainBottom";
		mainBottom.init(infos[4].obj);
		registChild(mainBottom);
		
		maskRoot=new UIImage();
		maskRoot.name="maskRoot";
		maskRoot.init(infos[5].obj);
		registChild(maskRoot);
		
		Button_start=new UIElement_enterLevelBtnView();
		Button_start.name="Button_start";
		Button_start.init(infos[6].obj);
		registChild(Button_start);
		
		btnGiftShow=new UIElement_btnGiftShow();
		btnGiftShow.name="btnGiftShow";
		btnGiftShow.init(infos[7].obj);
		registChild(btnGiftShow);
		
		mainLeft=new UIObject();
		mainLeft.name="mainLeft";
		mainLeft.init(infos[8].obj);
		registChild(mainLeft);
		
		mainRight=new UIObject();
		mainRight.name="mainRight";
		mainRight.init(infos[9].obj);
		registChild(mainRight);
		
		gameRoot=new UIObject();
		gameRoot.name="gameRoot";
		gameRoot.init(infos[10].obj);
		registChild(gameRoot);
		
		bigReward=new UIObject();
		bigReward.name="bigReward";
		bigReward.init(infos[11].obj);
		registChild(bigReward);
		
		// The index-to-field link is positional: infos[12] is the thirteenth export and becomes
		// rewardShowText. Inserting an export before it in the prefab would bind this text wrapper
		// to a different object.
		rewardShowText=new UIText();
		rewardShowText.name="rewardShowText";
		rewardShowText.init(infos[12].obj);
		registChild(rewardShowText);
		
		rewardShowBtn=new UIButton();
		rewardShowBtn.name="rewardShowBtn";
		rewardShowBtn.init(infos[13].obj);
		registChild(rewardShowBtn);
		
		rewardShowBtnText=new UIText();
		rewardShowBtnText.name="rewardShowBtnText";
		rewardShowBtnText.init(infos[14].obj);
		registChild(rewardShowBtnText);
		
		rewardShow=new UIObject();
		rewardShow.name="rewardShow";
		rewardShow.init(infos[15].obj);
		registChild(rewardShow);
		
		titleText=new UIText();
		titleText.name="titleText";
		titleText.init(infos[16].obj);
		registChild(titleText);
		
		// slider_groupScore is the only UISlider here, bound to slot 17, between titleText at 16
		// and excavateScoreGift at 18.
		slider_groupScore=new UISlider();
		slider_groupScore.name="slider_groupScore";
		slider_groupScore.init(infos[17].obj);
		registChild(slider_groupScore);
		
		excavateScoreGift=new UIElement_excavateScoreGift();
		excavateScoreGift.name="excavateScoreGift";
		excavateScoreGift.init(infos[18].obj);
		registChild(excavateScoreGift);
		
		score=new UIText();
		score.name="score";
		score.init(infos[19].obj);
		registChild(score);
		
		Image_score=new UIImageLoader();
		Image_score.name="Image_score";
		Image_score.init(infos[20].obj);
		registChild(Image_score);
		
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(infos[21].obj);
		registChild(commonResourceColumn);
		
		fanidlReward=new UIText();
		fanidlReward.name="fanidlReward";
		fanidlReward.init(infos[22].obj);
		registChild(fanidlReward);
		
		topText=new UIText();
		topText.name="topText";
		topText.init(infos[23].obj);
		registChild(topText);
		
		rewardShowNum=new UIText();
		rewardShowNum.name="rewardShowNum";
		rewardShowNum.init(infos[24].obj);
		registChild(rewardShowNum);
		
		silderText=new UIText();
		silderText.name="silderText";
		silderText.init(infos[25].obj);
		registChild(silderText);
		
		bigRewardParent=new UIObject();
		bigRewardParent.name="bigRewardParent";
		bigRewardParent.init(infos[26].obj);
		registChild(bigRewardParent);
		
		excavateFinishSpine=new UISkeletonGraphic();
		excavateFinishSpine.name="excavateFinishSpine";
		excavateFinishSpine.init(infos[27].obj);
		registChild(excavateFinishSpine);
		
		excavateFinishSpineTran=new UIObject();
		excavateFinishSpineTran.name="excavateFinishSpineTran";
		excavateFinishSpineTran.init(infos[28].obj);
		registChild(excavateFinishSpineTran);
		
		excavateSpineTran=new UIObject();
		excavateSpineTran.name="excavateSpineTran";
		excavateSpineTran.init(infos[29].obj);
		registChild(excavateSpineTran);
		
		// Slot 30 binds excavateSpine after excavateSpineTran at 29, while the finish pair is in
		// the reverse order (spine at 27, its object at 28). Each slot must match the prefab's own
		// ordering.
		excavateSpine=new UISkeletonGraphic();
		excavateSpine.name="excavateSpine";
		excavateSpine.init(infos[30].obj);
		registChild(excavateSpine);
		
		flyItem=new UIObject();
		flyItem.name="flyItem";
		flyItem.init(infos[31].obj);
		registChild(flyItem);
		
		bigRewardFly=new UIObject();
		bigRewardFly.name="bigRewardFly";
		bigRewardFly.init(infos[32].obj);
		registChild(bigRewardFly);
		
		bigRewardFlyMask=new UIImage();
		bigRewardFlyMask.name="bigRewardFlyMask";
		bigRewardFlyMask.init(infos[33].obj);
		registChild(bigRewardFlyMask);
		
		dollarText=new UIText();
		dollarText.name="dollarText";
		dollarText.init(infos[34].obj);
		registChild(dollarText);
		
		dollarShowNum=new UIText();
		dollarShowNum.name="dollarShowNum";
		dollarShowNum.init(infos[35].obj);
		registChild(dollarShowNum);
		
		dollarHelpBtn=new UIButton();
		dollarHelpBtn.name="dollarHelpBtn";
		dollarHelpBtn.init(infos[36].obj);
		registChild(dollarHelpBtn);
		
		dollarParent=new UIObject();
		dollarParent.name="dollarParent";
		dollarParent.init(infos[37].obj);
		registChild(dollarParent);
		
		dollarEffect=new UIObject();
		dollarEffect.name="dollarEffect";
		dollarEffect.init(infos[38].obj);
		registChild(dollarEffect);
		
		dollarBtn=new UIButton();
		dollarBtn.name="dollarBtn";
		dollarBtn.init(infos[39].obj);
		registChild(dollarBtn);
		
		bigRewardIcon=new UIImage();
		bigRewardIcon.name="bigRewardIcon";
		bigRewardIcon.init(infos[40].obj);
		registChild(bigRewardIcon);
		
		// bigRewardBtn at infos[41] is the last lookup and sets the minimum exports length of 42.
		bigRewardBtn=new UIButton();
		bigRewardBtn.name="bigRewardBtn";
		bigRewardBtn.init(infos[41].obj);
		registChild(bigRewardBtn);
		
	}
}
