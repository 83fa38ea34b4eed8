/*
 * Binds a progress item's score text, reward loader, reward text and three images (bg, check and
 * light) to exports zero to five.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_boxCollectProgressItem:UIElement
{
	public UIText Text_score;
	public UIImageLoader Image_reward;
	public UIText Text_reward;
	public UIImage Image_bg;
	public UIImage Image_check;
	public UIImage Image_light;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots are read strictly by position, so inserting an exported object before index five
		// shifts every later wrapper onto a different object; nothing here checks names against
		// the exported objects.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_score=new UIText();
		Text_score.name="Text_score";
		Text_score.init(infos[0].obj);
		this.registChild(Text_score);
		Image_reward=new UIImageLoader();
		Image_reward.name="Image_reward";
		Image_reward.init(infos[1].obj);
		this.registChild(Image_reward);
		Text_reward=new UIText();
		Text_reward.name="Text_reward";
		Text_reward.init(infos[2].obj);
		this.registChild(Text_reward);
		Image_bg=new UIImage();
		Image_bg.name="Image_bg";
		Image_bg.init(infos[3].obj);
		this.registChild(Image_bg);
		Image_check=new UIImage();
		Image_check.name="Image_check";
		Image_check.init(infos[4].obj);
		this.registChild(Image_check);
		Image_light=new UIImage();
		Image_light.name="Image_light";
		Image_light.init(infos[5].obj);
		this.registChild(Image_light);
	}
}
