/*
 * Binds the exported objects of a Unity GameObject to typed UI wrapper fields for a card-table
 * screen. The root object must carry a UIElementComponent whose exports array has at least 28
 * entries. init reads entries 0 through 27 by fixed index and pairs each entry with one field, so
 * an entry's position in that array decides which wrapper it goes to. Each wrapper is named, bound
 * to its object through its own init, and then registered as a child of this model. Every field
 * stays null until init has run.
 */
using UnityEngine;

public class UIModel_subKlondikeInnerUI : ShineEngine.UIModel
{
	public ShineEngine.UIObject mainView;
	public ShineEngine.UIImage Image_mask;
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIButton Button_info;
	public ShineEngine.UIObject info;
	public ShineEngine.UISScrollView<UIElement_klondikeInfoItem> Scroll_info;
	public ShineEngine.UIButton Button_info_left;
	public ShineEngine.UIButton Button_info_right;
	public ShineEngine.UIObject table;
	public ShineEngine.UIObject stock;
	public ShineEngine.UIObject waste;
	public ShineEngine.UIObject foundation;
	public ShineEngine.UIObject tableau;
	public ShineEngine.UISkeletonGraphic Spine_hint;
	public ShineEngine.UISkeletonGraphic Spine_hint2;
	public ShineEngine.UIObject Spine_auto;
	public ShineEngine.UIObject Spine_hint3;
	public ShineEngine.UISkeletonGraphic Spine_hint4;
	public ShineEngine.UISkeletonGraphic Spine_pointer;
	public ShineEngine.UIImage toolbar;
	public UIElement_klondikePropItem Button_magic;
	public UIElement_klondikePropItem Button_shuffle;
	public UIElement_klondikePropItem Button_help;
	public UIElement_klondikePropItem Button_back;
	public ShineEngine.UIObject Image_aim;
	public ShineEngine.UISScrollView<UIElement_subKlondikeBuildItem> Scroll_aim;
	public ShineEngine.UIObject Layer_fly;
	public ShineEngine.UIObject Effect_complete;

	public override void init(GameObject obj)
	{
		// The base model is bound to obj before any child is created, so it is already set up when
		// registChild is called on it.
		base.init(obj);

		// The exports array is read once. If obj has no UIElementComponent, GetComponent returns
		// null and reading exports throws. If the array is shorter than 28, the first missing
		// index throws, and the children created before it stay registered.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		mainView = new ShineEngine.UIObject();
		mainView.name = "mainView";
		// Export indices follow the field declaration order, from 0 here to 27 for
		// Effect_complete. Inserting or removing an export shifts every later index by one.
		mainView.init(exports[0].obj);
		base.registChild(mainView);

		Image_mask = new ShineEngine.UIImage();
		Image_mask.name = "Image_mask";
		Image_mask.init(exports[1].obj);
		base.registChild(Image_mask);

		Button_close = new ShineEngine.UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[2].obj);
		base.registChild(Button_close);

		Button_info = new ShineEngine.UIButton();
		Button_info.name = "Button_info";
		Button_info.init(exports[3].obj);
		base.registChild(Button_info);

		info = new ShineEngine.UIObject();
		info.name = "info";
		info.init(exports[4].obj);
		base.registChild(info);

		Scroll_info = new ShineEngine.UISScrollView<UIElement_klondikeInfoItem>();
		// The factory is set before init. Each call builds a new UIElement_klondikeInfoItem for
		// the scroll view to use as an entry.
		Scroll_info.setCreateFunc(()=>
		{
			return new UIElement_klondikeInfoItem();
		});
		Scroll_info.name = "Scroll_info";
		Scroll_info.init(exports[5].obj);
		base.registChild(Scroll_info);

		Button_info_left = new ShineEngine.UIButton();
		Button_info_left.name = "Button_info_left";
		Button_info_left.init(exports[6].obj);
		base.registChild(Button_info_left);

		Button_info_right = new ShineEngine.UIButton();
		Button_info_right.name = "Button_info_right";
		Button_info_right.init(exports[7].obj);
		base.registChild(Button_info_right);

		table = new ShineEngine.UIObject();
		table.name = "table";
		table.init(exports[8].obj);
		base.registChild(table);

		stock = new ShineEngine.UIObject();
		stock.name = "stock";
		stock.init(exports[9].obj);
		base.registChild(stock);

		waste = new ShineEngine.UIObject();
		waste.name = "waste";
		waste.init(exports[10].obj);
		base.registChild(waste);

		foundation = new ShineEngine.UIObject();
		foundation.name = "foundation";
		foundation.init(exports[11].obj);
		base.registChild(foundation);

		tableau = new ShineEngine.UIObject();
		tableau.name = "tableau";
		tableau.init(exports[12].obj);
		base.registChild(tableau);

		Spine_hint = new ShineEngine.UISkeletonGraphic();
		Spine_hint.name = "Spine_hint";
		Spine_hint.init(exports[13].obj);
		base.registChild(Spine_hint);

		Spine_hint2 = new ShineEngine.UISkeletonGraphic();
		Spine_hint2.name = "Spine_hint2";
		Spine_hint2.init(exports[14].obj);
		base.registChild(Spine_hint2);

		// Spine_auto and Spine_hint3 are bound as plain UIObject wrappers, unlike the other Spine_
		// fields, which use UISkeletonGraphic.
		Spine_auto = new ShineEngine.UIObject();
		Spine_auto.name = "Spine_auto";
		Spine_auto.init(exports[15].obj);
		base.registChild(Spine_auto);

		Spine_hint3 = new ShineEngine.UIObject();
		Spine_hint3.name = "Spine_hint3";
		Spine_hint3.init(exports[16].obj);
		base.registChild(Spine_hint3);

		Spine_hint4 = new ShineEngine.UISkeletonGraphic();
		Spine_hint4.name = "Spine_hint4";
		Spine_hint4.init(exports[17].obj);
		base.registChild(Spine_hint4);

		Spine_pointer = new ShineEngine.UISkeletonGraphic();
		Spine_pointer.name = "Spine_pointer";
		Spine_pointer.init(exports[18].obj);
		base.registChild(Spine_pointer);

		toolbar = new ShineEngine.UIImage();
		toolbar.name = "toolbar";
		toolbar.init(exports[19].obj);
		base.registChild(toolbar);

		// The four toolbar prop buttons use UIElement_klondikePropItem rather than UIButton, so
		// each export is bound through that element's own init.
		Button_magic = new UIElement_klondikePropItem();
		Button_magic.name = "Button_magic";
		Button_magic.init(exports[20].obj);
		base.registChild(Button_magic);

		Button_shuffle = new UIElement_klondikePropItem();
		Button_shuffle.name = "Button_shuffle";
		Button_shuffle.init(exports[21].obj);
		base.registChild(Button_shuffle);

		Button_help = new UIElement_klondikePropItem();
		Button_help.name = "Button_help";
		Button_help.init(exports[22].obj);
		base.registChild(Button_help);

		Button_back = new UIElement_klondikePropItem();
		Button_back.name = "Button_back";
		Button_back.init(exports[23].obj);
		base.registChild(Button_back);

		Image_aim = new ShineEngine.UIObject();
		Image_aim.name = "Image_aim";
		Image_aim.init(exports[24].obj);
		base.registChild(Image_aim);

		Scroll_aim = new ShineEngine.UISScrollView<UIElement_subKlondikeBuildItem>();
		// This follows the same pattern as Scroll_info, with the factory set before init, but each
		// call builds a UIElement_subKlondikeBuildItem.
		Scroll_aim.setCreateFunc(()=>
		{
			return new UIElement_subKlondikeBuildItem();
		});
		Scroll_aim.name = "Scroll_aim";
		Scroll_aim.init(exports[25].obj);
		base.registChild(Scroll_aim);

		Layer_fly = new ShineEngine.UIObject();
		Layer_fly.name = "Layer_fly";
		Layer_fly.init(exports[26].obj);
		base.registChild(Layer_fly);

		Effect_complete = new ShineEngine.UIObject();
		Effect_complete.name = "Effect_complete";
		// Index 27 is the last one read, which is why the exports array needs at least 28 entries.
		Effect_complete.init(exports[27].obj);
		base.registChild(Effect_complete);

	}
}
