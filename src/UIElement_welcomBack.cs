/*
 * Binds a welcome back element with two children: a nested UIElement_itemCommon2 at exports index
 * 0 and a UIObject named Effect at index 1.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 欢迎回来;
/// </summary>
public class UIElement_welcomBack:UIElement
{
	public UIElement_itemCommon2 itemCommon2;
	public UIObject Effect;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		// A composite element type is bound the same way as the plain wrappers, initialised on its
		// own exported object.
		itemCommon2=new UIElement_itemCommon2();
		itemCommon2.name="itemCommon2";
		itemCommon2.init(exports[0].obj);
		registChild(itemCommon2);
		
		Effect=new UIObject();
		Effect.name="Effect";
		Effect.init(exports[1].obj);
		registChild(Effect);
	}
}
