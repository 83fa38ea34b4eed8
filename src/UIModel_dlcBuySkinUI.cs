/*
 * Binds the skin unlock panel's prefab to typed wrapper fields. init reads the exports array from
 * the root object's UIElementComponent and walks its 19 entries, indices 0 through 18, in order.
 * For each entry it creates the wrapper matching the field's type, names it after that field,
 * initializes it on the exported object, stores it and registers it as a child. Only the position
 * in exports decides which field gets which object, so the prefab's export order and these indices
 * must match.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// dlcBuySkinUI(皮肤解锁界面)
/// </summary>
public class UIModel_dlcBuySkinUI:UIModel
{
	public UIButton bottom_Button_close;
	public UIButton bottom_Button_check;
	public UIElement_itemUnlockSkin bottom_item_itemUnlockSkin0;
	public UIImage bottom_Image_bg;
	public UIObject bottom_item;
	public UIObject bottom;
	public UIObject bottom_tips_skin;
	public UIObject bottom_tips_build;
	public UIObject bottom_tips;
	public UIObject bottom_tips_skin2;
	public UIText bottom_tips_skin2_event1;
	public UIObject bottom_tips_skin2_event3;
	public UIText bottom_tips_skin2_event3_Text_num;
	public UIImage bottom_tips_skin2_Image_bg;
	public UIImage bottom_tips_skin_Image_bg;
	public UIButton bottom_Button_checkVideo;
	public UIText bottom_tips_skin_Image_name;
	public UIText bottom_tips_skin2_Image_name;
	public UIImageLoader bottom_tips_skin2_event3_Image_gold;
	
	/// <summary>
	/// Calls base.init first, then binds children. If the root has no UIElementComponent,
	/// GetComponent returns null and reading exports throws. If exports holds fewer than 19
	/// entries, an IndexOutOfRangeException is thrown at the first missing index, leaving earlier
	/// fields set and later ones null.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		ElementInfo[] ks=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Every block below repeats the same steps: construct, set name, init on ks[i].obj, assign
		// the field, then registChild. Swapping two indices binds each field to the other exported
		// object.
		var v0=new UIButton();
		v0.name="bottom_Button_close";
		v0.init(ks[0].obj);
		bottom_Button_close=v0;
		registChild(v0);
		var v1=new UIButton();
		v1.name="bottom_Button_check";
		v1.init(ks[1].obj);
		bottom_Button_check=v1;
		registChild(v1);
		// The unlock skin item is a composite element, but its init receives the exported object
		// at index 2 exactly like the plain widgets around it.
		var v2=new UIElement_itemUnlockSkin();
		v2.name="bottom_item_itemUnlockSkin0";
		v2.init(ks[2].obj);
		bottom_item_itemUnlockSkin0=v2;
		registChild(v2);
		var v3=new UIImage();
		v3.name="bottom_Image_bg";
		v3.init(ks[3].obj);
		bottom_Image_bg=v3;
		registChild(v3);
		var v4=new UIObject();
		v4.name="bottom_item";
		v4.init(ks[4].obj);
		bottom_item=v4;
		registChild(v4);
		var v5=new UIObject();
		v5.name="bottom";
		v5.init(ks[5].obj);
		bottom=v5;
		registChild(v5);
		var v6=new UIObject();
		v6.name="bottom_tips_skin";
		v6.init(ks[6].obj);
		bottom_tips_skin=v6;
		registChild(v6);
		var v7=new UIObject();
		v7.name="bottom_tips_build";
		v7.init(ks[7].obj);
		bottom_tips_build=v7;
		registChild(v7);
		var v8=new UIObject();
		v8.name="bottom_tips";
		v8.init(ks[8].obj);
		bottom_tips=v8;
		registChild(v8);
		var v9=new UIObject();
		v9.name="bottom_tips_skin2";
		v9.init(ks[9].obj);
		bottom_tips_skin2=v9;
		registChild(v9);
		var v10=new UIText();
		v10.name="bottom_tips_skin2_event1";
		v10.init(ks[10].obj);
		bottom_tips_skin2_event1=v10;
		registChild(v10);
		var v11=new UIObject();
		v11.name="bottom_tips_skin2_event3";
		v11.init(ks[11].obj);
		bottom_tips_skin2_event3=v11;
		registChild(v11);
		var v12=new UIText();
		v12.name="bottom_tips_skin2_event3_Text_num";
		v12.init(ks[12].obj);
		bottom_tips_skin2_event3_Text_num=v12;
		registChild(v12);
		var v13=new UIImage();
		v13.name="bottom_tips_skin2_Image_bg";
		v13.init(ks[13].obj);
		bottom_tips_skin2_Image_bg=v13;
		registChild(v13);
		var v14=new UIImage();
		v14.name="bottom_tips_skin_Image_bg";
		v14.init(ks[14].obj);
		bottom_tips_skin_Image_bg=v14;
		registChild(v14);
		var v15=new UIButton();
		v15.name="bottom_Button_checkVideo";
		v15.init(ks[15].obj);
		bottom_Button_checkVideo=v15;
		registChild(v15);
		var v16=new UIText();
		v16.name="bottom_tips_skin_Image_name";
		v16.init(ks[16].obj);
		bottom_tips_skin_Image_name=v16;
		registChild(v16);
		var v17=new UIText();
		v17.name="bottom_tips_skin2_Image_name";
		v17.init(ks[17].obj);
		bottom_tips_skin2_Image_name=v17;
		registChild(v17);
		// Index 18 is the last one read here, which sets the minimum length of exports for this
		// panel.
		var v18=new UIImageLoader();
		v18.name="bottom_tips_skin2_event3_Image_gold";
		v18.init(ks[18].obj);
		bottom_tips_skin2_event3_Image_gold=v18;
		registChild(v18);
	}
}
