/*
 * Binds this spin panel's 39 exported scene objects to typed wrapper fields. init reads the
 * exports array from the UIElementComponent on the root GameObject and walks it by fixed position,
 * from slot 0 to slot 38. For each slot it creates one wrapper, names it after its field,
 * initializes it with that slot's object and registers it as a child of this model. The mapping
 * exists only in the index literals. The export order on the prefab and the order here must
 * therefore match one to one; inserting or removing a prefab export shifts every later binding.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using ShineEngine;

/// <summary>
/// luckSpinCloverUI(四叶草转盘)
/// </summary>
public class UIModel_luckSpinCloverUI:UIModel
{
	/// <summary>
	/// Every field stays null until init assigns it, so any code that touches these members has to
	/// run after init.
	/// </summary>
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIObject root;
	/// <summary>
	/// The eight luckSpinItem fields take export slots 2 to 9 in order: luckSpinItem0 is arr[2] and
	/// luckSpinItem7 is arr[9].
	/// </summary>
	public UIElement_luckSpinItem luckSpinItem0;
	public UIElement_luckSpinItem luckSpinItem1;
	public UIElement_luckSpinItem luckSpinItem2;
	public UIElement_luckSpinItem luckSpinItem3;
	public UIElement_luckSpinItem luckSpinItem4;
	public UIElement_luckSpinItem luckSpinItem5;
	public UIElement_luckSpinItem luckSpinItem6;
	public UIElement_luckSpinItem luckSpinItem7;
	public ShineEngine.UIText btn_item_Text;
	public ShineEngine.UIObject paomadeng_01;
	public ShineEngine.UIObject paomadeng_02;
	/// <summary>
	/// The free and rmb background variants sit in adjacent slot pairs (13/14, 15/16, 17/18). The
	/// Image_bg pair are plain UIObject wrappers, while the bg2 and bg3 pairs are UIImage.
	/// </summary>
	public ShineEngine.UIObject Image_bg_free;
	public ShineEngine.UIObject Image_bg_rmb;
	public ShineEngine.UIImage Image_bg2_free;
	public ShineEngine.UIImage Image_bg2_rmb;
	public ShineEngine.UIImage Image_bg3_free;
	public ShineEngine.UIImage Image_bg3_rmb;
	/// <summary>
	/// Image_clover is the only UIRawImage in this model, bound to slot 19, while Image_clover2x in
	/// slot 20 is a UIImage.
	/// </summary>
	public ShineEngine.UIRawImage Image_clover;
	public ShineEngine.UIImage Image_clover2x;
	public ShineEngine.UIObject animator;
	public ShineEngine.UIObject normalBtnRoot;
	public ShineEngine.UIButton normalBtnSpin;
	public ShineEngine.UIObject costBtnRoot;
	public ShineEngine.UIText cost_txt_prize;
	public ShineEngine.UIButton costBtnSpin;
	public ShineEngine.UIText costTxtSpin;
	public ShineEngine.UIImage cost_text_line;
	public ShineEngine.UIButton btnScreen;
	public ShineEngine.UIText reset_txt_content;
	public ShineEngine.UIText reset_txt_time;
	public ShineEngine.UIObject reset_root;
	public ShineEngine.UIObject eff_yanhua;
	public UIElement_notifyVerticalView notifyVerticalView;
	public ShineEngine.UIObject all;
	public ShineEngine.UIObject effect_spin;
	public ShineEngine.UIObject freeAd;
	/// <summary>
	/// freeAdText is the last binding, at slot 38, so the exports array needs at least 39 entries.
	/// </summary>
	public ShineEngine.UIText freeAdText;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// base.init runs before any child is created or registered here.
		base.init(obj);
		// arr is indexed by position only, and nothing checks its length or the kind of object in
		// each slot. A shorter array throws IndexOutOfRangeException partway through. The fields
		// after the failing slot stay null, while the earlier ones are already initialized and
		// registered.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		
		// Each binding follows the same four steps: construct the wrapper, set its name to the
		// field name, init it with the slot's GameObject, then pass it to registChild. Because the
		// name is set first, it is already in place when init and registChild run.
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(arr[0].obj);
		this.registChild(Button_close);
		
		root=new ShineEngine.UIObject();
		root.name="root";
		root.init(arr[1].obj);
		this.registChild(root);
		
		// The slot number is the item number plus two, because Button_close and root hold slots 0
		// and 1.
		luckSpinItem0=new UIElement_luckSpinItem();
		luckSpinItem0.name="luckSpinItem0";
		luckSpinItem0.init(arr[2].obj);
		this.registChild(luckSpinItem0);
		
		luckSpinItem1=new UIElement_luckSpinItem();
		luckSpinItem1.name="luckSpinItem1";
		luckSpinItem1.init(arr[3].obj);
		this.registChild(luckSpinItem1);
		
		luckSpinItem2=new UIElement_luckSpinItem();
		luckSpinItem2.name="luckSpinItem2";
		luckSpinItem2.init(arr[4].obj);
		this.registChild(luckSpinItem2);
		
		luckSpinItem3=new UIElement_luckSpinItem();
		luckSpinItem3.name="luckSpinItem3";
		luckSpinItem3.init(arr[5].obj);
		this.registChild(luckSpinItem3);
		
		luckSpinItem4=new UIElement_luckSpinItem();
		luckSpinItem4.name="luckSpinItem4";
		luckSpinItem4.init(arr[6].obj);
		this.registChild(luckSpinItem4);
		
		luckSpinItem5=new UIElement_luckSpinItem();
		luckSpinItem5.name="luckSpinItem5";
		luckSpinItem5.init(arr[7].obj);
		this.registChild(luckSpinItem5);
		
		luckSpinItem6=new UIElement_luckSpinItem();
		luckSpinItem6.name="luckSpinItem6";
		luckSpinItem6.init(arr[8].obj);
		this.registChild(luckSpinItem6);
		
		luckSpinItem7=new UIElement_luckSpinItem();
		luckSpinItem7.name="luckSpinItem7";
		luckSpinItem7.init(arr[9].obj);
		this.registChild(luckSpinItem7);
		
		// After the eight items, numbering resumes at slot 10 with btn_item_Text.
		btn_item_Text=new ShineEngine.UIText();
		btn_item_Text.name="btn_item_Text";
		btn_item_Text.init(arr[10].obj);
		this.registChild(btn_item_Text);
		
		paomadeng_01=new ShineEngine.UIObject();
		paomadeng_01.name="paomadeng_01";
		paomadeng_01.init(arr[11].obj);
		this.registChild(paomadeng_01);
		
		paomadeng_02=new ShineEngine.UIObject();
		paomadeng_02.name="paomadeng_02";
		paomadeng_02.init(arr[12].obj);
		this.registChild(paomadeng_02);
		
		Image_bg_free=new ShineEngine.UIObject();
		Image_bg_free.name="Image_bg_free";
		Image_bg_free.init(arr[13].obj);
		this.registChild(Image_bg_free);
		
		Image_bg_rmb=new ShineEngine.UIObject();
		Image_bg_rmb.name="Image_bg_rmb";
		Image_bg_rmb.init(arr[14].obj);
		this.registChild(Image_bg_rmb);
		
		Image_bg2_free=new ShineEngine.UIImage();
		Image_bg2_free.name="Image_bg2_free";
		Image_bg2_free.init(arr[15].obj);
		this.registChild(Image_bg2_free);
		
		Image_bg2_rmb=new ShineEngine.UIImage();
		Image_bg2_rmb.name="Image_bg2_rmb";
		Image_bg2_rmb.init(arr[16].obj);
		this.registChild(Image_bg2_rmb);
		
		Image_bg3_free=new ShineEngine.UIImage();
		Image_bg3_free.name="Image_bg3_free";
		Image_bg3_free.init(arr[17].obj);
		this.registChild(Image_bg3_free);
		
		Image_bg3_rmb=new ShineEngine.UIImage();
		Image_bg3_rmb.name="Image_bg3_rmb";
		Image_bg3_rmb.init(arr[18].obj);
		this.registChild(Image_bg3_rmb);
		
		Image_clover=new ShineEngine.UIRawImage();
		Image_clover.name="Image_clover";
		Image_clover.init(arr[19].obj);
		this.registChild(Image_clover);
		
		Image_clover2x=new ShineEngine.UIImage();
		Image_clover2x.name="Image_clover2x";
		Image_clover2x.init(arr[20].obj);
		this.registChild(Image_clover2x);
		
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(arr[21].obj);
		this.registChild(animator);
		
		// The normal spin group uses slots 22 and 23, and the cost group that follows uses slots
		// 24 to 28. The root objects and their buttons are bound as separate fields rather than
		// looked up from each other.
		normalBtnRoot=new ShineEngine.UIObject();
		normalBtnRoot.name="normalBtnRoot";
		normalBtnRoot.init(arr[22].obj);
		this.registChild(normalBtnRoot);
		
		normalBtnSpin=new ShineEngine.UIButton();
		normalBtnSpin.name="normalBtnSpin";
		normalBtnSpin.init(arr[23].obj);
		this.registChild(normalBtnSpin);
		
		costBtnRoot=new ShineEngine.UIObject();
		costBtnRoot.name="costBtnRoot";
		costBtnRoot.init(arr[24].obj);
		this.registChild(costBtnRoot);
		
		cost_txt_prize=new ShineEngine.UIText();
		cost_txt_prize.name="cost_txt_prize";
		cost_txt_prize.init(arr[25].obj);
		this.registChild(cost_txt_prize);
		
		costBtnSpin=new ShineEngine.UIButton();
		costBtnSpin.name="costBtnSpin";
		costBtnSpin.init(arr[26].obj);
		this.registChild(costBtnSpin);
		
		costTxtSpin=new ShineEngine.UIText();
		costTxtSpin.name="costTxtSpin";
		costTxtSpin.init(arr[27].obj);
		this.registChild(costTxtSpin);
		
		cost_text_line=new ShineEngine.UIImage();
		cost_text_line.name="cost_text_line";
		cost_text_line.init(arr[28].obj);
		this.registChild(cost_text_line);
		
		btnScreen=new ShineEngine.UIButton();
		btnScreen.name="btnScreen";
		btnScreen.init(arr[29].obj);
		this.registChild(btnScreen);
		
		reset_txt_content=new ShineEngine.UIText();
		reset_txt_content.name="reset_txt_content";
		reset_txt_content.init(arr[30].obj);
		this.registChild(reset_txt_content);
		
		reset_txt_time=new ShineEngine.UIText();
		reset_txt_time.name="reset_txt_time";
		reset_txt_time.init(arr[31].obj);
		this.registChild(reset_txt_time);
		
		reset_root=new ShineEngine.UIObject();
		reset_root.name="reset_root";
		reset_root.init(arr[32].obj);
		this.registChild(reset_root);
		
		eff_yanhua=new ShineEngine.UIObject();
		eff_yanhua.name="eff_yanhua";
		eff_yanhua.init(arr[33].obj);
		this.registChild(eff_yanhua);
		
		// notifyVerticalView in slot 34 is a UIElement type like the spin items, created directly
		// with new rather than through a list factory.
		notifyVerticalView=new UIElement_notifyVerticalView();
		notifyVerticalView.name="notifyVerticalView";
		notifyVerticalView.init(arr[34].obj);
		this.registChild(notifyVerticalView);
		
		all=new ShineEngine.UIObject();
		all.name="all";
		all.init(arr[35].obj);
		this.registChild(all);
		
		effect_spin=new ShineEngine.UIObject();
		effect_spin.name="effect_spin";
		effect_spin.init(arr[36].obj);
		this.registChild(effect_spin);
		
		freeAd=new ShineEngine.UIObject();
		freeAd.name="freeAd";
		freeAd.init(arr[37].obj);
		this.registChild(freeAd);
		
		// Slot 38 is the final export read; any entries beyond it are not bound by this model.
		freeAdText=new ShineEngine.UIText();
		freeAdText.name="freeAdText";
		freeAdText.init(arr[38].obj);
		this.registChild(freeAdText);
	}
}
