/*
 * Binds a pre-sale item's button, two gift icon loaders, a number text and two UISkeletonGraphic
 * wrappers, libao and libao2, to exports zero to five.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_buildItemPreSale:UIElement
{
	public UIButton Button;
	public UIImageLoader gift_icon;
	public UIImageLoader gift_icon2;
	public UIText Text_number;
	public UISkeletonGraphic libao;
	public UISkeletonGraphic libao2;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		this.registChild(Button);
		gift_icon=new UIImageLoader();
		gift_icon.name="gift_icon";
		gift_icon.init(infos[1].obj);
		this.registChild(gift_icon);
		gift_icon2=new UIImageLoader();
		gift_icon2.name="gift_icon2";
		gift_icon2.init(infos[2].obj);
		this.registChild(gift_icon2);
		Text_number=new UIText();
		Text_number.name="Text_number";
		Text_number.init(infos[3].obj);
		this.registChild(Text_number);
		// The two UISkeletonGraphic slots take indices four and five, after the button, icons and
		// text; they are built and registered with the same steps as the plain wrappers above.
		libao=new UISkeletonGraphic();
		libao.name="libao";
		libao.init(infos[4].obj);
		this.registChild(libao);
		libao2=new UISkeletonGraphic();
		libao2.name="libao2";
		libao2.init(infos[5].obj);
		this.registChild(libao2);
	}
}
