/*
 * Binds 10 exports, indices 0 to 9, to buttons, a scroll view, an image, two plain objects and a
 * text. Each block builds the wrapper, initialises it on its export, registers it as a child and
 * stores it, so declaration order and export order line up.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_whatsNewUI:UIModel
{
	public UIButton Button_get;
	public UIButton Button_close;
	public UIButton Button_left;
	public UIButton Button_right;
	public UISScrollView<UIElement_whatsNew> sScroll;
	public UIImage Image_receive;
	public UIObject tips;
	public UIButton tipsClose;
	public UIObject timeCount;
	public UIText Text_tittle;

	public override void init(GameObject obj)
	{
		base.init(obj);
		var v=obj.transform.GetComponent<UIElementComponent>().exports;
		{
			var v1=new UIButton();
			v1.name="Button_get";
			v1.init(v[0].obj);
			base.registChild(v1);
			Button_get=v1;
		}
		{
			var v1=new UIButton();
			v1.name="Button_close";
			v1.init(v[1].obj);
			base.registChild(v1);
			Button_close=v1;
		}
		{
			var v1=new UIButton();
			v1.name="Button_left";
			v1.init(v[2].obj);
			base.registChild(v1);
			Button_left=v1;
		}
		{
			var v1=new UIButton();
			v1.name="Button_right";
			v1.init(v[3].obj);
			base.registChild(v1);
			Button_right=v1;
		}
		{
			// The factory is installed before init and creates a new UIElement_whatsNew for each
			// call.
			var v1=new UISScrollView<UIElement_whatsNew>();
			v1.setCreateFunc(()=>
			{
				return new UIElement_whatsNew();
			});
			v1.name="sScroll";
			v1.init(v[4].obj);
			base.registChild(v1);
			sScroll=v1;
		}
		{
			var v1=new UIImage();
			v1.name="Image_receive";
			v1.init(v[5].obj);
			base.registChild(v1);
			Image_receive=v1;
		}
		{
			var v1=new UIObject();
			v1.name="tips";
			v1.init(v[6].obj);
			base.registChild(v1);
			tips=v1;
		}
		{
			var v1=new UIButton();
			v1.name="tipsClose";
			v1.init(v[7].obj);
			base.registChild(v1);
			tipsClose=v1;
		}
		{
			var v1=new UIObject();
			v1.name="timeCount";
			v1.init(v[8].obj);
			base.registChild(v1);
			timeCount=v1;
		}
		{
			// Text_tittle takes the last index, 9, so exports must hold at least 10 entries.
			var v1=new UIText();
			v1.name="Text_tittle";
			v1.init(v[9].obj);
			base.registChild(v1);
			Text_tittle=v1;
		}
	}
}
