/*
 * Binds a buff item's nine exported parts to wrappers at indices zero to eight: a button, a time
 * image and text, a red image, a times image and text, sale and infinite objects and a sale text.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_buffItem:UIElement
{
	public UIButton button;
	public UIImage time_image;
	public UIText time_text;
	public UIImage Image_red;
	public UIImage times_image;
	public UIText times_text;
	public UIObject sale;
	public UIObject infinite;
	public UIText Text_sale;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Index eight, Text_sale, is the last read, so the exports array needs nine entries.
		// time_text at index two and times_text at index five differ by one letter, so keep them
		// apart when editing.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		button=new UIButton();
		button.name="button";
		button.init(infos[0].obj);
		this.registChild(button);
		time_image=new UIImage();
		time_image.name="time_image";
		time_image.init(infos[1].obj);
		this.registChild(time_image);
		time_text=new UIText();
		time_text.name="time_text";
		time_text.init(infos[2].obj);
		this.registChild(time_text);
		Image_red=new UIImage();
		Image_red.name="Image_red";
		Image_red.init(infos[3].obj);
		this.registChild(Image_red);
		times_image=new UIImage();
		times_image.name="times_image";
		times_image.init(infos[4].obj);
		this.registChild(times_image);
		times_text=new UIText();
		times_text.name="times_text";
		times_text.init(infos[5].obj);
		this.registChild(times_text);
		sale=new UIObject();
		sale.name="sale";
		sale.init(infos[6].obj);
		this.registChild(sale);
		infinite=new UIObject();
		infinite.name="infinite";
		infinite.init(infos[7].obj);
		this.registChild(infinite);
		Text_sale=new UIText();
		Text_sale.name="Text_sale";
		Text_sale.init(infos[8].obj);
		this.registChild(Text_sale);
	}
}
