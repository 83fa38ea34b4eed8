/*
 * Binds exports 0 to 3 to two texts, a plain object and a skeleton graphic, registering each as a
 * child in index order.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_wordShowUI:UIModel
{
	public UIText content;
	public UIObject root;
	public UISkeletonGraphic word;
	public UIText Text;

	public override void init(GameObject obj)
	{
		base.init(obj);
		var v=obj.transform.GetComponent<UIElementComponent>().exports;
		{
			var v1=new UIText();
			v1.name="content";
			v1.init(v[0].obj);
			base.registChild(v1);
			content=v1;
		}
		{
			var v1=new UIObject();
			v1.name="root";
			v1.init(v[1].obj);
			base.registChild(v1);
			root=v1;
		}
		{
			// word is a UISkeletonGraphic, not a text; the separate UIText named Text comes from
			// index 3.
			var v1=new UISkeletonGraphic();
			v1.name="word";
			v1.init(v[2].obj);
			base.registChild(v1);
			word=v1;
		}
		{
			var v1=new UIText();
			v1.name="Text";
			v1.init(v[3].obj);
			base.registChild(v1);
			Text=v1;
		}
	}
}
