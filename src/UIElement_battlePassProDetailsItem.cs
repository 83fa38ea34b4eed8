/*
 * Binds the two exports of a pass-detail entry: a UIImageLoader at infos[0] and the UIText
 * Text_num at infos[1]. UIElement_battlePassProRecommendItem uses the same field layout.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 钻石对决按钮详情
/// </summary>
public class UIElement_battlePassProDetailsItem:UIElement
{
	public UIImageLoader Image_item;
	public UIText Text_num;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(infos[0].obj);
		registChild(Image_item);

		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[1].obj);
		registChild(Text_num);
	}
}
