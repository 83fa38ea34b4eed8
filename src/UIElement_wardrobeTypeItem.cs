/*
 * Binds the wardrobe category item to its prefab by wrapping the root's exports, indexes 0 through
 * 6, in typed fields. The selected and unselected states each get an image and an image loader,
 * alongside a button, a red point image and a number text. Each child is named, initialised on its
 * exported object and passed to registChild.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 衣服分类项;
/// </summary>
public class UIElement_wardrobeTypeItem:UIElement
{
	public UIImage choose;
	public UIImage normal;
	public UIImageLoader normal_tex;
	public UIImageLoader choose_tex;
	public UIButton btn;
	public UIImage redPoint;
	public UIText Text_number;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// An exports array with fewer than seven entries throws IndexOutOfRangeException; the
		// index of each wrapper must follow the prefab's exports order.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		choose=new UIImage();
		choose.name="choose";
		choose.init(exports[0].obj);
		registChild(choose);
		
		normal=new UIImage();
		normal.name="normal";
		normal.init(exports[1].obj);
		registChild(normal);
		
		normal_tex=new UIImageLoader();
		normal_tex.name="normal_tex";
		normal_tex.init(exports[2].obj);
		registChild(normal_tex);
		
		choose_tex=new UIImageLoader();
		choose_tex.name="choose_tex";
		choose_tex.init(exports[3].obj);
		registChild(choose_tex);
		
		btn=new UIButton();
		btn.name="btn";
		btn.init(exports[4].obj);
		registChild(btn);
		
		redPoint=new UIImage();
		redPoint.name="redPoint";
		redPoint.init(exports[5].obj);
		registChild(redPoint);
		
		Text_number=new UIText();
		Text_number.name="Text_number";
		Text_number.init(exports[6].obj);
		registChild(Text_number);
	}
}
