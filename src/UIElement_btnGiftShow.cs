/*
 * Binds a gift button from export zero and its time text from export one; both are registered,
 * button first, and both fields stay null until init has run.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_btnGiftShow:UIElement
{
	public UIButton btnGiftShow;
	public UIText Text_giftShowTime;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		btnGiftShow=new UIButton();
		btnGiftShow.name="btnGiftShow";
		btnGiftShow.init(infos[0].obj);
		this.registChild(btnGiftShow);
		Text_giftShowTime=new UIText();
		Text_giftShowTime.name="Text_giftShowTime";
		Text_giftShowTime.init(infos[1].obj);
		this.registChild(Text_giftShowTime);
	}
}
