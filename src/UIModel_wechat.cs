/*
 * Binds five exports, indices 0 to 4, to fields: two plain objects, one left and one right item
 * element, and a button named mask. Each wrapper is initialised on its export, registered with the
 * model and stored, in index order.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_wechat:UIModel
{
	public UIObject bg;
	public UIObject grid;
	public UIElement_wechatItemLeft wechatItemLeft;
	public UIElement_wechatItemRight wechatItemRight;
	public UIButton mask;

	public override void init(GameObject obj)
	{
		base.init(obj);
		var v=obj.transform.GetComponent<UIElementComponent>().exports;
		{
			var v1=new UIObject();
			v1.name="bg";
			v1.init(v[0].obj);
			base.registChild(v1);
			bg=v1;
		}
		{
			var v1=new UIObject();
			v1.name="grid";
			v1.init(v[1].obj);
			base.registChild(v1);
			grid=v1;
		}
		{
			// The left and right item elements are single fixed instances from exports 2 and 3,
			// not scroll view factories.
			var v1=new UIElement_wechatItemLeft();
			v1.name="wechatItemLeft";
			v1.init(v[2].obj);
			base.registChild(v1);
			wechatItemLeft=v1;
		}
		{
			var v1=new UIElement_wechatItemRight();
			v1.name="wechatItemRight";
			v1.init(v[3].obj);
			base.registChild(v1);
			wechatItemRight=v1;
		}
		{
			var v1=new UIButton();
			v1.name="mask";
			v1.init(v[4].obj);
			base.registChild(v1);
			mask=v1;
		}
	}
}
