/*
 * Binds the box-collect screen's exported GameObjects to typed wrapper fields: init reads the
 * exports list from the UIElementComponent on the root object and walks it by fixed position, from
 * slot 0 to slot 31. Each step creates one wrapper, gives it the same name as its field,
 * initialises it on the exported GameObject at that slot and registers it as a child of this
 * model. Fields stay null until init runs. The slot order of the exports must match the order of
 * the assignments below, or wrappers bind to the wrong objects.
 */
using ShineEngine;

/// <summary>
/// 宝箱玩法(UIModel_boxCollectUI) 框架代码
/// </summary>
public class UIModel_boxCollectUI : UIModel
{
	/// <summary>
	/// Fields are filled only by init, each from one exports slot; Button_close takes slot 0 and
	/// Button_buy takes slot 31, so the exports list needs at least 32 entries.
	/// </summary>
	public UIButton Button_close;
	public UIButton Button_help;
	public UIObject node_time;
	public UIObject Button_seeMore;
	public UIText Text_seeMore;
	public UIText Text_title;
	public UIText Text_prompt1;
	public UIText Text_collectProgress;
	/// <summary>
	/// slider_collection (slot 8) and slider_world (slot 15) are bound as plain UIImage wrappers,
	/// not as a slider type.
	/// </summary>
	public UIImage slider_collection;
	public UIText Text_worldTitle;
	/// <summary>
	/// The four item elements share one type and take consecutive slots 10 to 13; each is a nested
	/// element wrapper initialised on its own exported object.
	/// </summary>
	public UIElement_boxCollectItem boxCollectItem1;
	public UIElement_boxCollectItem boxCollectItem2;
	public UIElement_boxCollectItem boxCollectItem3;
	public UIElement_boxCollectItem boxCollectItem4;
	public UIText Text_worldProgress;
	public UIImage slider_world;
	/// <summary>
	/// item1 and item2 head two parallel groups of light, reward image, check and reward text; the
	/// second group's fields carry a _1 suffix and sit five slots later, at slots 21 to 25 against
	/// 16 to 20.
	/// </summary>
	public UIObject item1;
	public UIImage Image_light;
	public UIImageLoader Image_reward;
	public UIImage Image_check;
	public UIText Text_reward;
	public UIObject item2;
	public UIImage Image_light_1;
	public UIImageLoader Image_reward_1;
	public UIImage Image_check_1;
	public UIText Text_reward_1;
	public UIObject Button_seeMore2;
	public UIImage Image_red;
	public UIObject spine;
	public UISkeletonGraphic light;
	public UISkeletonGraphic box;
	public UIButton Button_buy;

	public override void init(UnityEngine.GameObject obj)
	{
		// The base UIModel is set up on obj before any child is registered with it.
		base.init(obj);
		// The cast to Component is only an upcast of the Transform; GetComponent returns null when
		// the root has no UIElementComponent, and then reading exports throws before any field is
		// set.
		var _modelInfos = ((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		Button_close = new UIButton();
		// The name string repeats the field name exactly, and the same pattern holds for every
		// child below.
		Button_close.name = "Button_close";
		Button_close.init(_modelInfos[0].obj);
		// registChild runs after the wrapper's own init, so each child is registered already bound
		// to its GameObject.
		registChild(Button_close);

		Button_help = new UIButton();
		Button_help.name = "Button_help";
		Button_help.init(_modelInfos[1].obj);
		registChild(Button_help);

		node_time = new UIObject();
		node_time.name = "node_time";
		node_time.init(_modelInfos[2].obj);
		registChild(node_time);

		Button_seeMore = new UIObject();
		Button_seeMore.name = "Button_seeMore";
		Button_seeMore.init(_modelInfos[3].obj);
		registChild(Button_seeMore);

		Text_seeMore = new UIText();
		Text_seeMore.name = "Text_seeMore";
		Text_seeMore.init(_modelInfos[4].obj);
		registChild(Text_seeMore);

		Text_title = new UIText();
		Text_title.name = "Text_title";
		Text_title.init(_modelInfos[5].obj);
		registChild(Text_title);

		Text_prompt1 = new UIText();
		Text_prompt1.name = "Text_prompt1";
		Text_prompt1.init(_modelInfos[6].obj);
		registChild(Text_prompt1);

		Text_collectProgress = new UIText();
		Text_collectProgress.name = "Text_collectProgress";
		Text_collectProgress.init(_modelInfos[7].obj);
		registChild(Text_collectProgress);

		slider_collection = new UIImage();
		slider_collection.name = "slider_collection";
		slider_collection.init(_modelInfos[8].obj);
		registChild(slider_collection);

		Text_worldTitle = new UIText();
		Text_worldTitle.name = "Text_worldTitle";
		Text_worldTitle.init(_modelInfos[9].obj);
		registChild(Text_worldTitle);

		// Slots 10 to 13 must hold objects that UIElement_boxCollectItem can initialise, since
		// this wrapper type differs from the plain controls around it.
		boxCollectItem1 = new UIElement_boxCollectItem();
		boxCollectItem1.name = "boxCollectItem1";
		boxCollectItem1.init(_modelInfos[10].obj);
		registChild(boxCollectItem1);

		boxCollectItem2 = new UIElement_boxCollectItem();
		boxCollectItem2.name = "boxCollectItem2";
		boxCollectItem2.init(_modelInfos[11].obj);
		registChild(boxCollectItem2);

		boxCollectItem3 = new UIElement_boxCollectItem();
		boxCollectItem3.name = "boxCollectItem3";
		boxCollectItem3.init(_modelInfos[12].obj);
		registChild(boxCollectItem3);

		boxCollectItem4 = new UIElement_boxCollectItem();
		boxCollectItem4.name = "boxCollectItem4";
		boxCollectItem4.init(_modelInfos[13].obj);
		registChild(boxCollectItem4);

		Text_worldProgress = new UIText();
		Text_worldProgress.name = "Text_worldProgress";
		Text_worldProgress.init(_modelInfos[14].obj);
		registChild(Text_worldProgress);

		slider_world = new UIImage();
		slider_world.name = "slider_world";
		slider_world.init(_modelInfos[15].obj);
		registChild(slider_world);

		item1 = new UIObject();
		item1.name = "item1";
		item1.init(_modelInfos[16].obj);
		registChild(item1);

		Image_light = new UIImage();
		Image_light.name = "Image_light";
		Image_light.init(_modelInfos[17].obj);
		registChild(Image_light);

		Image_reward = new UIImageLoader();
		Image_reward.name = "Image_reward";
		Image_reward.init(_modelInfos[18].obj);
		registChild(Image_reward);

		Image_check = new UIImage();
		Image_check.name = "Image_check";
		Image_check.init(_modelInfos[19].obj);
		registChild(Image_check);

		Text_reward = new UIText();
		Text_reward.name = "Text_reward";
		Text_reward.init(_modelInfos[20].obj);
		registChild(Text_reward);

		item2 = new UIObject();
		item2.name = "item2";
		item2.init(_modelInfos[21].obj);
		registChild(item2);

		Image_light_1 = new UIImage();
		Image_light_1.name = "Image_light_1";
		Image_light_1.init(_modelInfos[22].obj);
		registChild(Image_light_1);

		Image_reward_1 = new UIImageLoader();
		Image_reward_1.name = "Image_reward_1";
		Image_reward_1.init(_modelInfos[23].obj);
		registChild(Image_reward_1);

		Image_check_1 = new UIImage();
		Image_check_1.name = "Image_check_1";
		Image_check_1.init(_modelInfos[24].obj);
		registChild(Image_check_1);

		Text_reward_1 = new UIText();
		Text_reward_1.name = "Text_reward_1";
		Text_reward_1.init(_modelInfos[25].obj);
		registChild(Text_reward_1);

		Button_seeMore2 = new UIObject();
		Button_seeMore2.name = "Button_seeMore2";
		Button_seeMore2.init(_modelInfos[26].obj);
		registChild(Button_seeMore2);

		Image_red = new UIImage();
		Image_red.name = "Image_red";
		Image_red.init(_modelInfos[27].obj);
		registChild(Image_red);

		spine = new UIObject();
		spine.name = "spine";
		spine.init(_modelInfos[28].obj);
		registChild(spine);

		// light (slot 29) and box (slot 30) are the only skeleton-graphic wrappers in this model.
		light = new UISkeletonGraphic();
		light.name = "light";
		light.init(_modelInfos[29].obj);
		registChild(light);

		box = new UISkeletonGraphic();
		box.name = "box";
		box.init(_modelInfos[30].obj);
		registChild(box);

		// Slot 31 is the last one read; extra exports beyond it are ignored, while a shorter list
		// throws an index error at the first missing slot, leaving later fields null.
		Button_buy = new UIButton();
		Button_buy.name = "Button_buy";
		Button_buy.init(_modelInfos[31].obj);
		registChild(Button_buy);

	}

}
