/*
 * Binds the exported GameObjects of the excavate maze screen to typed wrapper fields. init first
 * runs the UIModel base setup. It then reads the exports array from the root's UIElementComponent.
 * In one fixed sequence it creates each wrapper, names it after its field, initializes it on the
 * GameObject at a hard-coded export index and registers it as a child. Every field stays null
 * until init runs, so init must be called with the screen's root object before any field is used.
 */
using ShineEngine;

/// <summary>
/// Declares 46 child wrappers, one per export slot from 0 through 45, and the slot order on the
/// prefab must match the order init reads them in.
/// </summary>
public class UIModel_excavateMazeUI:UIModel
{
	public UIButton btn_close;
	public UIButton Button_help;
	public UIElement_node_time node_time;
	public UIObject mainTop;
	public UIObject mainBottom;
	public UIImage maskRoot;
	/// <summary>
	/// Composite element types such as this one go through the same construct, name, init and
	/// registChild steps as the plain widgets.
	/// </summary>
	public UIElement_enterLevelBtnView Button_start;
	public UIElement_btnGiftShow btnGiftShow;
	public UIObject mainLeft;
	public UIObject mainRight;
	public UIObject gameRoot;
	public UIObject bigReward;
	public UIText titleText;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIText fanidlReward;
	public UIText topText;
	public UIText rewardShowNum;
	public UIObject bigRewardParent;
	public UIObject excavateSpineTran;
	public UISkeletonGraphic excavateSpine;
	public UIObject flyItem;
	public UIButton bigRewardBtn;
	public UIText boxScoreText;
	public UISlider boxSlider;
	public UIButton boxBtn;
	public UIText boxDes;
	/// <summary>
	/// The three prop slots share one element type and differ only by export index, 26, 27 and 28,
	/// so swapping two indexes swaps the slots on screen without raising any error.
	/// </summary>
	public UIElement_excavateMazeProp excavateMazeProp_1;
	public UIElement_excavateMazeProp excavateMazeProp_2;
	public UIElement_excavateMazeProp excavateMazeProp_3;
	public UIElement_excavateMazeItem excavateMazeItem;
	public UIObject propSkillRoot;
	public UIElement_excavateMazePropSkill excavateMazePropSkill;
	public UISkeletonGraphic boxSpine;
	public UIImage boxRewardMask;
	public UIObject gameCoverLockLayer;
	public UIElement_excavateMazeCoverItem excavateMazeCoverItem;
	public UIObject gameRootUpLayer;
	public UIObject doorEffect;
	public UIImage propLayer;
	public UIObject bottom;
	public UIButton propLayerBtn;
	public UIObject phyParent;
	public UIObject phy;
	public UIElement_verticalRank3 verticalRank3;
	public UIImageLoader phyIcon;
	public UIText phyNum;

	public UIModel_excavateMazeUI()
	{
	}

	public override void init(UnityEngine.GameObject obj)
	{
		// Runs before any child is built, so whatever the base class sets up from obj is in place
		// before the first registChild call.
		base.init(obj);
	
		// The root must carry a UIElementComponent whose exports array has at least 46 entries.
		// With a shorter array, the first out-of-range exports[n] throws IndexOutOfRangeException
		// partway through, and every field after it stays null.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		// Each block follows the same order: construct, set name to the field's own name, init on
		// the exported GameObject, then registChild, so the child is already bound to its object
		// when the parent records it.
		btn_close=new UIButton();
		btn_close.name="btn_close";
		// Indexes are positional: reordering the exports list on the prefab silently binds fields
		// to the wrong objects instead of failing.
		btn_close.init(exports[0].obj);
		registChild(btn_close);
		
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[1].obj);
		registChild(Button_help);
		
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(exports[2].obj);
		registChild(node_time);
		
		mainTop=new UIObject();
		mainTop.name="mainTop";
		mainTop.init(exports[3].obj);
		registChild(mainTop);
		
		mainBottom=new UIObject();
		mainBottom.name="mainBottom";
		mainBottom.init(exports[4].obj);
		registChild(mainBottom);
		
		maskRoot=new UIImage();
		maskRoot.name="maskRoot";
		maskRoot.init(exports[5].obj);
		registChild(maskRoot);
		
		Button_start=new UIElement_enterLevelBtnView();
		Button_start.name="Button_start";
		Button_start.init(exports[6].obj);
		registChild(Button_start);
		
		btnGiftShow=new UIElement_btnGiftShow();
		btnGiftShow.name="btnGiftShow";
		btnGiftShow.init(exports[7].obj);
		registChild(btnGiftShow);
		
		mainLeft=new UIObject();
		mainLeft.name="mainLeft";
		mainLeft.init(exports[8].obj);
		registChild(mainLeft);
		
		mainRight=new UIObject();
		mainRight.name="mainRight";
		mainRight.init(exports[9].obj);
		registChild(mainRight);
		
		gameRoot=new UIObject();
		gameRoot.name="gameRoot";
		gameRoot.init(exports[10].obj);
		registChild(gameRoot);
		
		bigReward=new UIObject();
		bigReward.name="bigReward";
		bigReward.init(exports[11].obj);
		registChild(bigReward);
		
		titleText=new UIText();
		titleText.name="titleText";
		titleText.init(exports[12].obj);
		registChild(titleText);
		
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[13].obj);
		registChild(commonResourceColumn);
		
		fanidlReward=new UIText();
		fanidlReward.name="fanidlReward";
		fanidlReward.init(exports[14].obj);
		registChild(fanidlReward);
		
		topText=new UIText();
		topText.name="topText";
		topText.init(exports[15].obj);
		registChild(topText);
		
		rewardShowNum=new UIText();
		rewardShowNum.name="rewardShowNum";
		rewardShowNum.init(exports[16].obj);
		registChild(rewardShowNum);
		
		bigRewardParent=new UIObject();
		bigRewardParent.name="bigRewardParent";
		bigRewardParent.init(exports[17].obj);
		registChild(bigRewardParent);
		
		excavateSpineTran=new UIObject();
		excavateSpineTran.name="excavateSpineTran";
		excavateSpineTran.init(exports[18].obj);
		registChild(excavateSpineTran);
		
		// excavateSpineTran at index 18 and excavateSpine at index 19 are separate exports, so the
		// skeleton wrapper and the object before it are bound independently even if one sits
		// inside the other in the hierarchy.
		excavateSpine=new UISkeletonGraphic();
		excavateSpine.name="excavateSpine";
		excavateSpine.init(exports[19].obj);
		registChild(excavateSpine);
		
		flyItem=new UIObject();
		flyItem.name="flyItem";
		flyItem.init(exports[20].obj);
		registChild(flyItem);
		
		bigRewardBtn=new UIButton();
		bigRewardBtn.name="bigRewardBtn";
		bigRewardBtn.init(exports[21].obj);
		registChild(bigRewardBtn);
		
		boxScoreText=new UIText();
		boxScoreText.name="boxScoreText";
		boxScoreText.init(exports[22].obj);
		registChild(boxScoreText);
		
		// Index 23; the slider is bound like the other widgets, with nothing in this model setting
		// its value.
		boxSlider=new UISlider();
		boxSlider.name="boxSlider";
		boxSlider.init(exports[23].obj);
		registChild(boxSlider);
		
		boxBtn=new UIButton();
		boxBtn.name="boxBtn";
		boxBtn.init(exports[24].obj);
		registChild(boxBtn);
		
		boxDes=new UIText();
		boxDes.name="boxDes";
		boxDes.init(exports[25].obj);
		registChild(boxDes);
		
		excavateMazeProp_1=new UIElement_excavateMazeProp();
		excavateMazeProp_1.name="excavateMazeProp_1";
		excavateMazeProp_1.init(exports[26].obj);
		registChild(excavateMazeProp_1);
		
		excavateMazeProp_2=new UIElement_excavateMazeProp();
		excavateMazeProp_2.name="excavateMazeProp_2";
		excavateMazeProp_2.init(exports[27].obj);
		registChild(excavateMazeProp_2);
		
		excavateMazeProp_3=new UIElement_excavateMazeProp();
		excavateMazeProp_3.name="excavateMazeProp_3";
		excavateMazeProp_3.init(exports[28].obj);
		registChild(excavateMazeProp_3);
		
		excavateMazeItem=new UIElement_excavateMazeItem();
		excavateMazeItem.name="excavateMazeItem";
		excavateMazeItem.init(exports[29].obj);
		registChild(excavateMazeItem);
		
		propSkillRoot=new UIObject();
		propSkillRoot.name="propSkillRoot";
		propSkillRoot.init(exports[30].obj);
		registChild(propSkillRoot);
		
		excavateMazePropSkill=new UIElement_excavateMazePropSkill();
		excavateMazePropSkill.name="excavateMazePropSkill";
		excavateMazePropSkill.init(exports[31].obj);
		registChild(excavateMazePropSkill);
		
		boxSpine=new UISkeletonGraphic();
		boxSpine.name="boxSpine";
		boxSpine.init(exports[32].obj);
		registChild(boxSpine);
		
		boxRewardMask=new UIImage();
		boxRewardMask.name="boxRewardMask";
		boxRewardMask.init(exports[33].obj);
		registChild(boxRewardMask);
		
		gameCoverLockLayer=new UIObject();
		gameCoverLockLayer.name="gameCoverLockLayer";
		gameCoverLockLayer.init(exports[34].obj);
		registChild(gameCoverLockLayer);
		
		// The cover item at index 35 is registered right after gameCoverLockLayer at 34, in the
		// same construct, name, init, register pattern as every other export.
		excavateMazeCoverItem=new UIElement_excavateMazeCoverItem();
		excavateMazeCoverItem.name="excavateMazeCoverItem";
		excavateMazeCoverItem.init(exports[35].obj);
		registChild(excavateMazeCoverItem);
		
		gameRootUpLayer=new UIObject();
		gameRootUpLayer.name="gameRootUpLayer";
		gameRootUpLayer.init(exports[36].obj);
		registChild(gameRootUpLayer);
		
		doorEffect=new UIObject();
		doorEffect.name="doorEffect";
		doorEffect.init(exports[37].obj);
		registChild(doorEffect);
		
		propLayer=new UIImage();
		propLayer.name="propLayer";
		propLayer.init(exports[38].obj);
		registChild(propLayer);
		
		bottom=new UIObject();
		bottom.name="bottom";
		bottom.init(exports[39].obj);
		registChild(bottom);
		
		propLayerBtn=new UIButton();
		propLayerBtn.name="propLayerBtn";
		propLayerBtn.init(exports[40].obj);
		registChild(propLayerBtn);
		
		phyParent=new UIObject();
		phyParent.name="phyParent";
		phyParent.init(exports[41].obj);
		registChild(phyParent);
		
		phy=new UIObject();
		phy.name="phy";
		phy.init(exports[42].obj);
		registChild(phy);
		
		verticalRank3=new UIElement_verticalRank3();
		verticalRank3.name="verticalRank3";
		verticalRank3.init(exports[43].obj);
		registChild(verticalRank3);
		
		// The image loader at index 44 is wired the same way as the plain images, with no image
		// chosen here.
		phyIcon=new UIImageLoader();
		phyIcon.name="phyIcon";
		phyIcon.init(exports[44].obj);
		registChild(phyIcon);
		
		// Index 45 is the last export read; any later entries in exports are ignored by this
		// model.
		phyNum=new UIText();
		phyNum.name="phyNum";
		phyNum.init(exports[45].obj);
		registChild(phyNum);
	}
}
