/*
 * Wraps export 0 as a UIButton, registers it as the model's only child and stores it in Button.
 */
using UnityEngine;
using ShineEngine;

public class UIModel_windowMaskUI:UIModel
{
	public UIButton Button;

	public override void init(GameObject obj)
	{
		base.init(obj);
		var v=obj.transform.GetComponent<UIElementComponent>().exports;
		{
			var v1=new UIButton();
			v1.name="Button";
			v1.init(v[0].obj);
			base.registChild(v1);
			Button=v1;
		}
	}
}
