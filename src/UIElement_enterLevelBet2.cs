/*
 * Binds seventeen nodes from the exports of its root's UIElementComponent into fields. It creates
 * each wrapper, names it, initialises it on its export and registers it as a child.
 * UIElement_EnterLevelMultiCore builds one of these from its slot 8, so this init runs while that
 * parent is still being set up. The nodes form four groups plus tips and bet. The x1 group has
 * only two image loaders. The x2, x3 and x4 groups each have a button, two image loaders and a
 * lock image.
 */
using UnityEngine;
using ShineEngine;

public class UIElement_enterLevelBet2:UIElement
{
	public UIImage tips;
	public UIText tips_text;
	/// <summary>
	/// The x1 group has only border and over loaders, in slots 2 and 3. There is no button or lock
	/// field for it, so the next slot, 4, is already the x2 button.
	/// </summary>
	public UIImageLoader bet_x1_border;
	public UIImageLoader bet_x1_over;
	public UIButton bet_x2;
	public UIImageLoader bet_x2_border;
	public UIImageLoader bet_x2_over;
	public UIImage bet_x2_lock;
	/// <summary>
	/// From x2 on, each group takes four consecutive slots in the order button, border, over, lock.
	/// For example, x3 is button 8, border 9, over 10 and lock 11. Inserting a node in the exports
	/// list shifts every later index.
	/// </summary>
	public UIButton bet_x3;
	public UIImageLoader bet_x3_border;
	public UIImageLoader bet_x3_over;
	public UIImage bet_x3_lock;
	public UIButton bet_x4;
	public UIImageLoader bet_x4_border;
	public UIImageLoader bet_x4_over;
	public UIImage bet_x4_lock;
	public UIObject bet;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// If the transform is not a RectTransform, or there is no UIElementComponent on it, this
		// fails before any child exists.
		var exports=((RectTransform)obj.transform).GetComponent<UIElementComponent>().exports;
        var v0 =new UIImage();
		v0.name="tips";
		v0.init(exports[0].obj);
		this.registChild(v0);
		this.tips=v0;
		var v1 =new UIText();
		v1.name="tips_text";
		v1.init(exports[1].obj);
		this.registChild(v1);
		this.tips_text=v1;
		var v2 =new UIImageLoader();
		v2.name="bet_x1_border";
		v2.init(exports[2].obj);
		this.registChild(v2);
		this.bet_x1_border=v2;
		var v3 =new UIImageLoader();
		v3.name="bet_x1_over";
		v3.init(exports[3].obj);
		this.registChild(v3);
		this.bet_x1_over=v3;
		var v4 =new UIButton();
		v4.name="bet_x2";
		v4.init(exports[4].obj);
		this.registChild(v4);
		this.bet_x2=v4;
		var v5 =new UIImageLoader();
		v5.name="bet_x2_border";
		v5.init(exports[5].obj);
		this.registChild(v5);
		this.bet_x2_border=v5;
		var v6 =new UIImageLoader();
		v6.name="bet_x2_over";
		v6.init(exports[6].obj);
		this.registChild(v6);
		this.bet_x2_over=v6;
		var v7 =new UIImage();
		v7.name="bet_x2_lock";
		v7.init(exports[7].obj);
		this.registChild(v7);
		this.bet_x2_lock=v7;
		var v8 =new UIButton();
		v8.name="bet_x3";
		v8.init(exports[8].obj);
		this.registChild(v8);
		this.bet_x3=v8;
		var v9 =new UIImageLoader();
		v9.name="bet_x3_border";
		v9.init(exports[9].obj);
		this.registChild(v9);
		this.bet_x3_border=v9;
		var v10 =new UIImageLoader();
		v10.name="bet_x3_over";
		v10.init(exports[10].obj);
		this.registChild(v10);
		this.bet_x3_over=v10;
		var v11 =new UIImage();
		v11.name="bet_x3_lock";
		v11.init(exports[11].obj);
		this.registChild(v11);
		this.bet_x3_lock=v11;
		var v12 =new UIButton();
		v12.name="bet_x4";
		v12.init(exports[12].obj);
		this.registChild(v12);
		this.bet_x4=v12;
		var v13 =new UIImageLoader();
		v13.name="bet_x4_border";
		v13.init(exports[13].obj);
		this.registChild(v13);
		this.bet_x4_border=v13;
		var v14 =new UIImageLoader();
		v14.name="bet_x4_over";
		v14.init(exports[14].obj);
		this.registChild(v14);
		this.bet_x4_over=v14;
		var v15 =new UIImage();
		v15.name="bet_x4_lock";
		v15.init(exports[15].obj);
		this.registChild(v15);
		this.bet_x4_lock=v15;
		// bet is read last, at slot 16, so exports needs at least seventeen entries. With fewer,
		// the groups before it are already registered when init fails.
		var v16 = new UIObject();
		v16.name="bet";
		v16.init(exports[16].obj);
		this.registChild(v16);
		this.bet=v16;
	}

}
