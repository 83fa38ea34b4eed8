/*
 * Binds 21 exported objects, slots 0 to 20, read from the root's UIElementComponent, to typed
 * public fields. init constructs each wrapper in slot order, names it, initialises it on that
 * slot's GameObject and registers it with the base UIModel. Fields stay null until then. The
 * scroll view alone receives an item factory before initialisation, and node_time is the only
 * composite UIElement type among the registered children.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// Diy积分活动
/// </summary>
public class UIModel_diyCollectionUI:UIModel
{
	public UIElement_node_time node_time;
	public ShineEngine.UISScrollView<UIElement_diyCollectionItem> scrollView;
	public ShineEngine.UIObject socreRoot;
	public ShineEngine.UIObject finishRoot;
	public ShineEngine.UISlider Slider;
	public ShineEngine.UIText Text_score_reward;
	public ShineEngine.UIText Text_finish;
	public ShineEngine.UIButton button_close;
	public ShineEngine.UIObject startRoot;
	public ShineEngine.UIButton Button_start;
	public ShineEngine.UIText Text_start;
	public ShineEngine.UIText Text_score;
	public ShineEngine.UIObject finRewardRoot;
	public ShineEngine.UIImageLoader Image_reward;
	public ShineEngine.UIButton Button_preview;
	public ShineEngine.UIImage Image_start_bg;
	public ShineEngine.UIImageLoader Image_banner;
	public ShineEngine.UIImage boxMask;
	public ShineEngine.UIObject box;
	public ShineEngine.UISkeletonGraphicLoader Spine_box;
	public ShineEngine.UIObject Effect_box;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Without a UIElementComponent on the root this line throws. With fewer than 21 exports a
		// later index fails after the earlier slots have already been bound.
		var es = obj.transform.GetComponent<UIElementComponent>().exports;
		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(es[0].obj);
		base.registChild(node_time);
		scrollView = new ShineEngine.UISScrollView<UIElement_diyCollectionItem>();
		// Every factory call returns a fresh UIElement_diyCollectionItem, matching the scroll
		// view's generic argument.
		scrollView.setCreateFunc(()=> { return new UIElement_diyCollectionItem(); });
		scrollView.name = "scrollView";
		scrollView.init(es[1].obj);
		base.registChild(scrollView);
		// socreRoot, finishRoot, startRoot and finRewardRoot are plain UIObject wrappers at slots
		// 2, 3, 8 and 12, bound like every other child.
		socreRoot = new ShineEngine.UIObject();
		socreRoot.name = "socreRoot";
		socreRoot.init(es[2].obj);
		base.registChild(socreRoot);
		finishRoot = new ShineEngine.UIObject();
		finishRoot.name = "finishRoot";
		finishRoot.init(es[3].obj);
		base.registChild(finishRoot);
		Slider = new ShineEngine.UISlider();
		Slider.name = "Slider";
		Slider.init(es[4].obj);
		base.registChild(Slider);
		Text_score_reward = new ShineEngine.UIText();
		Text_score_reward.name = "Text_score_reward";
		Text_score_reward.init(es[5].obj);
		base.registChild(Text_score_reward);
		Text_finish = new ShineEngine.UIText();
		Text_finish.name = "Text_finish";
		Text_finish.init(es[6].obj);
		base.registChild(Text_finish);
		button_close = new ShineEngine.UIButton();
		button_close.name = "button_close";
		button_close.init(es[7].obj);
		base.registChild(button_close);
		startRoot = new ShineEngine.UIObject();
		startRoot.name = "startRoot";
		startRoot.init(es[8].obj);
		base.registChild(startRoot);
		Button_start = new ShineEngine.UIButton();
		Button_start.name = "Button_start";
		Button_start.init(es[9].obj);
		base.registChild(Button_start);
		Text_start = new ShineEngine.UIText();
		Text_start.name = "Text_start";
		Text_start.init(es[10].obj);
		base.registChild(Text_start);
		Text_score = new ShineEngine.UIText();
		Text_score.name = "Text_score";
		Text_score.init(es[11].obj);
		base.registChild(Text_score);
		finRewardRoot = new ShineEngine.UIObject();
		finRewardRoot.name = "finRewardRoot";
		finRewardRoot.init(es[12].obj);
		base.registChild(finRewardRoot);
		// Image_reward and Image_banner are UIImageLoader, while Image_start_bg and boxMask are
		// plain UIImage, so the two groups are different types to calling code.
		Image_reward = new ShineEngine.UIImageLoader();
		Image_reward.name = "Image_reward";
		Image_reward.init(es[13].obj);
		base.registChild(Image_reward);
		Button_preview = new ShineEngine.UIButton();
		Button_preview.name = "Button_preview";
		Button_preview.init(es[14].obj);
		base.registChild(Button_preview);
		Image_start_bg = new ShineEngine.UIImage();
		Image_start_bg.name = "Image_start_bg";
		Image_start_bg.init(es[15].obj);
		base.registChild(Image_start_bg);
		Image_banner = new ShineEngine.UIImageLoader();
		Image_banner.name = "Image_banner";
		Image_banner.init(es[16].obj);
		base.registChild(Image_banner);
		boxMask = new ShineEngine.UIImage();
		boxMask.name = "boxMask";
		boxMask.init(es[17].obj);
		base.registChild(boxMask);
		box = new ShineEngine.UIObject();
		box.name = "box";
		box.init(es[18].obj);
		base.registChild(box);
		// Here Spine_box precedes Effect_box, at slots 19 and 20. UIModel_dinnerPartyMergeUI uses
		// the reverse order, so the two layouts cannot share index assumptions.
		Spine_box = new ShineEngine.UISkeletonGraphicLoader();
		Spine_box.name = "Spine_box";
		Spine_box.init(es[19].obj);
		base.registChild(Spine_box);
		Effect_box = new ShineEngine.UIObject();
		Effect_box.name = "Effect_box";
		Effect_box.init(es[20].obj);
		base.registChild(Effect_box);
	}
}
