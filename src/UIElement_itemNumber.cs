/*
 * Binds three exports to fields: index 0 to the text Text_level, 1 to the image check and 2 to the
 * image bg. init builds, names, initialises and registers each wrapper in that order.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_itemNumber:UIElement
{
	public UIText Text_level;
	public UIImage check;
	public UIImage bg;

	public override void init(GameObject obj)
	{
		base.init(obj);

		var a=obj.transform.GetComponent<UIElementComponent>().exports;

		Text_level=new UIText();
		Text_level.name="Text_level";
		Text_level.init(a[0].obj);
		registChild(Text_level);

		check=new UIImage();
		check.name="check";
		check.init(a[1].obj);
		registChild(check);

		bg=new UIImage();
		bg.name="bg";
		bg.init(a[2].obj);
		registChild(bg);
	}
}
