/*
 * Binds the new-area panel's three exported objects, indices 0 to 2, to the name text, raw image
 * loader and button. Each is created, named, initialized, stored and registered in that order.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// dlcNewareaUI(新地图UI展示)
/// </summary>
public class UIModel_dlcNewareaUI:UIModel
{
	public UIText dlc_name;
	public UIRawImageLoader dlc_icon;
	public UIButton btn;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] ks=obj.transform.GetComponent<UIElementComponent>().exports;
		
		var v0=new UIText();
		v0.name="dlc_name";
		v0.init(ks[0].obj);
		dlc_name=v0;
		registChild(v0);
		var v1=new UIRawImageLoader();
		v1.name="dlc_icon";
		v1.init(ks[1].obj);
		dlc_icon=v1;
		registChild(v1);
		var v2=new UIButton();
		v2.name="btn";
		v2.init(ks[2].obj);
		btn=v2;
		registChild(v2);
	}
}
