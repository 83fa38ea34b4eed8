/*
 * Binds the nodes exported by one screen's prefab to typed ShineEngine wrappers, so screen logic
 * can reach its buttons, texts, image loaders, Spine graphics and sub-elements through named
 * fields. init first runs base.init on the root object, then reads the exports list from the
 * root's UIElementComponent. It walks 44 slots, indices 0 to 43, and for each one creates a
 * wrapper, gives it the field's own name, initialises it on the exported object and registers it
 * as a child. The fields are null until init has run, and each index has to match the position at
 * which the prefab lists that node.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面
/// </summary>
public class UIModel_awesomeItemUI:ShineEngine.UIModel
{
	/// <summary>
	/// Fields are declared in the same order as the export indices that init reads, from
	/// Button_receive at 0 to escapeGoldView at 43.
	/// </summary>
	public ShineEngine.UIButton Button_receive;
	public ShineEngine.UIObject item_item0;
	public ShineEngine.UIObject item_item1;
	public ShineEngine.UIObject item;
	/// <summary>
	/// Spine skeleton wrapper bound at export 4; title and title_fanrewards use the same type and
	/// bind at 30 and 31.
	/// </summary>
	public ShineEngine.UISkeletonGraphic spine;
	public ShineEngine.UIRawImage inject_anim;
	public ShineEngine.UIText Text_got;
	public ShineEngine.UIImageLoader Image_title;
	public ShineEngine.UIText Text_tap;
	public ShineEngine.UIObject animator_Image_gold;
	public ShineEngine.UIObject animator;
	public ShineEngine.UIObject spinegift;
	/// <summary>
	/// The slots_ fields take indices 12 to 23, plus 27 and 28: its two gold image loaders come
	/// after the buildingSkin bindings at 24 to 26, not next to their buttons at 13 and 14.
	/// </summary>
	public ShineEngine.UIObject slots;
	public ShineEngine.UIButton slots_Button_one;
	public ShineEngine.UIButton slots_Button_ten;
	public ShineEngine.UIText slots_owned_Text_owned;
	public ShineEngine.UIText slots_exchange_Text_num;
	public ShineEngine.UIText slots_Button_ten_Text_num;
	public ShineEngine.UIText slots_Button_one_Text_num;
	public ShineEngine.UIText slots_Button_one_Text;
	public ShineEngine.UIText slots_Button_ten_Text;
	public ShineEngine.UIObject slots_transformation;
	public ShineEngine.UIText slots_transformation_Text;
	public ShineEngine.UIImageLoader slots_Image_item;
	public ShineEngine.UIObject buildingSkin;
	public ShineEngine.UIText buildingSkin_Text;
	public ShineEngine.UIImageLoader buildingSkin_Image_building;
	public ShineEngine.UIImageLoader slots_Button_ten_Image_gold;
	public ShineEngine.UIImageLoader slots_Button_one_Image_gold;
	public ShineEngine.UIText Text_info;
	public ShineEngine.UISkeletonGraphic title;
	public ShineEngine.UISkeletonGraphic title_fanrewards;
	/// <summary>
	/// init sets the name string "prospreity" here, matching this field, while the two texts below
	/// are named with "prosperity", so any lookup by name has to use each spelling as it stands.
	/// </summary>
	public ShineEngine.UIObject prospreity;
	public ShineEngine.UIText prosperity_level1;
	public ShineEngine.UIText prosperity_level2;
	public ShineEngine.UIObject battlePass;
	public ShineEngine.UIText Text_battlePassPrompt;
	/// <summary>
	/// A project element type, not a ShineEngine wrapper, but it is created, named, initialised and
	/// registered the same way, at export 37; escapeGoldView at 43 is handled the same way.
	/// </summary>
	public UIElement_commonResourceColumnItem2 commonResourceItem;
	public ShineEngine.UIText commonResourceItemNum;
	public ShineEngine.UIImageLoader commonResourceItemIcon;
	public ShineEngine.UIObject excavate;
	public ShineEngine.UIText Text_excavate;
	public ShineEngine.UIObject escape;
	public UIElement_escapeGoldView escapeGoldView;

	/// <summary>
	/// 构造函数
	/// </summary>
	public UIModel_awesomeItemUI() : base()
	{
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init(GameObject obj)
	{
		// This runs before any child is built, so the model is initialised on obj before
		// registChild is first called on it.
		base.init(obj);
		// obj must carry a UIElementComponent, because Unity's GetComponent returns null otherwise
		// and reading exports would then throw a NullReferenceException before any field is bound.
		var exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Every block follows the same four steps: create the wrapper, set name to the field's
		// name, init it on the exported GameObject at a fixed index, then registChild it on this
		// model. Index 0 is the prefab's first export.
		Button_receive=new ShineEngine.UIButton();
		Button_receive.name="Button_receive";
		Button_receive.init(exports[0].obj);
		this.registChild(Button_receive);
		
		item_item0=new ShineEngine.UIObject();
		item_item0.name="item_item0";
		item_item0.init(exports[1].obj);
		this.registChild(item_item0);
		
		item_item1=new ShineEngine.UIObject();
		item_item1.name="item_item1";
		item_item1.init(exports[2].obj);
		this.registChild(item_item1);
		
		item=new ShineEngine.UIObject();
		item.name="item";
		item.init(exports[3].obj);
		this.registChild(item);
		
		// Indices are fixed, so if the prefab listed its Spine object at any slot other than 4,
		// spine would be initialised on whatever object sits at slot 4.
		spine=new ShineEngine.UISkeletonGraphic();
		spine.name="spine";
		spine.init(exports[4].obj);
		this.registChild(spine);
		
		inject_anim=new ShineEngine.UIRawImage();
		inject_anim.name="inject_anim";
		inject_anim.init(exports[5].obj);
		this.registChild(inject_anim);
		
		Text_got=new ShineEngine.UIText();
		Text_got.name="Text_got";
		Text_got.init(exports[6].obj);
		this.registChild(Text_got);
		
		Image_title=new ShineEngine.UIImageLoader();
		Image_title.name="Image_title";
		Image_title.init(exports[7].obj);
		this.registChild(Image_title);
		
		Text_tap=new ShineEngine.UIText();
		Text_tap.name="Text_tap";
		Text_tap.init(exports[8].obj);
		this.registChild(Text_tap);
		
		animator_Image_gold=new ShineEngine.UIObject();
		animator_Image_gold.name="animator_Image_gold";
		animator_Image_gold.init(exports[9].obj);
		this.registChild(animator_Image_gold);
		
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(exports[10].obj);
		this.registChild(animator);
		
		spinegift=new ShineEngine.UIObject();
		spinegift.name="spinegift";
		spinegift.init(exports[11].obj);
		this.registChild(spinegift);
		
		slots=new ShineEngine.UIObject();
		slots.name="slots";
		slots.init(exports[12].obj);
		this.registChild(slots);
		
		slots_Button_one=new ShineEngine.UIButton();
		slots_Button_one.name="slots_Button_one";
		slots_Button_one.init(exports[13].obj);
		this.registChild(slots_Button_one);
		
		slots_Button_ten=new ShineEngine.UIButton();
		slots_Button_ten.name="slots_Button_ten";
		slots_Button_ten.init(exports[14].obj);
		this.registChild(slots_Button_ten);
		
		slots_owned_Text_owned=new ShineEngine.UIText();
		slots_owned_Text_owned.name="slots_owned_Text_owned";
		slots_owned_Text_owned.init(exports[15].obj);
		this.registChild(slots_owned_Text_owned);
		
		slots_exchange_Text_num=new ShineEngine.UIText();
		slots_exchange_Text_num.name="slots_exchange_Text_num";
		slots_exchange_Text_num.init(exports[16].obj);
		this.registChild(slots_exchange_Text_num);
		
		slots_Button_ten_Text_num=new ShineEngine.UIText();
		slots_Button_ten_Text_num.name="slots_Button_ten_Text_num";
		slots_Button_ten_Text_num.init(exports[17].obj);
		this.registChild(slots_Button_ten_Text_num);
		
		slots_Button_one_Text_num=new ShineEngine.UIText();
		slots_Button_one_Text_num.name="slots_Button_one_Text_num";
		slots_Button_one_Text_num.init(exports[18].obj);
		this.registChild(slots_Button_one_Text_num);
		
		slots_Button_one_Text=new ShineEngine.UIText();
		slots_Button_one_Text.name="slots_Button_one_Text";
		slots_Button_one_Text.init(exports[19].obj);
		this.registChild(slots_Button_one_Text);
		
		slots_Button_ten_Text=new ShineEngine.UIText();
		slots_Button_ten_Text.name="slots_Button_ten_Text";
		slots_Button_ten_Text.init(exports[20].obj);
		this.registChild(slots_Button_ten_Text);
		
		slots_transformation=new ShineEngine.UIObject();
		slots_transformation.name="slots_transformation";
		slots_transformation.init(exports[21].obj);
		this.registChild(slots_transformation);
		
		slots_transformation_Text=new ShineEngine.UIText();
		slots_transformation_Text.name="slots_transformation_Text";
		slots_transformation_Text.init(exports[22].obj);
		this.registChild(slots_transformation_Text);
		
		slots_Image_item=new ShineEngine.UIImageLoader();
		slots_Image_item.name="slots_Image_item";
		slots_Image_item.init(exports[23].obj);
		this.registChild(slots_Image_item);
		
		buildingSkin=new ShineEngine.UIObject();
		buildingSkin.name="buildingSkin";
		buildingSkin.init(exports[24].obj);
		this.registChild(buildingSkin);
		
		buildingSkin_Text=new ShineEngine.UIText();
		buildingSkin_Text.name="buildingSkin_Text";
		buildingSkin_Text.init(exports[25].obj);
		this.registChild(buildingSkin_Text);
		
		buildingSkin_Image_building=new ShineEngine.UIImageLoader();
		buildingSkin_Image_building.name="buildingSkin_Image_building";
		buildingSkin_Image_building.init(exports[26].obj);
		this.registChild(buildingSkin_Image_building);
		
		slots_Button_ten_Image_gold=new ShineEngine.UIImageLoader();
		slots_Button_ten_Image_gold.name="slots_Button_ten_Image_gold";
		slots_Button_ten_Image_gold.init(exports[27].obj);
		this.registChild(slots_Button_ten_Image_gold);
		
		slots_Button_one_Image_gold=new ShineEngine.UIImageLoader();
		slots_Button_one_Image_gold.name="slots_Button_one_Image_gold";
		slots_Button_one_Image_gold.init(exports[28].obj);
		this.registChild(slots_Button_one_Image_gold);
		
		Text_info=new ShineEngine.UIText();
		Text_info.name="Text_info";
		Text_info.init(exports[29].obj);
		this.registChild(Text_info);
		
		title=new ShineEngine.UISkeletonGraphic();
		title.name="title";
		title.init(exports[30].obj);
		this.registChild(title);
		
		title_fanrewards=new ShineEngine.UISkeletonGraphic();
		title_fanrewards.name="title_fanrewards";
		title_fanrewards.init(exports[31].obj);
		this.registChild(title_fanrewards);
		
		prospreity=new ShineEngine.UIObject();
		prospreity.name="prospreity";
		prospreity.init(exports[32].obj);
		this.registChild(prospreity);
		
		prosperity_level1=new ShineEngine.UIText();
		prosperity_level1.name="prosperity_level1";
		prosperity_level1.init(exports[33].obj);
		this.registChild(prosperity_level1);
		
		prosperity_level2=new ShineEngine.UIText();
		prosperity_level2.name="prosperity_level2";
		prosperity_level2.init(exports[34].obj);
		this.registChild(prosperity_level2);
		
		battlePass=new ShineEngine.UIObject();
		battlePass.name="battlePass";
		battlePass.init(exports[35].obj);
		this.registChild(battlePass);
		
		Text_battlePassPrompt=new ShineEngine.UIText();
		Text_battlePassPrompt.name="Text_battlePassPrompt";
		Text_battlePassPrompt.init(exports[36].obj);
		this.registChild(Text_battlePassPrompt);
		
		// exports[37].obj is passed to this element's own init, just as with the ShineEngine
		// wrappers.
		commonResourceItem=new UIElement_commonResourceColumnItem2();
		commonResourceItem.name="commonResourceItem";
		commonResourceItem.init(exports[37].obj);
		this.registChild(commonResourceItem);
		
		commonResourceItemNum=new ShineEngine.UIText();
		commonResourceItemNum.name="commonResourceItemNum";
		commonResourceItemNum.init(exports[38].obj);
		this.registChild(commonResourceItemNum);
		
		commonResourceItemIcon=new ShineEngine.UIImageLoader();
		commonResourceItemIcon.name="commonResourceItemIcon";
		commonResourceItemIcon.init(exports[39].obj);
		this.registChild(commonResourceItemIcon);
		
		excavate=new ShineEngine.UIObject();
		excavate.name="excavate";
		excavate.init(exports[40].obj);
		this.registChild(excavate);
		
		Text_excavate=new ShineEngine.UIText();
		Text_excavate.name="Text_excavate";
		Text_excavate.init(exports[41].obj);
		this.registChild(Text_excavate);
		
		escape=new ShineEngine.UIObject();
		escape.name="escape";
		escape.init(exports[42].obj);
		this.registChild(escape);
		
		// This is the last binding, at index 43, so init only completes when the prefab exports at
		// least 44 objects.
		escapeGoldView=new UIElement_escapeGoldView();
		escapeGoldView.name="escapeGoldView";
		escapeGoldView.init(exports[43].obj);
		this.registChild(escapeGoldView);
	}
}
