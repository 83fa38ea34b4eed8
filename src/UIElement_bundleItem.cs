/*
 * Binds a bundle entry from two exports: index zero becomes a nested UIElement_itemCommon2, whose
 * own init is called on that object, and index one becomes the text Text_num.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_bundleItem:UIElement
{
	public UIElement_itemCommon2 itemCommon2;
	public UIText Text_num;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		itemCommon2.init(infos[0].obj);
		this.registChild(itemCommon2);
		Text_num=new UIText();
		Text_num.name="Text_num";
		Text_num.init(infos[1].obj);
		this.registChild(Text_num);
	}
}
