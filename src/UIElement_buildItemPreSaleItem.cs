/*
 * Binds a pre-sale entry's awesomeitem_eff object, Image_item loader and Text label from exports
 * zero, one and two. Each wrapper is created, named, initialised and registered before the next
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_buildItemPreSaleItem:UIElement
{
	public UIObject awesomeitem_eff;
	public UIImageLoader Image_item;
	public UIText Text;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		awesomeitem_eff=new UIObject();
		awesomeitem_eff.name="awesomeitem_eff";
		awesomeitem_eff.init(infos[0].obj);
		this.registChild(awesomeitem_eff);
		Image_item=new UIImageLoader();
		Image_item.name="Image_item";
		Image_item.init(infos[1].obj);
		this.registChild(Image_item);
		Text=new UIText();
		Text.name="Text";
		Text.init(infos[2].obj);
		this.registChild(Text);
	}
}
