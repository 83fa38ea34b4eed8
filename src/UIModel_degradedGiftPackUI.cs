/*
 * Builds typed wrappers for the UI under a root GameObject. init reads the exported object list
 * from the root's UIElementComponent. For each slot it creates a ShineEngine control or
 * UIElement_itemCommon4, names it, initialises it on that slot's GameObject and registers it with
 * the base UIModel. The mapping is purely by position: slot 0 is animator and slot 17 is
 * spine_baoxiang, so the export list must hold at least 18 entries in this order. Every field
 * stays null until init has run.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_degradedGiftPackUI:UIModel
{
	public ShineEngine.UIObject animator;
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIButton Button_choose;
	public ShineEngine.UIButton Btn_1;
	public ShineEngine.UIButton Btn_2;
	public ShineEngine.UIButton Btn_3;
	public ShineEngine.UIButton Btn_cache;
	public ShineEngine.UIButton Button_recive;
	public ShineEngine.UIRawImage BG_white;
	public ShineEngine.UIRawImage BG_2;
	public ShineEngine.UIText Text_gold;
	public ShineEngine.UIObject selectView;
	public ShineEngine.UIObject rewardView;
	public UIElement_itemCommon4 itemCommon4;
	public ShineEngine.UIObject animatorYun;
	public ShineEngine.UIRawImage BG_3;
	public ShineEngine.UIRawImage BG_4;
	public ShineEngine.UISkeletonGraphic spine_baoxiang;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// GetComponent returns null when the root has no UIElementComponent, so a missing
		// component fails here with a null reference before any child is built.
		var es = obj.transform.GetComponent<UIElementComponent>().exports;
		// Each block repeats the same four steps: construct, set name, init on the export slot,
		// register. The index into es, not the field name, decides which object a wrapper drives.
		animator = new ShineEngine.UIObject();
		animator.name = "animator";
		animator.init(es[0].obj);
		base.registChild(animator);
		Button_close = new ShineEngine.UIButton();
		Button_close.name = "Button_close";
		Button_close.init(es[1].obj);
		base.registChild(Button_close);
		Button_choose = new ShineEngine.UIButton();
		Button_choose.name = "Button_choose";
		Button_choose.init(es[2].obj);
		base.registChild(Button_choose);
		Btn_1 = new ShineEngine.UIButton();
		Btn_1.name = "Btn_1";
		Btn_1.init(es[3].obj);
		base.registChild(Btn_1);
		Btn_2 = new ShineEngine.UIButton();
		Btn_2.name = "Btn_2";
		Btn_2.init(es[4].obj);
		base.registChild(Btn_2);
		Btn_3 = new ShineEngine.UIButton();
		Btn_3.name = "Btn_3";
		Btn_3.init(es[5].obj);
		base.registChild(Btn_3);
		Btn_cache = new ShineEngine.UIButton();
		Btn_cache.name = "Btn_cache";
		Btn_cache.init(es[6].obj);
		base.registChild(Btn_cache);
		Button_recive = new ShineEngine.UIButton();
		Button_recive.name = "Button_recive";
		Button_recive.init(es[7].obj);
		base.registChild(Button_recive);
		BG_white = new ShineEngine.UIRawImage();
		BG_white.name = "BG_white";
		BG_white.init(es[8].obj);
		base.registChild(BG_white);
		BG_2 = new ShineEngine.UIRawImage();
		BG_2.name = "BG_2";
		BG_2.init(es[9].obj);
		base.registChild(BG_2);
		Text_gold = new ShineEngine.UIText();
		Text_gold.name = "Text_gold";
		Text_gold.init(es[10].obj);
		base.registChild(Text_gold);
		selectView = new ShineEngine.UIObject();
		selectView.name = "selectView";
		selectView.init(es[11].obj);
		base.registChild(selectView);
		rewardView = new ShineEngine.UIObject();
		rewardView.name = "rewardView";
		rewardView.init(es[12].obj);
		base.registChild(rewardView);
		// itemCommon4 is a composite UIElement type rather than a plain ShineEngine control, but
		// it is bound at slot 13 through the same init and registChild steps.
		itemCommon4 = new UIElement_itemCommon4();
		itemCommon4.name = "itemCommon4";
		itemCommon4.init(es[13].obj);
		base.registChild(itemCommon4);
		animatorYun = new ShineEngine.UIObject();
		animatorYun.name = "animatorYun";
		animatorYun.init(es[14].obj);
		base.registChild(animatorYun);
		BG_3 = new ShineEngine.UIRawImage();
		BG_3.name = "BG_3";
		BG_3.init(es[15].obj);
		base.registChild(BG_3);
		BG_4 = new ShineEngine.UIRawImage();
		BG_4.name = "BG_4";
		BG_4.init(es[16].obj);
		base.registChild(BG_4);
		spine_baoxiang = new ShineEngine.UISkeletonGraphic();
		spine_baoxiang.name = "spine_baoxiang";
		spine_baoxiang.init(es[17].obj);
		base.registChild(spine_baoxiang);
	}
}
