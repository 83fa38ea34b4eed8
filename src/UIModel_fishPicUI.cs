/*
 * Binds a fish picture screen, with a close button at slot 0 and four UIElement_fishPicGroup
 * elements at slots 1 to 4.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 此ui可使用c#语法编写
/// </summary>
public class UIModel_fishPicUI:UIModel
{
	public UIButton Button_close;
	public UIElement_fishPicGroup fishPicGroup1;
	public UIElement_fishPicGroup fishPicGroup2;
	public UIElement_fishPicGroup fishPicGroup3;
	public UIElement_fishPicGroup fishPicGroup4;

	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(infos[0].obj);
		registChild(Button_close);
		
		// The four groups share one type and differ only by slot: fishPicGroupN takes infos[N], so
		// fishPicGroup3 binds the fourth export. Swapping groups in the prefab swaps which field
		// drives which group.
		fishPicGroup1=new UIElement_fishPicGroup();
		fishPicGroup1.name="fishPicGroup1";
		fishPicGroup1.init(infos[1].obj);
		registChild(fishPicGroup1);
		
		fishPicGroup2=new UIElement_fishPicGroup();
		fishPicGroup2.name="fishPicGroup2";
		fishPicGroup2.init(infos[2].obj);
		registChild(fishPicGroup2);
		
		fishPicGroup3=new UIElement_fishPicGroup();
		fishPicGroup3.name="fishPicGroup3";
		fishPicGroup3.init(infos[3].obj);
		registChild(fishPicGroup3);
		
		fishPicGroup4=new UIElement_fishPicGroup();
		fishPicGroup4.name="fishPicGroup4";
		fishPicGroup4.init(infos[4].obj);
		registChild(fishPicGroup4);
		
	}
}
