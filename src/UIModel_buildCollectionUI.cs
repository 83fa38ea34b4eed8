/*
 * Binds the build collection screen's prefab to typed wrapper fields. init reads the exports list
 * from the root's UIElementComponent and turns each entry, by position, into a text, button,
 * image, slider, loader, scroll view or child element. Each wrapper is created, named, initialized
 * on its exported GameObject and passed to registChild, one after another. The fields are
 * therefore only filled once init has run, and each one is tied to a fixed index in the prefab's
 * export order.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// buildCollectionUI(建造集卡界面)
/// </summary>
public class UIModel_buildCollectionUI:UIModel
{
	/// <summary>
	/// head/node_time(背包/集卡时间)
	/// </summary>
	public UIElement_node_time node_time;

	/// <summary>
	/// allRoot/main/upBg/scrollView(滑动组件)
	/// </summary>
	public UISScrollView<UIElement_buildCollectionItem> scrollView;

	/// <summary>
	/// allRoot/main/down/socreRoot(奖励节点)
	/// </summary>
	public UIObject socreRoot;

	/// <summary>
	/// allRoot/main/down/finishRoot(奖励节点)
	/// </summary>
	public UIObject finishRoot;

	/// <summary>
	/// allRoot/main/down/finishRoot/score/Slider(进度条)
	/// </summary>
	public UISlider Slider;

	/// <summary>
	/// allRoot/main/down/finishRoot/score/Text_score_reward(文本)
	/// </summary>
	public UIText Text_score_reward;

	/// <summary>
	/// allRoot/main/down/finishRoot/score/Text_finish(文本)
	/// </summary>
	public UIText Text_finish;

	/// <summary>
	/// main/frameImage/button_close(按钮组件)
	/// </summary>
	public UIButton button_close;

	/// <summary>
	/// allRoot/main/down/startRoot(开始根节点)
	/// </summary>
	public UIObject startRoot;

	/// <summary>
	/// allRoot/main/down/startRoot/Button_start(按钮组件)
	/// </summary>
	public UIButton Button_start;

	/// <summary>
	/// allRoot/main/down/startRoot/Button_start/Text_start(文本)
	/// </summary>
	public UIText Text_start;

	/// <summary>
	/// allRoot/main/down/startRoot/mask/Text_score(文本)
	/// </summary>
	public UIText Text_score;

	/// <summary>
	/// allRoot/main/down/finRewardRoot(完成后奖励)
	/// </summary>
	public UIObject finRewardRoot;

	/// <summary>
	/// allRoot/main/down/finRewardRoot/Image_reward/icon(图片加载)
	/// </summary>
	public UIImageLoader Image_reward;

	/// <summary>
	/// allRoot/main/down/finRewardRoot/Button_preview(按钮组件)
	/// </summary>
	public UIButton Button_preview;

	/// <summary>
	/// allRoot/main/down/startRoot/Image_start_bg(图片组件)
	/// </summary>
	public UIImage Image_start_bg;

	/// <summary>
	/// allRoot/Image_banner(图片加载)
	/// </summary>
	public UIImageLoader Image_banner;

	/// <summary>
	/// allRoot/main/boxMask(遮罩)
	/// </summary>
	public UIImage boxMask;

	/// <summary>
	/// allRoot/main/box(宝箱)
	/// </summary>
	public UIObject box;

	/// <summary>
	/// allRoot/main/box/Spine_box(骨骼动画加载)
	/// </summary>
	public UISkeletonGraphicLoader Spine_box;

	/// <summary>
	/// allRoot/Effect_box(特效)
	/// </summary>
	public UIObject Effect_box;

	/// <summary>
	/// Runs base.init on the root first, then binds 21 exports by position. Export 0 becomes
	/// node_time and export 20 becomes Effect_box, so the exports array needs at least 21 entries
	/// or indexing past its end throws. If the root has no UIElementComponent, GetComponent returns
	/// null and reading exports throws before any field is set.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Array position is the only link between a field and its GameObject. Inserting or
		// reordering an export on the prefab moves every later field onto a different object.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		node_time=new UIElement_node_time();
		node_time.name="node_time";//testNoUse
		node_time.init(infos[0].obj);
		registChild(node_time);
		// The scroll view is generic over its item type. It gets a factory that returns a new
		// UIElement_buildCollectionItem on each call, and the factory is attached before init runs
		// on the exported object.
		scrollView=new UISScrollView<UIElement_buildCollectionItem>();
		scrollView.setCreateFunc(()=>new UIElement_buildCollectionItem());
		scrollView.name="scrollView";//testNoUse
		scrollView.init(infos[1].obj);
		registChild(scrollView);
		socreRoot=new UIObject();
		socreRoot.name="socreRoot";//testNoUse
		socreRoot.init(infos[2].obj);
		registChild(socreRoot);
		finishRoot=new UIObject();
		finishRoot.name="finishRoot";//testNoUse
		finishRoot.init(infos[3].obj);
		registChild(finishRoot);
		// Slider, Text_score_reward and Text_finish sit under finishRoot in the paths, but they
		// are bound as separate exports 4 to 6 rather than found through finishRoot.
		Slider=new UISlider();
		Slider.name="Slider";//testNoUse
		Slider.init(infos[4].obj);
		registChild(Slider);
		Text_score_reward=new UIText();
		Text_score_reward.name="Text_score_reward";//testNoUse
		Text_score_reward.init(infos[5].obj);
		registChild(Text_score_reward);
		Text_finish=new UIText();
		Text_finish.name="Text_finish";//testNoUse
		Text_finish.init(infos[6].obj);
		registChild(Text_finish);
		button_close=new UIButton();
		button_close.name="button_close";//testNoUse
		button_close.init(infos[7].obj);
		registChild(button_close);
		startRoot=new UIObject();
		startRoot.name="startRoot";//testNoUse
		startRoot.init(infos[8].obj);
		registChild(startRoot);
		Button_start=new UIButton();
		Button_start.name="Button_start";//testNoUse
		Button_start.init(infos[9].obj);
		registChild(Button_start);
		Text_start=new UIText();
		Text_start.name="Text_start";//testNoUse
		Text_start.init(infos[10].obj);
		registChild(Text_start);
		Text_score=new UIText();
		Text_score.name="Text_score";//testNoUse
		Text_score.init(infos[11].obj);
		registChild(Text_score);
		finRewardRoot=new UIObject();
		finRewardRoot.name="finRewardRoot";//testNoUse
		finRewardRoot.init(infos[12].obj);
		registChild(finRewardRoot);
		Image_reward=new UIImageLoader();
		Image_reward.name="Image_reward";//testNoUse
		Image_reward.init(infos[13].obj);
		registChild(Image_reward);
		Button_preview=new UIButton();
		Button_preview.name="Button_preview";//testNoUse
		Button_preview.init(infos[14].obj);
		registChild(Button_preview);
		// Image_start_bg lies under startRoot, yet it is export 15, well after startRoot's other
		// children at 8 to 11. Index order here follows the export list, not the hierarchy.
		Image_start_bg=new UIImage();
		Image_start_bg.name="Image_start_bg";//testNoUse
		Image_start_bg.init(infos[15].obj);
		registChild(Image_start_bg);
		Image_banner=new UIImageLoader();
		Image_banner.name="Image_banner";//testNoUse
		Image_banner.init(infos[16].obj);
		registChild(Image_banner);
		boxMask=new UIImage();
		boxMask.name="boxMask";//testNoUse
		boxMask.init(infos[17].obj);
		registChild(boxMask);
		box=new UIObject();
		box.name="box";//testNoUse
		box.init(infos[18].obj);
		registChild(box);
		// Spine_box is a child of box in the path but has its own export, 19. Effect_box, at index
		// 20, is the last export this init reads.
		Spine_box=new UISkeletonGraphicLoader();
		Spine_box.name="Spine_box";//testNoUse
		Spine_box.init(infos[19].obj);
		registChild(Spine_box);
		Effect_box=new UIObject();
		Effect_box.name="Effect_box";//testNoUse
		Effect_box.init(infos[20].obj);
		registChild(Effect_box);
	}
}
