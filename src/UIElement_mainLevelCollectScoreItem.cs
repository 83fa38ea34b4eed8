/*
 * Binds the exported child objects of a score-collection item prefab to typed wrappers. init runs
 * the base setup, reads the exports array from the UIElementComponent on the given GameObject, and
 * wraps slots 0 through 12 in field order. Each wrapper gets its name, is initialized on its
 * slot's object, and is registered as a child of this element.
 */
using ShineEngine;


/// <summary>
/// 主关卡收集分组元素
/// </summary>
public class UIElement_mainLevelCollectScoreItem:UIElement
{
	/** 这是个图片 */
	public UIImage addScore;
	/** 这是个spine */
	public UISkeletonGraphic Spine_addScore;
	/** 这是个文本 */
	public UIText Text_addScore;
	/** 分数图标 */
	public UIImage score;
	/** 容器changeColor */
	public UIObject scoreBar;
	/// <summary>
	/// Typed as UIObject, so it is bound as a generic object, while the three bar images that
	/// follow are UIImage.
	/// </summary>
	public UIObject Image_barMask;
	/** 这是个图片 */
	public UIImage Image_bar;
	/** 这是个图片 */
	public UIImage Image_bar2;
	/** 这是个图片 */
	public UIImage Image_bar3;
	/** 这是个文本 */
	public UIText Text_score;
	/** 这是个图片 */
	public UIImage reward;
	/** 这是个按钮 */
	public UIButton Button_reward;
	public UIObject Effect_addScore;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// The array order is the binding contract: field N reads list[N]. Reordering or removing
		// exports in the prefab shifts every later binding, and an array shorter than 13 entries
		// throws on the first missing index.
		ElementInfo[] list=obj.transform.GetComponent<UIElementComponent>().exports;

		addScore=new UIImage();
		addScore.name="addScore";
		addScore.init(list[0].obj);
		registChild(addScore);
		Spine_addScore=new UISkeletonGraphic();
		Spine_addScore.name="Spine_addScore";
		Spine_addScore.init(list[1].obj);
		registChild(Spine_addScore);
		Text_addScore=new UIText();
		Text_addScore.name="Text_addScore";
		Text_addScore.init(list[2].obj);
		registChild(Text_addScore);
		score=new UIImage();
		score.name="score";
		score.init(list[3].obj);
		registChild(score);
		scoreBar=new UIObject();
		scoreBar.name="scoreBar";
		scoreBar.init(list[4].obj);
		registChild(scoreBar);
		Image_barMask=new UIObject();
		Image_barMask.name="Image_barMask";
		Image_barMask.init(list[5].obj);
		registChild(Image_barMask);
		Image_bar=new UIImage();
		Image_bar.name="Image_bar";
		Image_bar.init(list[6].obj);
		registChild(Image_bar);
		Image_bar2=new UIImage();
		Image_bar2.name="Image_bar2";
		Image_bar2.init(list[7].obj);
		registChild(Image_bar2);
		Image_bar3=new UIImage();
		Image_bar3.name="Image_bar3";
		Image_bar3.init(list[8].obj);
		registChild(Image_bar3);
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(list[9].obj);
		registChild(Text_score);
		reward=new UIImage();
		reward.name="reward";
		reward.init(list[10].obj);
		registChild(reward);
		Button_reward=new UIButton();
		Button_reward.name="Button_reward";
		Button_reward.init(list[11].obj);
		registChild(Button_reward);
		Effect_addScore=new UIObject();
		Effect_addScore.name="Effect_addScore";
		Effect_addScore.init(list[12].obj);
		registChild(Effect_addScore);
	}
}
