/*
 * Binds a build collection item's fourteen exported parts, index zero to thirteen, to typed
 * wrappers in one init pass. Three slots use UIImageLoader (Image_reward, Image_cost and box),
 * while ImageScoreRoot and Image_score use plain UIImage. Every slot follows the same create,
 * name, init and register sequence. The index in each init call fixes which exported object each
 * field gets.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_buildCollectionItem:UIElement
{
	public UIImageLoader Image_reward;
	public UIButton Button_get;
	public UIImageLoader Image_cost;
	public UIText Text_cost;
	public UIText Text_free_time;
	public UIImage ImageScoreRoot;
	public UIImage Image_score;
	public UIText Text_score;
	public UIObject costRoot;
	public UIObject getRoot;
	public UIText Text_get;
	public UIText Text_has;
	public UIObject itemRewardRoot;
	public UIImageLoader box;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// With fewer than fourteen exports, init throws at the first missing index; the fields
		// assigned before it stay set and the rest stay null.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Image_reward=new UIImageLoader();
		Image_reward.name="Image_reward";
		Image_reward.init(infos[0].obj);
		this.registChild(Image_reward);
		Button_get=new UIButton();
		Button_get.name="Button_get";
		Button_get.init(infos[1].obj);
		this.registChild(Button_get);
		Image_cost=new UIImageLoader();
		Image_cost.name="Image_cost";
		Image_cost.init(infos[2].obj);
		this.registChild(Image_cost);
		Text_cost=new UIText();
		Text_cost.name="Text_cost";
		Text_cost.init(infos[3].obj);
		this.registChild(Text_cost);
		Text_free_time=new UIText();
		Text_free_time.name="Text_free_time";
		Text_free_time.init(infos[4].obj);
		this.registChild(Text_free_time);
		ImageScoreRoot=new UIImage();
		ImageScoreRoot.name="ImageScoreRoot";
		ImageScoreRoot.init(infos[5].obj);
		this.registChild(ImageScoreRoot);
		Image_score=new UIImage();
		Image_score.name="Image_score";
		Image_score.init(infos[6].obj);
		this.registChild(Image_score);
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(infos[7].obj);
		this.registChild(Text_score);
		costRoot=new UIObject();
		costRoot.name="costRoot";
		costRoot.init(infos[8].obj);
		this.registChild(costRoot);
		getRoot=new UIObject();
		getRoot.name="getRoot";
		getRoot.init(infos[9].obj);
		this.registChild(getRoot);
		Text_get=new UIText();
		Text_get.name="Text_get";
		Text_get.init(infos[10].obj);
		this.registChild(Text_get);
		Text_has=new UIText();
		Text_has.name="Text_has";
		Text_has.init(infos[11].obj);
		this.registChild(Text_has);
		itemRewardRoot=new UIObject();
		itemRewardRoot.name="itemRewardRoot";
		itemRewardRoot.init(infos[12].obj);
		this.registChild(itemRewardRoot);
		// box reads index thirteen, the highest in this file, so it is the last wrapper built and
		// registered, and adding a part means extending the index past it.
		box=new UIImageLoader();
		box.name="box";
		box.init(infos[13].obj);
		this.registChild(box);
	}
}
