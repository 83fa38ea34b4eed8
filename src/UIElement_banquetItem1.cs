/*
 * Wraps the selected recipe item's only export, infos[0], as a UIButton; an empty exports array
 * throws on that index.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 食谱单元选中
/// </summary>
public class UIElement_banquetItem1:UIElement
{
	public UIButton Button;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		Button=new UIButton();
		Button.name="Button";
		Button.init(infos[0].obj);
		registChild(Button);
	}
}
