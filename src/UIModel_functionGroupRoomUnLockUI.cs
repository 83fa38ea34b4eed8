/*
 * Binds 15 exported nodes of a prefab to typed fields. After base.init it takes the exports array
 * from the root's UIElementComponent. For indices 0 to 14, in declaration order, it creates each
 * wrapper, names it after its field, inits it on that export and registers it with registChild.
 * Reordering the prefab's exports without renumbering here would attach fields to the wrong nodes.
 */
using UnityEngine;
using ShineEngine;
			
/// <summary>
/// 绑定
/// </summary>
public class UIModel_functionGroupRoomUnLockUI:UIModel
{
	public ShineEngine.UIObject panel_AreaUnlock;
	public ShineEngine.UIButton area_btnOk;
	public ShineEngine.UIButton area_btnClose;
	public ShineEngine.UIButton btn_Prosperity;
	public ShineEngine.UIText txt_Prosperity;
	/// <summary>
	/// The three icon buttons take indices 5 to 7 and txt_1 to txt_3 take 8 to 10. The numbered
	/// buttons and texts are grouped by type rather than interleaved, so btn_icon_2 is at 6 while
	/// txt_2 is at 9.
	/// </summary>
	public ShineEngine.UIButton btn_icon_1;
	public ShineEngine.UIButton btn_icon_2;
	public ShineEngine.UIButton btn_icon_3;
	public ShineEngine.UIText txt_1;
	public ShineEngine.UIText txt_2;
	public ShineEngine.UIText txt_3;
	public ShineEngine.UIText txt_title;
	public ShineEngine.UIText txt_bottomPanel;
	public ShineEngine.UIText txt_topPanel;
	public ShineEngine.UIObject effect_Prosperity;
	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// Throws NullReferenceException if the root has no UIElementComponent, and
		// IndexOutOfRangeException at the first index past the end if fewer than 15 entries are
		// exported.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		panel_AreaUnlock=new ShineEngine.UIObject();
		panel_AreaUnlock.name="panel_AreaUnlock";
		panel_AreaUnlock.init(infos[0].obj);
		this.registChild(this.panel_AreaUnlock);
		area_btnOk=new ShineEngine.UIButton();
		area_btnOk.name="area_btnOk";
		area_btnOk.init(infos[1].obj);
		this.registChild(this.area_btnOk);
		area_btnClose=new ShineEngine.UIButton();
		area_btnClose.name="area_btnClose";
		area_btnClose.init(infos[2].obj);
		this.registChild(this.area_btnClose);
		btn_Prosperity=new ShineEngine.UIButton();
		btn_Prosperity.name="btn_Prosperity";
		btn_Prosperity.init(infos[3].obj);
		this.registChild(this.btn_Prosperity);
		txt_Prosperity=new ShineEngine.UIText();
		txt_Prosperity.name="txt_Prosperity";
		txt_Prosperity.init(infos[4].obj);
		this.registChild(this.txt_Prosperity);
		btn_icon_1=new ShineEngine.UIButton();
		btn_icon_1.name="btn_icon_1";
		btn_icon_1.init(infos[5].obj);
		this.registChild(this.btn_icon_1);
		btn_icon_2=new ShineEngine.UIButton();
		btn_icon_2.name="btn_icon_2";
		btn_icon_2.init(infos[6].obj);
		this.registChild(this.btn_icon_2);
		btn_icon_3=new ShineEngine.UIButton();
		btn_icon_3.name="btn_icon_3";
		btn_icon_3.init(infos[7].obj);
		this.registChild(this.btn_icon_3);
		txt_1=new ShineEngine.UIText();
		txt_1.name="txt_1";
		txt_1.init(infos[8].obj);
		this.registChild(this.txt_1);
		txt_2=new ShineEngine.UIText();
		txt_2.name="txt_2";
		txt_2.init(infos[9].obj);
		this.registChild(this.txt_2);
		txt_3=new ShineEngine.UIText();
		txt_3.name="txt_3";
		txt_3.init(infos[10].obj);
		this.registChild(this.txt_3);
		txt_title=new ShineEngine.UIText();
		txt_title.name="txt_title";
		txt_title.init(infos[11].obj);
		this.registChild(this.txt_title);
		txt_bottomPanel=new ShineEngine.UIText();
		txt_bottomPanel.name="txt_bottomPanel";
		txt_bottomPanel.init(infos[12].obj);
		this.registChild(this.txt_bottomPanel);
		txt_topPanel=new ShineEngine.UIText();
		txt_topPanel.name="txt_topPanel";
		txt_topPanel.init(infos[13].obj);
		this.registChild(this.txt_topPanel);
		// effect_Prosperity takes the last index, 14. It is bound as a plain UIObject, unlike
		// btn_Prosperity at 3 and txt_Prosperity at 4.
		effect_Prosperity=new ShineEngine.UIObject();
		effect_Prosperity.name="effect_Prosperity";
		effect_Prosperity.init(infos[14].obj);
		this.registChild(this.effect_Prosperity);
	}
}
