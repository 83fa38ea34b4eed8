/*
 * Binds a reward item's text and icon loader from exports zero and one, text first; swapping the
 * order of the exported objects would hand each wrapper the other's object.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_boxCollectDisplayRewardItem:UIElement
{
	public UIText Text_reward;
	public UIImageLoader Image_icon;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_reward=new UIText();
		Text_reward.name="Text_reward";
		Text_reward.init(infos[0].obj);
		this.registChild(Text_reward);
		Image_icon=new UIImageLoader();
		Image_icon.name="Image_icon";
		Image_icon.init(infos[1].obj);
		this.registChild(Image_icon);
	}
}
