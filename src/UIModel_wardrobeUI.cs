/*
 * Binds a prefab's exported objects to typed UI wrapper fields for the wardrobe screen. init reads
 * the exports list from the UIElementComponent on the root GameObject and fills 54 slots, indices
 * 0 through 53. For each slot it builds a wrapper of the field's type, names it, initialises it on
 * the export at a fixed index, registers it as a child of the model and stores it in the matching
 * field. Each block's index must match the order of the prefab's exports, and the fields stay null
 * until init has run.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// Adds no behaviour beyond init; its public fields are the only handles it exposes to the widgets
/// it builds.
/// </summary>
public class UIModel_wardrobeUI:UIModel
{
	/// <summary>
	/// Each field is assigned once in init from the export at a fixed index, e.g. rawImage_hero
	/// from index 0 and moveBtnRoot from index 53. Declaration order here matches export index
	/// order.
	/// </summary>
	public UIRawImage rawImage_hero;
	public UIRawImageLoader background;
	public UIButton btn_save;
	public UIButton btn_rotateLeft;
	public UIButton btn_rotateRight;
	public UIImage btn_activeLeft;
	public UIImage btn_activeRight;
	public UIObject icon;
	/// <summary>
	/// Both skin scroll views hold UIElement_wardrobeItem entries, and init gives each its own
	/// factory that creates that element type.
	/// </summary>
	public UISScrollView<UIElement_wardrobeItem> scro_skinItem;
	public UISScrollView<UIElement_wardrobeItem> scro_skinItem_theme;
	public UIObject left;
	public UIObject right;
	public UIButton btn_collection;
	public UIButton btn_batchBuyCancel;
	public UIButton btn_batchBuyConfirm;
	public UIButton btn_back;
	public UIButton btn_batchBuy;
	public UIElement_wardrobeTypeItem typeItem1;
	public UIElement_wardrobeTypeItem typeItem2;
	public UIElement_wardrobeTypeItem typeItem3;
	public UIElement_wardrobeTypeItem typeItem4;
	public UIElement_wardrobeTypeItem typeItem5;
	public UIElement_wardrobeTypeItem typeItem6;
	public UIObject batchBuyTips;
	public UIButton Button_cancelTips;
	public UIButton Button_confirmTips;
	public UIText number_goldTips;
	public UIText number_prosperityTips;
	/// <summary>
	/// Entries here are UIElement_itemWardrobeTips, unlike the two skin scroll views above.
	/// </summary>
	public UISScrollView<UIElement_itemWardrobeTips> batchBugScrollView;
	public UIImageLoader goldImgTips;
	public UIImageLoader prosperityImgTips;
	public UIText btn_save_text;
	public UIText btn_batchBuy_text;
	public UIText btn_batchBuyCancel_text;
	public UIText btn_batchBuyConfirm_text;
	public UIText Text_tips_subtitle;
	public UIText Text_tips_expends;
	public UIText Text_tips_acquire;
	public UIText Text_cancelTips;
	public UIText Text_confirmTips;
	public UIImageLoader Image_theme;
	public UIButton Button_theme;
	public UIElement_wardrobeThemeView themeView;
	public UIElement_wardrobeBuyShowView buyShowView;
	public UIImageLoader Image_slot;
	public UIButton Button_slot;
	public UIText Text_slot;
	public UIElement_wardrobeEndView endView;
	public UIImage Button_sex;
	public UIImage Image_woman;
	public UIImage Image_man;
	public UIButton btn_box;
	public UIElement_fashionSurpriseBoxView fashionSurpriseBoxView;
	public UIObject moveBtnRoot;

	/// <summary>
	/// Needs a UIElementComponent on obj whose exports hold at least 54 entries in the expected
	/// order. If the component is missing, GetComponent returns null and the .exports access
	/// throws. A shorter list makes the indexer throw partway through, leaving every later field
	/// null while earlier children stay registered.
	/// </summary>
	public override void init(GameObject obj)
	{
		// Base setup runs first, so the model is initialised before registChild is called on it.
		base.init(obj);
		// v is read once and indexed by position below; only the index picks the export, while the
		// name string set on each wrapper does not.
		var v=obj.transform.GetComponent<UIElementComponent>().exports;
		{
			// Each block scopes its own v1, so the same local name is reused for every child
			// without clashing.
			var v1=new UIRawImage();
			v1.name="rawImage_hero";
			// The wrapper is bound to its exported object before registration, so the child is
			// already initialised when registChild receives it.
			v1.init(v[0].obj);
			base.registChild(v1);
			// The field is set last; if init or registChild throws first, this field stays null.
			rawImage_hero=v1;
		}
		{
			var v1=new UIRawImageLoader();
			v1.name="background";
			v1.init(v[1].obj);
			base.registChild(v1);
			background=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_save";
			v1.init(v[2].obj);
			base.registChild(v1);
			btn_save=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_rotateLeft";
			v1.init(v[3].obj);
			base.registChild(v1);
			btn_rotateLeft=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_rotateRight";
			v1.init(v[4].obj);
			base.registChild(v1);
			btn_rotateRight=v1;
		}
		{
			// btn_activeLeft and btn_activeRight are wrapped as UIImage rather than UIButton; the
			// field type, not the name, fixes which wrapper is built, as with Button_sex at index
			// 48.
			var v1=new UIImage();
			v1.name="btn_activeLeft";
			v1.init(v[5].obj);
			base.registChild(v1);
			btn_activeLeft=v1;
		}
		{
			var v1=new UIImage();
			v1.name="btn_activeRight";
			v1.init(v[6].obj);
			base.registChild(v1);
			btn_activeRight=v1;
		}
		{
			var v1=new UIObject();
			v1.name="icon";
			v1.init(v[7].obj);
			base.registChild(v1);
			icon=v1;
		}
		{
			// The create function is set before init, so it is already in place when init runs;
			// each call returns a fresh UIElement_wardrobeItem.
			var v1=new UISScrollView<UIElement_wardrobeItem>();
			v1.setCreateFunc(()=>
			{
				return new UIElement_wardrobeItem();
			});
			v1.name="scro_skinItem";
			v1.init(v[8].obj);
			base.registChild(v1);
			scro_skinItem=v1;
		}
		{
			var v1=new UISScrollView<UIElement_wardrobeItem>();
			v1.setCreateFunc(()=>
			{
				return new UIElement_wardrobeItem();
			});
			v1.name="scro_skinItem_theme";
			v1.init(v[9].obj);
			base.registChild(v1);
			scro_skinItem_theme=v1;
		}
		{
			var v1=new UIObject();
			v1.name="left";
			v1.init(v[10].obj);
			base.registChild(v1);
			left=v1;
		}
		{
			var v1=new UIObject();
			v1.name="right";
			v1.init(v[11].obj);
			base.registChild(v1);
			right=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_collection";
			v1.init(v[12].obj);
			base.registChild(v1);
			btn_collection=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_batchBuyCancel";
			v1.init(v[13].obj);
			base.registChild(v1);
			btn_batchBuyCancel=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_batchBuyConfirm";
			v1.init(v[14].obj);
			base.registChild(v1);
			btn_batchBuyConfirm=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_back";
			v1.init(v[15].obj);
			base.registChild(v1);
			btn_back=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_batchBuy";
			v1.init(v[16].obj);
			base.registChild(v1);
			btn_batchBuy=v1;
		}
		{
			// typeItem1 through typeItem6 take consecutive exports 17 to 22; inserting a new
			// export before them shifts all of these indices.
			var v1=new UIElement_wardrobeTypeItem();
			v1.name="typeItem1";
			v1.init(v[17].obj);
			base.registChild(v1);
			typeItem1=v1;
		}
		{
			var v1=new UIElement_wardrobeTypeItem();
			v1.name="typeItem2";
			v1.init(v[18].obj);
			base.registChild(v1);
			typeItem2=v1;
		}
		{
			var v1=new UIElement_wardrobeTypeItem();
			v1.name="typeItem3";
			v1.init(v[19].obj);
			base.registChild(v1);
			typeItem3=v1;
		}
		{
			var v1=new UIElement_wardrobeTypeItem();
			v1.name="typeItem4";
			v1.init(v[20].obj);
			base.registChild(v1);
			typeItem4=v1;
		}
		{
			var v1=new UIElement_wardrobeTypeItem();
			v1.name="typeItem5";
			v1.init(v[21].obj);
			base.registChild(v1);
			typeItem5=v1;
		}
		{
			var v1=new UIElement_wardrobeTypeItem();
			v1.name="typeItem6";
			v1.init(v[22].obj);
			base.registChild(v1);
			typeItem6=v1;
		}
		{
			// Indices 23 to 30 cover batchBuyTips and the tips-named buttons, texts, scroll view
			// and image loaders that follow it.
			var v1=new UIObject();
			v1.name="batchBuyTips";
			v1.init(v[23].obj);
			base.registChild(v1);
			batchBuyTips=v1;
		}
		{
			var v1=new UIButton();
			v1.name="Button_cancelTips";
			v1.init(v[24].obj);
			base.registChild(v1);
			Button_cancelTips=v1;
		}
		{
			var v1=new UIButton();
			v1.name="Button_confirmTips";
			v1.init(v[25].obj);
			base.registChild(v1);
			Button_confirmTips=v1;
		}
		{
			var v1=new UIText();
			v1.name="number_goldTips";
			v1.init(v[26].obj);
			base.registChild(v1);
			number_goldTips=v1;
		}
		{
			var v1=new UIText();
			v1.name="number_prosperityTips";
			v1.init(v[27].obj);
			base.registChild(v1);
			number_prosperityTips=v1;
		}
		{
			// This factory creates UIElement_itemWardrobeTips, not the wardrobe item used by the
			// two skin scroll views.
			var v1=new UISScrollView<UIElement_itemWardrobeTips>();
			v1.setCreateFunc(()=>
			{
				return new UIElement_itemWardrobeTips();
			});
			v1.name="batchBugScrollView";
			v1.init(v[28].obj);
			base.registChild(v1);
			batchBugScrollView=v1;
		}
		{
			var v1=new UIImageLoader();
			v1.name="goldImgTips";
			v1.init(v[29].obj);
			base.registChild(v1);
			goldImgTips=v1;
		}
		{
			var v1=new UIImageLoader();
			v1.name="prosperityImgTips";
			v1.init(v[30].obj);
			base.registChild(v1);
			prosperityImgTips=v1;
		}
		{
			// Button label texts come from exports 31 to 34, separate from their buttons at
			// indices 2, 16, 13 and 14.
			var v1=new UIText();
			v1.name="btn_save_text";
			v1.init(v[31].obj);
			base.registChild(v1);
			btn_save_text=v1;
		}
		{
			var v1=new UIText();
			v1.name="btn_batchBuy_text";
			v1.init(v[32].obj);
			base.registChild(v1);
			btn_batchBuy_text=v1;
		}
		{
			var v1=new UIText();
			v1.name="btn_batchBuyCancel_text";
			v1.init(v[33].obj);
			base.registChild(v1);
			btn_batchBuyCancel_text=v1;
		}
		{
			var v1=new UIText();
			v1.name="btn_batchBuyConfirm_text";
			v1.init(v[34].obj);
			base.registChild(v1);
			btn_batchBuyConfirm_text=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_tips_subtitle";
			v1.init(v[35].obj);
			base.registChild(v1);
			Text_tips_subtitle=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_tips_expends";
			v1.init(v[36].obj);
			base.registChild(v1);
			Text_tips_expends=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_tips_acquire";
			v1.init(v[37].obj);
			base.registChild(v1);
			Text_tips_acquire=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_cancelTips";
			v1.init(v[38].obj);
			base.registChild(v1);
			Text_cancelTips=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_confirmTips";
			v1.init(v[39].obj);
			base.registChild(v1);
			Text_confirmTips=v1;
		}
		{
			var v1=new UIImageLoader();
			v1.name="Image_theme";
			v1.init(v[40].obj);
			base.registChild(v1);
			Image_theme=v1;
		}
		{
			var v1=new UIButton();
			v1.name="Button_theme";
			v1.init(v[41].obj);
			base.registChild(v1);
			Button_theme=v1;
		}
		{
			// Composite elements such as themeView (42), buyShowView (43), endView (47) and
			// fashionSurpriseBoxView (52) are built, initialised and registered the same way as
			// plain widgets.
			var v1=new UIElement_wardrobeThemeView();
			v1.name="themeView";
			v1.init(v[42].obj);
			base.registChild(v1);
			themeView=v1;
		}
		{
			var v1=new UIElement_wardrobeBuyShowView();
			v1.name="buyShowView";
			v1.init(v[43].obj);
			base.registChild(v1);
			buyShowView=v1;
		}
		{
			var v1=new UIImageLoader();
			v1.name="Image_slot";
			v1.init(v[44].obj);
			base.registChild(v1);
			Image_slot=v1;
		}
		{
			var v1=new UIButton();
			v1.name="Button_slot";
			v1.init(v[45].obj);
			base.registChild(v1);
			Button_slot=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text_slot";
			v1.init(v[46].obj);
			base.registChild(v1);
			Text_slot=v1;
		}
		{
			var v1=new UIElement_wardrobeEndView();
			v1.name="endView";
			v1.init(v[47].obj);
			base.registChild(v1);
			endView=v1;
		}
		{
			var v1=new UIImage();
			v1.name="Button_sex";
			v1.init(v[48].obj);
			base.registChild(v1);
			Button_sex=v1;
		}
		{
			var v1=new UIImage();
			v1.name="Image_woman";
			v1.init(v[49].obj);
			base.registChild(v1);
			Image_woman=v1;
		}
		{
			var v1=new UIImage();
			v1.name="Image_man";
			v1.init(v[50].obj);
			base.registChild(v1);
			Image_man=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_box";
			v1.init(v[51].obj);
			base.registChild(v1);
			btn_box=v1;
		}
		{
			var v1=new UIElement_fashionSurpriseBoxView();
			v1.name="fashionSurpriseBoxView";
			v1.init(v[52].obj);
			base.registChild(v1);
			fashionSurpriseBoxView=v1;
		}
		{
			// moveBtnRoot takes the last index, 53, so the exports list needs at least 54 entries
			// for init to finish.
			var v1=new UIObject();
			v1.name="moveBtnRoot";
			v1.init(v[53].obj);
			base.registChild(v1);
			moveBtnRoot=v1;
		}
	}
}
