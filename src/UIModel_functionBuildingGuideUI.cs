/*
 * Binds 17 exported nodes of a prefab to typed fields using the same pattern. It calls base.init,
 * fetches the exports array from the root's UIElementComponent, then for indices 0 to 16
 * constructs a wrapper, names it after its field, inits it on infos[i].obj and passes it to
 * registChild. Five fields use UIElement_functionBuildingGuideItem instead of a ShineEngine
 * wrapper, so what their init does depends on that class.
 */
using UnityEngine;
using ShineEngine;
			
/// <summary>
/// 绑定
/// </summary>
public class UIModel_functionBuildingGuideUI:UIModel
{
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIText Text_title;
	public ShineEngine.UIImage bg_level_title;
	public ShineEngine.UIText Text_level_title;
	public ShineEngine.UIButton Btn_info;
	/// <summary>
	/// wenhao through wenhao4 alternate with jiantou0 through jiantou3 in both declaration and
	/// export order: wenhao at 5, jiantou0 at 6, and so on up to wenhao4 at 13.
	/// </summary>
	public UIElement_functionBuildingGuideItem wenhao;
	public ShineEngine.UIImage jiantou0;
	public UIElement_functionBuildingGuideItem wenhao1;
	public ShineEngine.UIImage jiantou1;
	public UIElement_functionBuildingGuideItem wenhao2;
	public ShineEngine.UIImage jiantou2;
	public UIElement_functionBuildingGuideItem wenhao3;
	public ShineEngine.UIImage jiantou3;
	public UIElement_functionBuildingGuideItem wenhao4;
	public ShineEngine.UIImageLoader Image_big_icon;
	public ShineEngine.UIText Text_detail;
	public ShineEngine.UIText Text_detail_title;
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// A missing UIElementComponent gives a NullReferenceException here. Fewer than 17 exports
		// makes the first out-of-range infos index throw.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(infos[0].obj);
		this.registChild(this.Button_close);
		Text_title=new ShineEngine.UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[1].obj);
		this.registChild(this.Text_title);
		bg_level_title=new ShineEngine.UIImage();
		bg_level_title.name="bg_level_title";
		bg_level_title.init(infos[2].obj);
		this.registChild(this.bg_level_title);
		Text_level_title=new ShineEngine.UIText();
		Text_level_title.name="Text_level_title";
		Text_level_title.init(infos[3].obj);
		this.registChild(this.Text_level_title);
		Btn_info=new ShineEngine.UIButton();
		Btn_info.name="Btn_info";
		Btn_info.init(infos[4].obj);
		this.registChild(this.Btn_info);
		// This custom type is bound exactly like the ShineEngine wrappers, so it must accept the
		// same name assignment, init call and registChild call.
		wenhao=new UIElement_functionBuildingGuideItem();
		wenhao.name="wenhao";
		wenhao.init(infos[5].obj);
		this.registChild(this.wenhao);
		jiantou0=new ShineEngine.UIImage();
		jiantou0.name="jiantou0";
		jiantou0.init(infos[6].obj);
		this.registChild(this.jiantou0);
		wenhao1=new UIElement_functionBuildingGuideItem();
		wenhao1.name="wenhao1";
		wenhao1.init(infos[7].obj);
		this.registChild(this.wenhao1);
		jiantou1=new ShineEngine.UIImage();
		jiantou1.name="jiantou1";
		jiantou1.init(infos[8].obj);
		this.registChild(this.jiantou1);
		wenhao2=new UIElement_functionBuildingGuideItem();
		wenhao2.name="wenhao2";
		wenhao2.init(infos[9].obj);
		this.registChild(this.wenhao2);
		jiantou2=new ShineEngine.UIImage();
		jiantou2.name="jiantou2";
		jiantou2.init(infos[10].obj);
		this.registChild(this.jiantou2);
		wenhao3=new UIElement_functionBuildingGuideItem();
		wenhao3.name="wenhao3";
		wenhao3.init(infos[11].obj);
		this.registChild(this.wenhao3);
		jiantou3=new ShineEngine.UIImage();
		jiantou3.name="jiantou3";
		jiantou3.init(infos[12].obj);
		this.registChild(this.jiantou3);
		wenhao4=new UIElement_functionBuildingGuideItem();
		wenhao4.name="wenhao4";
		wenhao4.init(infos[13].obj);
		this.registChild(this.wenhao4);
		Image_big_icon=new ShineEngine.UIImageLoader();
		Image_big_icon.name="Image_big_icon";
		Image_big_icon.init(infos[14].obj);
		this.registChild(this.Image_big_icon);
		Text_detail=new ShineEngine.UIText();
		Text_detail.name="Text_detail";
		Text_detail.init(infos[15].obj);
		this.registChild(this.Text_detail);
		// Last binding, at index 16. It sits after Text_detail at 15 and far from Text_title at 1,
		// so the title texts are not grouped together in the export order.
		Text_detail_title=new ShineEngine.UIText();
		Text_detail_title.name="Text_detail_title";
		Text_detail_title.init(infos[16].obj);
		this.registChild(this.Text_detail_title);
	}
}
