/*
 * Binds the daily chest screen's prefab to eight wrapper fields by export position, 0 through 7,
 * after base.init on the root. The wrappers cover a close button, the middle image and a
 * double-reward marker, a raw-image wrapper on a child of middle, and the middle buy button with
 * its label. They also cover a separate sale object with its own text. Each is created, named,
 * initialized on its exported GameObject and registered as a child. The exports array must hold at
 * least eight entries, and its order decides which object each field wraps.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// bundle3UI(每日宝箱主界面)
/// </summary>
public class UIModel_bundle3UI:UIModel
{
	/// <summary>
	/// allRoot/main/Button_close(按钮组件)
	/// </summary>
	public UIButton Button_close;

	/// <summary>
	/// allRoot/main/down/btRoot/middle(图片组件)
	/// </summary>
	public UIImage middle;

	/// <summary>
	/// allRoot/main/down/middle_double(双倍图标)
	/// </summary>
	public UIImage middle_double;

	/// <summary>
	/// main/down/btRoot/middle/Button_middle_liuguang(原始图片)
	/// </summary>
	public UIRawImage Button_middle_liuguang;

	/// <summary>
	/// allRoot/main/down/btRoot/middle/Button_middle_Button(按钮组件)
	/// </summary>
	public UIButton Button_middle_Button;

	/// <summary>
	/// down/btRoot/middle/Button_middle_Button/Button_middle_Text(购买)
	/// </summary>
	public UIText Button_middle_Text;

	/// <summary>
	/// allRoot/main/down/btRoot/sale_middle(半价购买按钮)
	/// </summary>
	public UIObject sale_middle;

	/// <summary>
	/// btRoot/sale_middle/sale_middle_Text_sale(购买)
	/// </summary>
	public UIText sale_middle_Text_sale;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";//testNoUse
		Button_close.init(infos[0].obj);
		registChild(Button_close);
		middle=new UIImage();
		middle.name="middle";//testNoUse
		middle.init(infos[1].obj);
		registChild(middle);
		// middle_double sits directly under down in its path, not under btRoot like middle, yet it
		// follows middle as export 2.
		middle_double=new UIImage();
		middle_double.name="middle_double";//testNoUse
		middle_double.init(infos[2].obj);
		registChild(middle_double);
		// Button_middle_liuguang is wrapped as UIRawImage rather than UIImage, unlike middle and
		// middle_double.
		Button_middle_liuguang=new UIRawImage();
		Button_middle_liuguang.name="Button_middle_liuguang";//testNoUse
		Button_middle_liuguang.init(infos[3].obj);
		registChild(Button_middle_liuguang);
		Button_middle_Button=new UIButton();
		Button_middle_Button.name="Button_middle_Button";//testNoUse
		Button_middle_Button.init(infos[4].obj);
		registChild(Button_middle_Button);
		Button_middle_Text=new UIText();
		Button_middle_Text.name="Button_middle_Text";//testNoUse
		Button_middle_Text.init(infos[5].obj);
		registChild(Button_middle_Text);
		// sale_middle is a plain UIObject, not a button. Its text child is bound separately as
		// export 7, the last index this init reads.
		sale_middle=new UIObject();
		sale_middle.name="sale_middle";//testNoUse
		sale_middle.init(infos[6].obj);
		registChild(sale_middle);
		sale_middle_Text_sale=new UIText();
		sale_middle_Text_sale.name="sale_middle_Text_sale";//testNoUse
		sale_middle_Text_sale.init(infos[7].obj);
		registChild(sale_middle_Text_sale);
	}
}
