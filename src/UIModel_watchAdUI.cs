/*
 * Binds four exports, indices 0 to 3, to two buttons and two texts; each wrapper is built,
 * initialised on its export, registered as a child and stored in its field, in index order.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_watchAdUI:UIModel
{
	public UIButton btn_close;
	public UIText title;
	public UIText desc;
	public UIButton btn_watch;

	public override void init(GameObject obj)
	{
		base.init(obj);
		var v=obj.transform.GetComponent<UIElementComponent>().exports;
		{
			var v1=new UIButton();
			v1.name="btn_close";
			v1.init(v[0].obj);
			base.registChild(v1);
			btn_close=v1;
		}
		{
			var v1=new UIText();
			v1.name="title";
			v1.init(v[1].obj);
			base.registChild(v1);
			title=v1;
		}
		{
			var v1=new UIText();
			v1.name="desc";
			v1.init(v[2].obj);
			base.registChild(v1);
			desc=v1;
		}
		{
			var v1=new UIButton();
			v1.name="btn_watch";
			v1.init(v[3].obj);
			base.registChild(v1);
			btn_watch=v1;
		}
	}
}
