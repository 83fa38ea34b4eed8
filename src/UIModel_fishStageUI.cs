/*
 * Binds a fish stage screen: scrollview, title and backbtn take export slots 0, 1 and 2 in that
 * order.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 此ui可使用c#语法编写
/// </summary>
public class UIModel_fishStageUI:UIModel
{
	public UIObject scrollview;
	public UIText title;
	public UIButton backbtn;

	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		// scrollview is a plain UIObject here, not a typed scroll view wrapper, so no item factory
		// is set.
		scrollview=new UIObject();
		scrollview.name="scrollview";
		scrollview.init(infos[0].obj);
		registChild(scrollview);
		
		title=new UIText();
		title.name="title";
		title.init(infos[1].obj);
		registChild(title);
		
		backbtn=new UIButton();
		backbtn.name="backbtn";
		backbtn.init(infos[2].obj);
		registChild(backbtn);
		
	}
}
