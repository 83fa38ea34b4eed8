/*
 * Binds the 51 exported GameObjects of one prefab to typed UI wrapper fields, in a fixed order, so
 * later code can reach each child through a named field. init first runs the base initialization
 * and then reads the exports array from the UIElementComponent on the root object. For every field
 * it then creates the wrapper, sets its name to the field's identifier, initializes it with the
 * export at a hard-coded index, and passes it to registChild. The link between a field and its
 * object is purely positional: exports[i] must be the object that field expects. Every field stays
 * null until init has run.
 */
using ShineEngine;
/// <summary>
/// Each public field below is assigned exactly once, inside init, and nothing else in this class
/// reads or writes it.
/// </summary>
public class UIModel_blockUI:UIModel
{
	public UIButton Button_close;
	public UIButton Button_help;
	public UIObject node_time;
	public UIObject mapRoot;
	public UIElement_blockMapCell mapCell;
	public UIElement_blockMapItem mapItem;
	public UIImage tableRoot;
	public UIElement_blockMapItemCell mapItemCell;
	public UIText Text_level;
	public UIText Text_goal;
	public UIObject score;
	public UIImage stone;
	public UIText Text_scorestart;
	public UIText Text_scoreend;
	public UISlider SliderScore;
	public UIImage BackRoot;
	public UIObject Effect_Block_citie;
	public UIElement_blockStoneFlyItem flyitem;
	public UIObject GameCombo;
	public UIObject Combo2;
	public UIObject ComboScore;
	public UIText Text_scoreAdd;
	public UIObject bindObj;
	public UIElement_blockStoneItem stoneItem1;
	public UIElement_blockStoneItem stoneItem2;
	public UIElement_blockStoneItem stoneItem3;
	public UIElement_blockStartPanel startPanel;
	public UIElement_blockPropItem blockPropItem1;
	public UIElement_blockPropItem blockPropItem2;
	public UIElement_blockPropItem blockPropItem3;
	public UIElement_blockPropItem blockPropItem4;
	public UIImage roteMask;
	public UIObject roteMaskTarget;
	public UIButton Button_closeRote;
	public UIButton Button_rote1;
	public UIButton Button_rote2;
	public UIButton Button_rote3;
	public UIObject roteMaskRoot;
	public UIButton Button_continue;
	public UIButton Button_exit;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIText Text_energyTime;
	public UIButton Button_gift;
	public UIImage Image_red;
	public UIText Text_giftTime;
	public UIText Text_time;
	public UIText Text_levelTitle;
	public UISkeletonGraphic Spine_guideHand;
	public UIButton Button_change;
	public UIObject root;
	public UIObject dragMask;
	/// <summary>
	/// Must be called with the prefab root that carries the UIElementComponent. The exports array
	/// needs at least 51 entries, indices 0 through 50. Otherwise the step that reaches the first
	/// missing index throws IndexOutOfRangeException, leaving the fields before it assigned and the
	/// rest null.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// Runs before any child is built, so the base model is initialized ahead of the
		// registChild calls that follow.
		base.init(obj);
		// GetComponent returns null when the root has no UIElementComponent, and reading exports
		// then throws NullReferenceException before any field is set. The array is read once and
		// indexed directly, with no length check.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		// Each four-line block follows the same pattern: construct, set name to the field's
		// identifier, init with one export, register. The index is the only thing tying a field to
		// its object, so reordering or removing exports in the prefab shifts every later binding.
		// For example, removing the export at index 2 would hand node_time the object meant for
		// mapRoot, and mapRoot the one meant for mapCell, and so on to the end.
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[1].obj);
		registChild(Button_help);
		node_time=new UIObject();
		node_time.name="node_time";
		node_time.init(exports[2].obj);
		registChild(node_time);
		mapRoot=new UIObject();
		mapRoot.name="mapRoot";
		mapRoot.init(exports[3].obj);
		registChild(mapRoot);
		// From here the generic UIObject, UIImage and UIText wrappers are mixed with UIElement_
		// types. Those are built through the same name, init and registChild steps, each from a
		// single export.
		mapCell=new UIElement_blockMapCell();
		mapCell.name="mapCell";
		mapCell.init(exports[4].obj);
		registChild(mapCell);
		mapItem=new UIElement_blockMapItem();
		mapItem.name="mapItem";
		mapItem.init(exports[5].obj);
		registChild(mapItem);
		tableRoot=new UIImage();
		tableRoot.name="tableRoot";
		tableRoot.init(exports[6].obj);
		registChild(tableRoot);
		mapItemCell=new UIElement_blockMapItemCell();
		mapItemCell.name="mapItemCell";
		mapItemCell.init(exports[7].obj);
		registChild(mapItemCell);
		Text_level=new UIText();
		Text_level.name="Text_level";
		Text_level.init(exports[8].obj);
		registChild(Text_level);
		Text_goal=new UIText();
		Text_goal.name="Text_goal";
		Text_goal.init(exports[9].obj);
		registChild(Text_goal);
		score=new UIObject();
		score.name="score";
		score.init(exports[10].obj);
		registChild(score);
		stone=new UIImage();
		stone.name="stone";
		stone.init(exports[11].obj);
		registChild(stone);
		Text_scorestart=new UIText();
		Text_scorestart.name="Text_scorestart";
		Text_scorestart.init(exports[12].obj);
		registChild(Text_scorestart);
		Text_scoreend=new UIText();
		Text_scoreend.name="Text_scoreend";
		Text_scoreend.init(exports[13].obj);
		registChild(Text_scoreend);
		SliderScore=new UISlider();
		SliderScore.name="SliderScore";
		SliderScore.init(exports[14].obj);
		registChild(SliderScore);
		BackRoot=new UIImage();
		BackRoot.name="BackRoot";
		BackRoot.init(exports[15].obj);
		registChild(BackRoot);
		Effect_Block_citie=new UIObject();
		Effect_Block_citie.name="Effect_Block_citie";
		Effect_Block_citie.init(exports[16].obj);
		registChild(Effect_Block_citie);
		flyitem=new UIElement_blockStoneFlyItem();
		flyitem.name="flyitem";
		flyitem.init(exports[17].obj);
		registChild(flyitem);
		GameCombo=new UIObject();
		GameCombo.name="GameCombo";
		GameCombo.init(exports[18].obj);
		registChild(GameCombo);
		Combo2=new UIObject();
		Combo2.name="Combo2";
		Combo2.init(exports[19].obj);
		registChild(Combo2);
		ComboScore=new UIObject();
		ComboScore.name="ComboScore";
		ComboScore.init(exports[20].obj);
		registChild(ComboScore);
		Text_scoreAdd=new UIText();
		Text_scoreAdd.name="Text_scoreAdd";
		Text_scoreAdd.init(exports[21].obj);
		registChild(Text_scoreAdd);
		bindObj=new UIObject();
		bindObj.name="bindObj";
		bindObj.init(exports[22].obj);
		registChild(bindObj);
		// The three stoneItem fields share one type and differ only by export slot, 23, 24 and 25,
		// so only the index tells them apart.
		stoneItem1=new UIElement_blockStoneItem();
		stoneItem1.name="stoneItem1";
		stoneItem1.init(exports[23].obj);
		registChild(stoneItem1);
		stoneItem2=new UIElement_blockStoneItem();
		stoneItem2.name="stoneItem2";
		stoneItem2.init(exports[24].obj);
		registChild(stoneItem2);
		stoneItem3=new UIElement_blockStoneItem();
		stoneItem3.name="stoneItem3";
		stoneItem3.init(exports[25].obj);
		registChild(stoneItem3);
		startPanel=new UIElement_blockStartPanel();
		startPanel.name="startPanel";
		startPanel.init(exports[26].obj);
		registChild(startPanel);
		// The four blockPropItem fields take consecutive slots 27 to 30 in the same way.
		blockPropItem1=new UIElement_blockPropItem();
		blockPropItem1.name="blockPropItem1";
		blockPropItem1.init(exports[27].obj);
		registChild(blockPropItem1);
		blockPropItem2=new UIElement_blockPropItem();
		blockPropItem2.name="blockPropItem2";
		blockPropItem2.init(exports[28].obj);
		registChild(blockPropItem2);
		blockPropItem3=new UIElement_blockPropItem();
		blockPropItem3.name="blockPropItem3";
		blockPropItem3.init(exports[29].obj);
		registChild(blockPropItem3);
		blockPropItem4=new UIElement_blockPropItem();
		blockPropItem4.name="blockPropItem4";
		blockPropItem4.init(exports[30].obj);
		registChild(blockPropItem4);
		// Slots 31 to 37 bind the rote group: roteMask, roteMaskTarget, Button_closeRote, the
		// three Button_rote buttons and roteMaskRoot.
		roteMask=new UIImage();
		roteMask.name="roteMask";
		roteMask.init(exports[31].obj);
		registChild(roteMask);
		roteMaskTarget=new UIObject();
		roteMaskTarget.name="roteMaskTarget";
		roteMaskTarget.init(exports[32].obj);
		registChild(roteMaskTarget);
		Button_closeRote=new UIButton();
		Button_closeRote.name="Button_closeRote";
		Button_closeRote.init(exports[33].obj);
		registChild(Button_closeRote);
		Button_rote1=new UIButton();
		Button_rote1.name="Button_rote1";
		Button_rote1.init(exports[34].obj);
		registChild(Button_rote1);
		Button_rote2=new UIButton();
		Button_rote2.name="Button_rote2";
		Button_rote2.init(exports[35].obj);
		registChild(Button_rote2);
		Button_rote3=new UIButton();
		Button_rote3.name="Button_rote3";
		Button_rote3.init(exports[36].obj);
		registChild(Button_rote3);
		roteMaskRoot=new UIObject();
		roteMaskRoot.name="roteMaskRoot";
		roteMaskRoot.init(exports[37].obj);
		registChild(roteMaskRoot);
		Button_continue=new UIButton();
		Button_continue.name="Button_continue";
		Button_continue.init(exports[38].obj);
		registChild(Button_continue);
		Button_exit=new UIButton();
		Button_exit.name="Button_exit";
		Button_exit.init(exports[39].obj);
		registChild(Button_exit);
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[40].obj);
		registChild(commonResourceColumn);
		Text_energyTime=new UIText();
		Text_energyTime.name="Text_energyTime";
		Text_energyTime.init(exports[41].obj);
		registChild(Text_energyTime);
		Button_gift=new UIButton();
		Button_gift.name="Button_gift";
		Button_gift.init(exports[42].obj);
		registChild(Button_gift);
		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(exports[43].obj);
		registChild(Image_red);
		Text_giftTime=new UIText();
		Text_giftTime.name="Text_giftTime";
		Text_giftTime.init(exports[44].obj);
		registChild(Text_giftTime);
		Text_time=new UIText();
		Text_time.name="Text_time";
		Text_time.init(exports[45].obj);
		registChild(Text_time);
		Text_levelTitle=new UIText();
		Text_levelTitle.name="Text_levelTitle";
		Text_levelTitle.init(exports[46].obj);
		registChild(Text_levelTitle);
		Spine_guideHand=new UISkeletonGraphic();
		Spine_guideHand.name="Spine_guideHand";
		Spine_guideHand.init(exports[47].obj);
		registChild(Spine_guideHand);
		// The last three bindings, slots 48 to 50, are the first ones lost if the prefab's exports
		// array comes up short.
		Button_change=new UIButton();
		Button_change.name="Button_change";
		Button_change.init(exports[48].obj);
		registChild(Button_change);
		root=new UIObject();
		root.name="root";
		root.init(exports[49].obj);
		registChild(root);
		// Once this step returns, all 51 fields hold wrappers, provided every earlier init and
		// registChild call returned normally.
		dragMask=new UIObject();
		dragMask.name="dragMask";
		dragMask.init(exports[50].obj);
		registChild(dragMask);
	}
}
