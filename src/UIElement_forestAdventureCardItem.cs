/*
 * Builds the card item's child wrappers from fourteen exported objects, taking each by fixed index
 * from the prefab's exports array. Each wrapper is named, initialised on its object and then
 * registered as a child, so the children are registered in export order. The card mixes image
 * loaders, plain images, a button, a skeleton graphic and a nested reward item element, whose own
 * init binds five more children.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 元素:forestAdventureCardItem(森林探险卡片转盘项)
/// </summary>
public class UIElement_forestAdventureCardItem : UIElement
{
	public UIObject root;
	public UIImageLoader Image_back;
	public UIButton Button;
	public UIImageLoader Image_frontItem;
	public UIImage Image_frontLittleDevil;
	public UIElement_forestAdventureRewardItem rewardItem;
	public UIObject zheng;
	public UIImage glow1;
	public UIImage glow02;
	public UISkeletonGraphic Spine_littleDevil;
	public UIImage gui1;
	public UIImage gui2;
	public UIObject xiaoguihou;
	public UIObject Fx_xiaogui;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// GetComponent returns null when the prefab has no UIElementComponent, so reading exports
		// would throw here. The array must hold at least fourteen entries, indexed 0 to 13, in the
		// order used below.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		root=new UIObject();
		root.name="root";
		root.init(a[0].obj);
		registChild(root);
		Image_back=new UIImageLoader();
		Image_back.name="Image_back";
		Image_back.init(a[1].obj);
		registChild(Image_back);
		Button=new UIButton();
		Button.name="Button";
		Button.init(a[2].obj);
		registChild(Button);
		Image_frontItem=new UIImageLoader();
		Image_frontItem.name="Image_frontItem";
		Image_frontItem.init(a[3].obj);
		registChild(Image_frontItem);
		Image_frontLittleDevil=new UIImage();
		Image_frontLittleDevil.name="Image_frontLittleDevil";
		Image_frontLittleDevil.init(a[4].obj);
		registChild(Image_frontLittleDevil);
		// UIElement_forestAdventureRewardItem reads the exports of the object in slot 5, so that
		// object needs its own UIElementComponent with at least five entries.
		rewardItem=new UIElement_forestAdventureRewardItem();
		rewardItem.name="rewardItem";
		rewardItem.init(a[5].obj);
		registChild(rewardItem);
		zheng=new UIObject();
		zheng.name="zheng";
		zheng.init(a[6].obj);
		registChild(zheng);
		glow1=new UIImage();
		glow1.name="glow1";
		glow1.init(a[7].obj);
		registChild(glow1);
		glow02=new UIImage();
		glow02.name="glow02";
		glow02.init(a[8].obj);
		registChild(glow02);
		// The skeleton graphic sits at slot 9, between the two glow images and the two gui images.
		// Adding or removing an export before it shifts every later index.
		Spine_littleDevil=new UISkeletonGraphic();
		Spine_littleDevil.name="Spine_littleDevil";
		Spine_littleDevil.init(a[9].obj);
		registChild(Spine_littleDevil);
		gui1=new UIImage();
		gui1.name="gui1";
		gui1.init(a[10].obj);
		registChild(gui1);
		gui2=new UIImage();
		gui2.name="gui2";
		gui2.init(a[11].obj);
		registChild(gui2);
		xiaoguihou=new UIObject();
		xiaoguihou.name="xiaoguihou";
		xiaoguihou.init(a[12].obj);
		registChild(xiaoguihou);
		Fx_xiaogui=new UIObject();
		Fx_xiaogui.name="Fx_xiaogui";
		Fx_xiaogui.init(a[13].obj);
		registChild(Fx_xiaogui);
	}
}
