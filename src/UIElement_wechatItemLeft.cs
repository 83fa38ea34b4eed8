/*
 * Initialises the base element on the root object and reads its exports, binding no child
 * wrappers.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 聊天左边;
/// </summary>
public class UIElement_wechatItemLeft:UIElement
{

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
	}
}
