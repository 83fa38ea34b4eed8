/*
 * Binds one flower pot widget to its prefab. init reads the exports array from the
 * UIElementComponent on the root GameObject and wraps entries 0 to 14 in typed UI wrappers, one
 * per public field. Each wrapper is named, initialised on its exported GameObject, then registered
 * as a child of this element. The index used for each field must match the slot order of the
 * exports list on the prefab. If either side is reordered, a field binds to the wrong object or to
 * an object of the wrong kind.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

///<summary>
///梦幻花店花盆
///</summary>
public class UIElement_dreamFloristPotItem:UIElement
{
	public UISkeletonGraphicLoader spine_flower;
	public UIButton Button_item;
	public UIObject lockRoot;
	public UIText Text_order;
	public UIButton Button_water;
	public UIImage Image_water;
	public UIText Text_water;
	public UIObject effect_plantFlower;
	public UIObject effect_harvest;
	public UIObject effect_idle;
	public UIObject countDown;
	public UIText Text_countDown;
	public UIObject waterFly;
	public UISkeletonGraphic spine_lock;
	public UIImage Image_flowerRang;
	
	/// <summary>
	/// Must run before any field is read, because every field stays null until its own block
	/// executes.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// GetComponent returns null when the root has no UIElementComponent, so init throws here.
		// An exports array shorter than 15 entries throws at the first missing index.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		spine_flower=new UISkeletonGraphicLoader();
		spine_flower.name="spine_flower";
		spine_flower.init(infos[0].obj);
		registChild(spine_flower);
		
		Button_item=new UIButton();
		Button_item.name="Button_item";
		Button_item.init(infos[1].obj);
		registChild(Button_item);
		
		lockRoot=new UIObject();
		lockRoot.name="lockRoot";
		lockRoot.init(infos[2].obj);
		registChild(lockRoot);
		
		Text_order=new UIText();
		Text_order.name="Text_order";
		Text_order.init(infos[3].obj);
		registChild(Text_order);
		
		Button_water=new UIButton();
		Button_water.name="Button_water";
		Button_water.init(infos[4].obj);
		registChild(Button_water);
		
		Image_water=new UIImage();
		Image_water.name="Image_water";
		Image_water.init(infos[5].obj);
		registChild(Image_water);
		
		Text_water=new UIText();
		Text_water.name="Text_water";
		Text_water.init(infos[6].obj);
		registChild(Text_water);
		
		effect_plantFlower=new UIObject();
		effect_plantFlower.name="effect_plantFlower";
		effect_plantFlower.init(infos[7].obj);
		registChild(effect_plantFlower);
		
		effect_harvest=new UIObject();
		effect_harvest.name="effect_harvest";
		effect_harvest.init(infos[8].obj);
		registChild(effect_harvest);
		
		effect_idle=new UIObject();
		effect_idle.name="effect_idle";
		effect_idle.init(infos[9].obj);
		registChild(effect_idle);
		
		countDown=new UIObject();
		countDown.name="countDown";
		countDown.init(infos[10].obj);
		registChild(countDown);
		
		Text_countDown=new UIText();
		Text_countDown.name="Text_countDown";
		Text_countDown.init(infos[11].obj);
		registChild(Text_countDown);
		
		waterFly=new UIObject();
		waterFly.name="waterFly";
		waterFly.init(infos[12].obj);
		registChild(waterFly);
		// spine_lock is bound as a plain UISkeletonGraphic, while spine_flower at slot 0 uses the
		// loader wrapper.
		spine_lock=new UISkeletonGraphic();
		spine_lock.name="spine_lock";
		spine_lock.init(infos[13].obj);
		registChild(spine_lock);
		
		Image_flowerRang=new UIImage();
		Image_flowerRang.name="Image_flowerRang";
		Image_flowerRang.init(infos[14].obj);
		registChild(Image_flowerRang);
		
		
		
	}
}
