/*
 * Binds the main-level collect screen's 21 exported objects, slots 0 to 20, to typed fields in one
 * pass over the exports array of the root GameObject's UIElementComponent. Each slot is wrapped,
 * named after its field, initialized with its GameObject and registered as a child, in slot order.
 * Besides buttons, texts and images, the set includes three score item elements, a node_time
 * element, a UISkeletonGraphic and a UISkeletonGraphicLoader.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using ShineEngine;

/// <summary>
/// mainLevelCollectUI(主线关卡玩法手机应用收藏界面)
/// </summary>
public class UIModel_mainLevelCollectUI:UIModel
{
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIButton Button_info;
	public ShineEngine.UIObject score;
	/// <summary>
	/// The three score items map to slots 3, 4 and 5, so mainLevelCollectScoreItemN is arr[N+2].
	/// </summary>
	public UIElement_mainLevelCollectScoreItem mainLevelCollectScoreItem1;
	public UIElement_mainLevelCollectScoreItem mainLevelCollectScoreItem2;
	public UIElement_mainLevelCollectScoreItem mainLevelCollectScoreItem3;
	public ShineEngine.UIImage Image_info;
	public ShineEngine.UIText Text_info;
	public ShineEngine.UIObject self;
	public ShineEngine.UIImage Image_self;
	/// <summary>
	/// Spine_self is a UISkeletonGraphic, while Spine_box further down is a
	/// UISkeletonGraphicLoader. Each wrapper type has to match what its prefab slot holds.
	/// </summary>
	public ShineEngine.UISkeletonGraphic Spine_self;
	public ShineEngine.UIImageLoader Image_cook;
	public ShineEngine.UIButton Button_cook;
	public ShineEngine.UIText Text_cook;
	public ShineEngine.UIObject cost;
	public ShineEngine.UIImageLoader Image_cost;
	public ShineEngine.UIText Text_cost;
	public UIElement_node_time node_time;
	public ShineEngine.UIObject box;
	public ShineEngine.UIObject Anchor_spine;
	public ShineEngine.UISkeletonGraphicLoader Spine_box;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// Slot indices are literals, so the array needs at least 21 entries. Otherwise indexing
		// throws and the remaining fields stay null.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(arr[0].obj);
		this.registChild(Button_close);
		
		Button_info=new ShineEngine.UIButton();
		Button_info.name="Button_info";
		Button_info.init(arr[1].obj);
		this.registChild(Button_info);
		
		score=new ShineEngine.UIObject();
		score.name="score";
		score.init(arr[2].obj);
		this.registChild(score);
		
		mainLevelCollectScoreItem1=new UIElement_mainLevelCollectScoreItem();
		mainLevelCollectScoreItem1.name="mainLevelCollectScoreItem1";
		mainLevelCollectScoreItem1.init(arr[3].obj);
		this.registChild(mainLevelCollectScoreItem1);
		
		mainLevelCollectScoreItem2=new UIElement_mainLevelCollectScoreItem();
		mainLevelCollectScoreItem2.name="mainLevelCollectScoreItem2";
		mainLevelCollectScoreItem2.init(arr[4].obj);
		this.registChild(mainLevelCollectScoreItem2);
		
		mainLevelCollectScoreItem3=new UIElement_mainLevelCollectScoreItem();
		mainLevelCollectScoreItem3.name="mainLevelCollectScoreItem3";
		mainLevelCollectScoreItem3.init(arr[5].obj);
		this.registChild(mainLevelCollectScoreItem3);
		
		Image_info=new ShineEngine.UIImage();
		Image_info.name="Image_info";
		Image_info.init(arr[6].obj);
		this.registChild(Image_info);
		
		Text_info=new ShineEngine.UIText();
		Text_info.name="Text_info";
		Text_info.init(arr[7].obj);
		this.registChild(Text_info);
		
		self=new ShineEngine.UIObject();
		self.name="self";
		self.init(arr[8].obj);
		this.registChild(self);
		
		Image_self=new ShineEngine.UIImage();
		Image_self.name="Image_self";
		Image_self.init(arr[9].obj);
		this.registChild(Image_self);
		
		Spine_self=new ShineEngine.UISkeletonGraphic();
		Spine_self.name="Spine_self";
		Spine_self.init(arr[10].obj);
		this.registChild(Spine_self);
		
		// Image_cook here and Image_cost in slot 15 use UIImageLoader rather than UIImage.
		Image_cook=new ShineEngine.UIImageLoader();
		Image_cook.name="Image_cook";
		Image_cook.init(arr[11].obj);
		this.registChild(Image_cook);
		
		Button_cook=new ShineEngine.UIButton();
		Button_cook.name="Button_cook";
		Button_cook.init(arr[12].obj);
		this.registChild(Button_cook);
		
		Text_cook=new ShineEngine.UIText();
		Text_cook.name="Text_cook";
		Text_cook.init(arr[13].obj);
		this.registChild(Text_cook);
		
		cost=new ShineEngine.UIObject();
		cost.name="cost";
		cost.init(arr[14].obj);
		this.registChild(cost);
		
		Image_cost=new ShineEngine.UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(arr[15].obj);
		this.registChild(Image_cost);
		
		Text_cost=new ShineEngine.UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(arr[16].obj);
		this.registChild(Text_cost);
		
		// node_time in slot 17 is a nested UIElement like the score items, initialized from its
		// own exported object.
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(arr[17].obj);
		this.registChild(node_time);
		
		box=new ShineEngine.UIObject();
		box.name="box";
		box.init(arr[18].obj);
		this.registChild(box);
		
		Anchor_spine=new ShineEngine.UIObject();
		Anchor_spine.name="Anchor_spine";
		Anchor_spine.init(arr[19].obj);
		this.registChild(Anchor_spine);
		
		// Spine_box, in slot 20, is the last binding.
		Spine_box=new ShineEngine.UISkeletonGraphicLoader();
		Spine_box.name="Spine_box";
		Spine_box.init(arr[20].obj);
		this.registChild(Spine_box);
	}
}
