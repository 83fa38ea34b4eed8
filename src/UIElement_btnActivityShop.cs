/*
 * Wraps the one exported button, btnActivityShop, taken from index zero of the object's exports,
 * and it is the only child this init registers.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

/// <summary>
/// 注意：该文件由工具自动生成,请不要手动修改！
/// </summary>
public class UIElement_btnActivityShop:UIElement
{
	public UIButton btnActivityShop;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		btnActivityShop=new UIButton();
		btnActivityShop.name="btnActivityShop";
		btnActivityShop.init(infos[0].obj);
		this.registChild(btnActivityShop);
	}
}
