/*
 * Binds the checkpoint panel's fourteen exported objects to typed fields. init walks indices 0
 * through 13 of the root's exports. For each one it builds a wrapper, names it after its field,
 * initializes it on that object, stores it and registers it as a child. Three fields share the
 * UIElement_dlc_building_check type and differ only by export index.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// dlcCheckPointUI()
/// </summary>
public class UIModel_dlcCheckPointUI:UIModel
{
	public UIButton btn_buy;
	public UIText build_number;
	public UIButton Button_close;
	public UIElement_dlc_building_check dlc_building_check_0;
	public UIElement_dlc_building_check dlc_building_check_1;
	public UIElement_dlc_building_check dlc_building_check_2;
	public UIRawImageLoader buildImage;
	public UIText txt_tryEndTip;
	public UIImage obj_tryEnd;
	public UIText txt_timeCount;
	public UIImage obj_freeTip;
	public UIText txt_freeTip;
	public UIText Text_unlock;
	public UIText Text_unlock_num;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// init throws partway if the UIElementComponent is missing or exports holds fewer than
		// fourteen entries. Fields bound before the failure stay set, and later ones stay null.
		ElementInfo[] ks=obj.transform.GetComponent<UIElementComponent>().exports;
		
		var v0=new UIButton();
		v0.name="btn_buy";
		v0.init(ks[0].obj);
		btn_buy=v0;
		registChild(v0);
		var v1=new UIText();
		v1.name="build_number";
		v1.init(ks[1].obj);
		build_number=v1;
		registChild(v1);
		var v2=new UIButton();
		v2.name="Button_close";
		v2.init(ks[2].obj);
		Button_close=v2;
		registChild(v2);
		// Indices 3, 4 and 5 go to dlc_building_check_0, _1 and _2 in that order. Reordering the
		// prefab's exports swaps which slot each field points at.
		var v3=new UIElement_dlc_building_check();
		v3.name="dlc_building_check_0";
		v3.init(ks[3].obj);
		dlc_building_check_0=v3;
		registChild(v3);
		var v4=new UIElement_dlc_building_check();
		v4.name="dlc_building_check_1";
		v4.init(ks[4].obj);
		dlc_building_check_1=v4;
		registChild(v4);
		var v5=new UIElement_dlc_building_check();
		v5.name="dlc_building_check_2";
		v5.init(ks[5].obj);
		dlc_building_check_2=v5;
		registChild(v5);
		var v6=new UIRawImageLoader();
		v6.name="buildImage";
		v6.init(ks[6].obj);
		buildImage=v6;
		registChild(v6);
		var v7=new UIText();
		v7.name="txt_tryEndTip";
		v7.init(ks[7].obj);
		txt_tryEndTip=v7;
		registChild(v7);
		// obj_tryEnd and obj_freeTip are wrapped as UIImage, so their exported objects are
		// initialized through UIImage.init.
		var v8=new UIImage();
		v8.name="obj_tryEnd";
		v8.init(ks[8].obj);
		obj_tryEnd=v8;
		registChild(v8);
		var v9=new UIText();
		v9.name="txt_timeCount";
		v9.init(ks[9].obj);
		txt_timeCount=v9;
		registChild(v9);
		var v10=new UIImage();
		v10.name="obj_freeTip";
		v10.init(ks[10].obj);
		obj_freeTip=v10;
		registChild(v10);
		var v11=new UIText();
		v11.name="txt_freeTip";
		v11.init(ks[11].obj);
		txt_freeTip=v11;
		registChild(v11);
		var v12=new UIText();
		v12.name="Text_unlock";
		v12.init(ks[12].obj);
		Text_unlock=v12;
		registChild(v12);
		var v13=new UIText();
		v13.name="Text_unlock_num";
		v13.init(ks[13].obj);
		Text_unlock_num=v13;
		registChild(v13);
	}
}
