/*
 * Binds the building-class screen's exported GameObjects to typed wrapper fields: init reads the
 * exports list from the root's UIElementComponent and assigns slots 0 to 48 in field order, so the
 * list needs at least 49 entries. Each wrapper is created, named after its field, initialised on
 * its exported object and registered as a child of this model. sScrollView_bag, a generic scroll
 * view, also gets a factory for its item elements before init. Slot positions are fixed in the
 * code, so reordering the exported objects can move fields onto different objects.
 */
using ShineEngine;

/// <summary>
/// 建筑分类(UIModel_buildClassUI) 框架代码
/// </summary>
public class UIModel_buildClassUI : UIModel
{
	/// <summary>
	/// Every field here stays null until init runs.
	/// </summary>
	public UIButton Button_close;
	/// <summary>
	/// sScrollView_building is bound as a plain UIObject at slot 1, while sScrollView_bag below is
	/// a typed scroll view built with a factory.
	/// </summary>
	public UIObject sScrollView_building;
	public UIButton Button_details;
	public UIButton Button_levelUp;
	public UIButton Button_bag;
	public UIImage Image_bagRed;
	/// <summary>
	/// Six level-up elements share one type: the numbered five take slots 6 to 10 and the
	/// unnumbered itemBuildingLevelUp takes slot 11.
	/// </summary>
	public UIElement_itemBuildingLevelUp itemBuildingLevelUp1;
	public UIElement_itemBuildingLevelUp itemBuildingLevelUp2;
	public UIElement_itemBuildingLevelUp itemBuildingLevelUp3;
	public UIElement_itemBuildingLevelUp itemBuildingLevelUp4;
	public UIElement_itemBuildingLevelUp itemBuildingLevelUp5;
	public UIElement_itemBuildingLevelUp itemBuildingLevelUp;
	public UIText Text_currentLv;
	public UIText Text_nextLv;
	public UIText Text_nextLvPrompt;
	public UIText Text_desc;
	public UIObject bag;
	public UIButton Button_closeBag;
	/// <summary>
	/// The type argument fixes which element wrapper the scroll view's factory must return.
	/// </summary>
	public UISScrollView<UIElement_itemBuildingBag> sScrollView_bag;
	public UIText tittle_bag;
	public UIObject merge;
	public UIButton Button_mergeTipsClose;
	/// <summary>
	/// buildingTipsItem reuses the bag item element type at slot 22 as a single element outside the
	/// scroll view.
	/// </summary>
	public UIElement_itemBuildingBag buildingTipsItem;
	public UIText text_name;
	public UIText text_describe;
	public UIButton Button_fruitSlotsWheel;
	public UIButton Button_fruitSlotsShop;
	public UIObject mergeArea;
	public UIButton Button_merge;
	public UIButton Button_MAX;
	public UIButton Button_add;
	public UIButton Button_minus;
	/// <summary>
	/// Slider is bound at slot 32, between the add and minus buttons and the merge texts.
	/// </summary>
	public UISlider Slider;
	public UIText text_way;
	public UIText text_mergeNumber;
	public UIText Text_btnMerge;
	public UIText Text_btnslots;
	public UIText Text_btnShop;
	public UIObject mergeTips;
	public UIText Text_levelUp;
	public UIImage Image_wheelRed;
	public UIObject eff_rank_self;
	public UIObject mask;
	public UIText Text_maskTitle;
	public UIText Text_maskContent;
	public UIButton Button_mask;
	public UIObject canvas;
	public UIObject left3;
	public UIImageLoader Image_unlock;

	public override void init(UnityEngine.GameObject obj)
	{
		// base.init runs first, so the model is set up on obj before children are registered with
		// it.
		base.init(obj);
		// exports is indexed by fixed position; GetComponent returns null when the root lacks a
		// UIElementComponent, and then this line throws before any field is assigned.
		var _modelInfos = ((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(_modelInfos[0].obj);
		// Each child is registered only after its own init, so it joins the model already bound to
		// its GameObject.
		registChild(Button_close);

		sScrollView_building = new UIObject();
		sScrollView_building.name = "sScrollView_building";
		sScrollView_building.init(_modelInfos[1].obj);
		registChild(sScrollView_building);

		Button_details = new UIButton();
		Button_details.name = "Button_details";
		Button_details.init(_modelInfos[2].obj);
		registChild(Button_details);

		Button_levelUp = new UIButton();
		Button_levelUp.name = "Button_levelUp";
		Button_levelUp.init(_modelInfos[3].obj);
		registChild(Button_levelUp);

		Button_bag = new UIButton();
		Button_bag.name = "Button_bag";
		Button_bag.init(_modelInfos[4].obj);
		registChild(Button_bag);

		Image_bagRed = new UIImage();
		Image_bagRed.name = "Image_bagRed";
		Image_bagRed.init(_modelInfos[5].obj);
		registChild(Image_bagRed);

		// Slots 6 to 11 must hold objects that UIElement_itemBuildingLevelUp can initialise.
		itemBuildingLevelUp1 = new UIElement_itemBuildingLevelUp();
		itemBuildingLevelUp1.name = "itemBuildingLevelUp1";
		itemBuildingLevelUp1.init(_modelInfos[6].obj);
		registChild(itemBuildingLevelUp1);

		itemBuildingLevelUp2 = new UIElement_itemBuildingLevelUp();
		itemBuildingLevelUp2.name = "itemBuildingLevelUp2";
		itemBuildingLevelUp2.init(_modelInfos[7].obj);
		registChild(itemBuildingLevelUp2);

		itemBuildingLevelUp3 = new UIElement_itemBuildingLevelUp();
		itemBuildingLevelUp3.name = "itemBuildingLevelUp3";
		itemBuildingLevelUp3.init(_modelInfos[8].obj);
		registChild(itemBuildingLevelUp3);

		itemBuildingLevelUp4 = new UIElement_itemBuildingLevelUp();
		itemBuildingLevelUp4.name = "itemBuildingLevelUp4";
		itemBuildingLevelUp4.init(_modelInfos[9].obj);
		registChild(itemBuildingLevelUp4);

		itemBuildingLevelUp5 = new UIElement_itemBuildingLevelUp();
		itemBuildingLevelUp5.name = "itemBuildingLevelUp5";
		itemBuildingLevelUp5.init(_modelInfos[10].obj);
		registChild(itemBuildingLevelUp5);

		itemBuildingLevelUp = new UIElement_itemBuildingLevelUp();
		itemBuildingLevelUp.name = "itemBuildingLevelUp";
		itemBuildingLevelUp.init(_modelInfos[11].obj);
		registChild(itemBuildingLevelUp);

		Text_currentLv = new UIText();
		Text_currentLv.name = "Text_currentLv";
		Text_currentLv.init(_modelInfos[12].obj);
		registChild(Text_currentLv);

		Text_nextLv = new UIText();
		Text_nextLv.name = "Text_nextLv";
		Text_nextLv.init(_modelInfos[13].obj);
		registChild(Text_nextLv);

		Text_nextLvPrompt = new UIText();
		Text_nextLvPrompt.name = "Text_nextLvPrompt";
		Text_nextLvPrompt.init(_modelInfos[14].obj);
		registChild(Text_nextLvPrompt);

		Text_desc = new UIText();
		Text_desc.name = "Text_desc";
		Text_desc.init(_modelInfos[15].obj);
		registChild(Text_desc);

		bag = new UIObject();
		bag.name = "bag";
		bag.init(_modelInfos[16].obj);
		registChild(bag);

		Button_closeBag = new UIButton();
		Button_closeBag.name = "Button_closeBag";
		Button_closeBag.init(_modelInfos[17].obj);
		registChild(Button_closeBag);

		// Unlike the other children, this scroll view is created with a type argument and is given
		// a factory before it is bound.
		sScrollView_bag = new UISScrollView<UIElement_itemBuildingBag>();
		// The factory returns a fresh, unnamed and uninitialised UIElement_itemBuildingBag on
		// every call; it is set ahead of init, so it is already present if the view asks for items
		// while binding to slot 18.
		sScrollView_bag.setCreateFunc(() =>
		{
			return new UIElement_itemBuildingBag();
		});
		sScrollView_bag.name = "sScrollView_bag";
		sScrollView_bag.init(_modelInfos[18].obj);
		registChild(sScrollView_bag);

		// The name string repeats the field's spelling tittle_bag exactly, as every other name
		// string does.
		tittle_bag = new UIText();
		tittle_bag.name = "tittle_bag";
		tittle_bag.init(_modelInfos[19].obj);
		registChild(tittle_bag);

		merge = new UIObject();
		merge.name = "merge";
		merge.init(_modelInfos[20].obj);
		registChild(merge);

		Button_mergeTipsClose = new UIButton();
		Button_mergeTipsClose.name = "Button_mergeTipsClose";
		Button_mergeTipsClose.init(_modelInfos[21].obj);
		registChild(Button_mergeTipsClose);

		// This element is initialised directly on slot 22, not through the scroll view's factory.
		buildingTipsItem = new UIElement_itemBuildingBag();
		buildingTipsItem.name = "buildingTipsItem";
		buildingTipsItem.init(_modelInfos[22].obj);
		registChild(buildingTipsItem);

		text_name = new UIText();
		text_name.name = "text_name";
		text_name.init(_modelInfos[23].obj);
		registChild(text_name);

		text_describe = new UIText();
		text_describe.name = "text_describe";
		text_describe.init(_modelInfos[24].obj);
		registChild(text_describe);

		Button_fruitSlotsWheel = new UIButton();
		Button_fruitSlotsWheel.name = "Button_fruitSlotsWheel";
		Button_fruitSlotsWheel.init(_modelInfos[25].obj);
		registChild(Button_fruitSlotsWheel);

		Button_fruitSlotsShop = new UIButton();
		Button_fruitSlotsShop.name = "Button_fruitSlotsShop";
		Button_fruitSlotsShop.init(_modelInfos[26].obj);
		registChild(Button_fruitSlotsShop);

		mergeArea = new UIObject();
		mergeArea.name = "mergeArea";
		mergeArea.init(_modelInfos[27].obj);
		registChild(mergeArea);

		Button_merge = new UIButton();
		Button_merge.name = "Button_merge";
		Button_merge.init(_modelInfos[28].obj);
		registChild(Button_merge);

		Button_MAX = new UIButton();
		Button_MAX.name = "Button_MAX";
		Button_MAX.init(_modelInfos[29].obj);
		registChild(Button_MAX);

		Button_add = new UIButton();
		Button_add.name = "Button_add";
		Button_add.init(_modelInfos[30].obj);
		registChild(Button_add);

		Button_minus = new UIButton();
		Button_minus.name = "Button_minus";
		Button_minus.init(_modelInfos[31].obj);
		registChild(Button_minus);

		Slider = new UISlider();
		Slider.name = "Slider";
		Slider.init(_modelInfos[32].obj);
		registChild(Slider);

		text_way = new UIText();
		text_way.name = "text_way";
		text_way.init(_modelInfos[33].obj);
		registChild(text_way);

		text_mergeNumber = new UIText();
		text_mergeNumber.name = "text_mergeNumber";
		text_mergeNumber.init(_modelInfos[34].obj);
		registChild(text_mergeNumber);

		Text_btnMerge = new UIText();
		Text_btnMerge.name = "Text_btnMerge";
		Text_btnMerge.init(_modelInfos[35].obj);
		registChild(Text_btnMerge);

		Text_btnslots = new UIText();
		Text_btnslots.name = "Text_btnslots";
		Text_btnslots.init(_modelInfos[36].obj);
		registChild(Text_btnslots);

		Text_btnShop = new UIText();
		Text_btnShop.name = "Text_btnShop";
		Text_btnShop.init(_modelInfos[37].obj);
		registChild(Text_btnShop);

		mergeTips = new UIObject();
		mergeTips.name = "mergeTips";
		mergeTips.init(_modelInfos[38].obj);
		registChild(mergeTips);

		Text_levelUp = new UIText();
		Text_levelUp.name = "Text_levelUp";
		Text_levelUp.init(_modelInfos[39].obj);
		registChild(Text_levelUp);

		Image_wheelRed = new UIImage();
		Image_wheelRed.name = "Image_wheelRed";
		Image_wheelRed.init(_modelInfos[40].obj);
		registChild(Image_wheelRed);

		eff_rank_self = new UIObject();
		eff_rank_self.name = "eff_rank_self";
		eff_rank_self.init(_modelInfos[41].obj);
		registChild(eff_rank_self);

		// mask, its title and content texts, and Button_mask take consecutive slots 42 to 45.
		mask = new UIObject();
		mask.name = "mask";
		mask.init(_modelInfos[42].obj);
		registChild(mask);

		Text_maskTitle = new UIText();
		Text_maskTitle.name = "Text_maskTitle";
		Text_maskTitle.init(_modelInfos[43].obj);
		registChild(Text_maskTitle);

		Text_maskContent = new UIText();
		Text_maskContent.name = "Text_maskContent";
		Text_maskContent.init(_modelInfos[44].obj);
		registChild(Text_maskContent);

		Button_mask = new UIButton();
		Button_mask.name = "Button_mask";
		Button_mask.init(_modelInfos[45].obj);
		registChild(Button_mask);

		canvas = new UIObject();
		canvas.name = "canvas";
		canvas.init(_modelInfos[46].obj);
		registChild(canvas);

		left3 = new UIObject();
		left3.name = "left3";
		left3.init(_modelInfos[47].obj);
		registChild(left3);

		// Slot 48 is the last one read; a shorter exports list throws an index error at the first
		// missing slot, leaving that field and every later field null.
		Image_unlock = new UIImageLoader();
		Image_unlock.name = "Image_unlock";
		Image_unlock.init(_modelInfos[48].obj);
		registChild(Image_unlock);

	}

}
