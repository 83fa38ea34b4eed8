/*
 * Binds six nodes from its root's UIElementComponent exports into fields: two image loaders, three
 * texts and one UIObject. Each is created, named after its field, initialised on exports[i].obj
 * and registered as a child, from slot 0 to slot 5.
 */
using UnityEngine;
using ShineEngine;

public class UIElement_enterLevelDropItem:UIElement
{
	public UIImageLoader Image_icon;
	public UIText Text_value;
	public UIText Text_wins;
	public UIText Text_max;
	public UIImageLoader Image_double;
	public UIObject RootMaxWins;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Needs at least six entries in field order. Image_double is slot 4 and RootMaxWins is
		// slot 5, so reordering the exports list swaps which wrapper type lands on which node.
		var exports=((RectTransform)obj.transform).GetComponent<UIElementComponent>().exports;
        var v0 =new UIImageLoader();
		v0.name="Image_icon";
		v0.init(exports[0].obj);
		this.registChild(v0);
		this.Image_icon=v0;
		var v1 =new UIText();
		v1.name="Text_value";
		v1.init(exports[1].obj);
		this.registChild(v1);
		this.Text_value=v1;
		var v2 =new UIText();
		v2.name="Text_wins";
		v2.init(exports[2].obj);
		this.registChild(v2);
		this.Text_wins=v2;
		var v3 =new UIText();
		v3.name="Text_max";
		v3.init(exports[3].obj);
		this.registChild(v3);
		this.Text_max=v3;
		var v4 =new UIImageLoader();
		v4.name="Image_double";
		v4.init(exports[4].obj);
		this.registChild(v4);
		this.Image_double=v4;
		var v5 = new UIObject();
		v5.name="RootMaxWins";
		v5.init(exports[5].obj);
		this.registChild(v5);
		this.RootMaxWins=v5;
	}

}
