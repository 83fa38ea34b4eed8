/*
 * Binds the map panel's five exported objects to fields in init, in index order. Each wrapper is
 * stored before it is registered as a child.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// dlcUI(dlc地图界面)
/// </summary>
public class UIModel_dlcUI:UIModel
{
	public UISScrollViewFake3D<UIElement_dlcShowElement> sScrollView;
	public UIButton butter;
	public UIButton Button_close;
	public UIText btn_text;
	public UIElement_dlcShowElement dlcShowElement;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] ks=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// The scroll view receives its element factory before name and init. Each call of the
		// lambda returns a fresh UIElement_dlcShowElement, so items never share an instance.
		var v0=new UISScrollViewFake3D<UIElement_dlcShowElement>()
		;v0.setCreateFunc(()=>
		{
			return new UIElement_dlcShowElement();
		})
		;v0.name="sScrollView";
		v0.init(ks[0].obj);
		sScrollView=v0;
		registChild(v0);
		var v1=new UIButton();
		v1.name="butter";
		v1.init(ks[1].obj);
		butter=v1;
		registChild(v1);
		var v2=new UIButton();
		v2.name="Button_close";
		v2.init(ks[2].obj);
		Button_close=v2;
		registChild(v2);
		var v3=new UIText();
		v3.name="btn_text";
		v3.init(ks[3].obj);
		btn_text=v3;
		registChild(v3);
		// A standalone UIElement_dlcShowElement at index 4 is bound separately from the elements
		// the scroll view factory creates.
		var v4=new UIElement_dlcShowElement();
		v4.name="dlcShowElement";
		v4.init(ks[4].obj);
		dlcShowElement=v4;
		registChild(v4);
	}
}
