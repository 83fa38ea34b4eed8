/*
 * Binds fourteen nodes from its root's UIElementComponent exports into fields: eight texts and six
 * plain UIObject nodes. Each is created, named, initialised on exports[i].obj and registered in
 * slot order. UIElement_EnterLevelMultiCore builds one of these from its slot 9, so this runs
 * inside that parent's init.
 */
using UnityEngine;
using ShineEngine;

public class UIElement_enterLevelConsume:UIElement
{
	public UIText Text_clover_free;
	public UIObject cloverRoot;
	public UIObject clover;
	public UIText Text_cloverNum;
	public UIObject freeRoot;
	public UIText Text_free;
	/// <summary>
	/// In the exports order, each UIObject is followed by the text slots after it. For example,
	/// goldTicketRoot at 6 is followed by two texts at 7 and 8, and goldRoot at 11 by two at 12 and
	/// 13. These texts are separate export entries and are not looked up under the object.
	/// </summary>
	public UIObject goldTicketRoot;
	public UIText Text_ticket_num;
	public UIText Text_goldTicket_num;
	public UIObject normalGold;
	public UIText Text_normalGold_num;
	public UIObject goldRoot;
	public UIText Text_num_original;
	public UIText Text_gold_num;
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots 0 to 13 are read by fixed index. A shorter list fails partway and leaves the later
		// fields null.
		var exports=((RectTransform)obj.transform).GetComponent<UIElementComponent>().exports;
        var v0 =new UIText();
		v0.name="Text_clover_free";
		v0.init(exports[0].obj);
		this.registChild(v0);
		this.Text_clover_free=v0;
		var v1 = new UIObject();
		v1.name="cloverRoot";
		v1.init(exports[1].obj);
		this.registChild(v1);
		this.cloverRoot=v1;
		var v2 = new UIObject();
		v2.name="clover";
		v2.init(exports[2].obj);
		this.registChild(v2);
		this.clover=v2;
		var v3 =new UIText();
		v3.name="Text_cloverNum";
		v3.init(exports[3].obj);
		this.registChild(v3);
		this.Text_cloverNum=v3;
		var v4 = new UIObject();
		v4.name="freeRoot";
		v4.init(exports[4].obj);
		this.registChild(v4);
		this.freeRoot=v4;
		var v5 =new UIText();
		v5.name="Text_free";
		v5.init(exports[5].obj);
		this.registChild(v5);
		this.Text_free=v5;
		var v6 = new UIObject();
		v6.name="goldTicketRoot";
		v6.init(exports[6].obj);
		this.registChild(v6);
		this.goldTicketRoot=v6;
		var v7 =new UIText();
		v7.name="Text_ticket_num";
		v7.init(exports[7].obj);
		this.registChild(v7);
		this.Text_ticket_num=v7;
		var v8 =new UIText();
		v8.name="Text_goldTicket_num";
		v8.init(exports[8].obj);
		this.registChild(v8);
		this.Text_goldTicket_num=v8;
		var v9 = new UIObject();
		v9.name="normalGold";
		v9.init(exports[9].obj);
		this.registChild(v9);
		this.normalGold=v9;
		var v10 =new UIText();
		v10.name="Text_normalGold_num";
		v10.init(exports[10].obj);
		this.registChild(v10);
		this.Text_normalGold_num=v10;
		var v11 = new UIObject();
		v11.name="goldRoot";
		v11.init(exports[11].obj);
		this.registChild(v11);
		this.goldRoot=v11;
		var v12 =new UIText();
		v12.name="Text_num_original";
		v12.init(exports[12].obj);
		this.registChild(v12);
		this.Text_num_original=v12;
		var v13 =new UIText();
		v13.name="Text_gold_num";
		v13.init(exports[13].obj);
		this.registChild(v13);
		this.Text_gold_num=v13;
	}

}
