/*
 * Binds the main battle pass panel to its prefab. init calls base.init first, then reads the
 * ordered exports array from the root's UIElementComponent. It builds one typed wrapper per slot,
 * 0 through 21, and gives each its field name before registering it as a child. The stage list is
 * a scroll view whose factory makes UIElement_battlePassProListItem rows, and the special reward
 * row has its own element type. Every widget is found by slot position alone. If the prefab's
 * exports are reordered without changing the indices here, the fields bind to the wrong objects.
 */
using ShineEngine;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// (UIModel_battlePassProUI)
/// </summary>
public class UIModel_battlePassProUI:UIModel
{
	/** 关闭 */
	public UIButton Button_close;
	/** 帮助 */
	public UIButton Button_help;
	/// <summary>
	/// Export slot 2, held as a plain UIObject.
	/// </summary>
	public UIObject node_time;
	/** 收集所有 */
	public UIButton Button_collectAll;
	/** 打开购买 */
	public UIButton Button_buy;
	/** 活跃度 */
	public UISlider slider_groupScore;
	/** 活跃度文字 */
	public UIText Text_score;
	/** 阶段文字 */
	public UIText Text_stage;
	/** 额外的序列 */
	public UIElement_battlePassProSpecialReward specialReward;
	public UISScrollView<UIElement_battlePassProListItem> ScrollStage;
	public UIObject ScrollProgress;
	/** 进度条 */
	public UIObject progress;
	/** 背景图 */
	public UIImage progress_background;
	/** 滑动件 */
	public UIObject progress_slider;
	/** 进度图片 */
	public UIImage progress_Img;
	/** 特殊奖励进度 */
	public UIObject specialRewardProgress;
	/// <summary>
	/// Slot 16, a plain UIObject. The three lock images that follow take slots 17 to 19.
	/// </summary>
	public UIObject starLockPoot;
	/** 上边 */
	public UIImage Image_lockUp;
	/** 下边 */
	public UIImage Image_lockDown;
	/** 整体 */
	public UIImage Image_lock;
	/** 进度特效 */
	public UIObject stageFlyEffect;
	/** 点击活跃值 */
	public UIButton Button_score;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// Every field below reads a fixed index into this array, so it must hold at least 22
		// entries. A shorter array throws IndexOutOfRangeException at the first index past its
		// end.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);

		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[1].obj);
		registChild(Button_help);

		node_time=new UIObject();
		node_time.name="node_time";
		node_time.init(exports[2].obj);
		registChild(node_time);

		Button_collectAll=new UIButton();
		Button_collectAll.name="Button_collectAll";
		Button_collectAll.init(exports[3].obj);
		registChild(Button_collectAll);

		Button_buy=new UIButton();
		Button_buy.name="Button_buy";
		Button_buy.init(exports[4].obj);
		registChild(Button_buy);

		slider_groupScore=new UISlider();
		slider_groupScore.name="slider_groupScore";
		slider_groupScore.init(exports[5].obj);
		registChild(slider_groupScore);

		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(exports[6].obj);
		registChild(Text_score);

		Text_stage=new UIText();
		Text_stage.name="Text_stage";
		Text_stage.init(exports[7].obj);
		registChild(Text_stage);

		specialReward=new UIElement_battlePassProSpecialReward();
		specialReward.name="specialReward";
		specialReward.init(exports[8].obj);
		registChild(specialReward);

		ScrollStage=new UISScrollView<UIElement_battlePassProListItem>();
		// The factory is set before init, so it is in place when the view is initialised. Each
		// call returns a new row object.
		ScrollStage.setCreateFunc(()=>
		{
			return new UIElement_battlePassProListItem();
		});
		ScrollStage.name="ScrollStage";
		ScrollStage.init(exports[9].obj);
		registChild(ScrollStage);

		// Slots 10 to 15 form the progress group: a container, the bar, its background, the
		// slider, the fill image and the special-reward progress object.
		ScrollProgress=new UIObject();
		ScrollProgress.name="ScrollProgress";
		ScrollProgress.init(exports[10].obj);
		registChild(ScrollProgress);

		progress=new UIObject();
		progress.name="progress";
		progress.init(exports[11].obj);
		registChild(progress);

		progress_background=new UIImage();
		progress_background.name="progress_background";
		progress_background.init(exports[12].obj);
		registChild(progress_background);

		progress_slider=new UIObject();
		progress_slider.name="progress_slider";
		progress_slider.init(exports[13].obj);
		registChild(progress_slider);

		progress_Img=new UIImage();
		progress_Img.name="progress_Img";
		progress_Img.init(exports[14].obj);
		registChild(progress_Img);

		specialRewardProgress=new UIObject();
		specialRewardProgress.name="specialRewardProgress";
		specialRewardProgress.init(exports[15].obj);
		registChild(specialRewardProgress);

		starLockPoot=new UIObject();
		starLockPoot.name="starLockPoot";
		starLockPoot.init(exports[16].obj);
		registChild(starLockPoot);

		Image_lockUp=new UIImage();
		Image_lockUp.name="Image_lockUp";
		Image_lockUp.init(exports[17].obj);
		registChild(Image_lockUp);

		Image_lockDown=new UIImage();
		Image_lockDown.name="Image_lockDown";
		Image_lockDown.init(exports[18].obj);
		registChild(Image_lockDown);

		Image_lock=new UIImage();
		Image_lock.name="Image_lock";
		Image_lock.init(exports[19].obj);
		registChild(Image_lock);

		stageFlyEffect=new UIObject();
		stageFlyEffect.name="stageFlyEffect";
		stageFlyEffect.init(exports[20].obj);
		registChild(stageFlyEffect);

		// Slot 21 is the last index read. Any export added after it needs a new block here that
		// reads index 22.
		Button_score=new UIButton();
		Button_score.name="Button_score";
		Button_score.init(exports[21].obj);
		registChild(Button_score);
	}
}
