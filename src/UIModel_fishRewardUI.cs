/*
 * Binds a fish reward screen of 24 elements. After base.init, init reads the exports array and,
 * for slots 0 to 23, builds the field's wrapper, names it, initializes it on that slot's object
 * and registers it. Elements come in sets (normalpay1, normalpay2, normalfree, addpay1, addpay2),
 * each with a container object and UIElement_itemCommon2 items. The slots are not grouped by set,
 * so each field's index has to be read from init rather than inferred from its set.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 此ui可使用c#语法编写
/// </summary>
public class UIModel_fishRewardUI:UIModel
{
	public UIButton Button_close;
	public UIText title;
	public UIText dse;
	public UIObject normalpay1;
	public UIObject normalpay2;
	public UIObject normalfree;
	/// <summary>
	/// node_time is a UIElement_node_time element at slot 6, placed between the containers and
	/// normal/add.
	/// </summary>
	public UIElement_node_time node_time;
	public UIObject normal;
	public UIObject add;
	public UIButton normalpay1btn;
	public UIButton normalpay2btn;
	public UIButton normalfreebtn;
	public UIObject addpay1;
	/// <summary>
	/// addpay1tem lacks the i of the other item names, and its name string in init uses the same
	/// spelling.
	/// </summary>
	public UIElement_itemCommon2 addpay1tem;
	public UIObject addpay2;
	public UIElement_itemCommon2 addpay2item;
	public UIElement_itemCommon2 normalpay2item1;
	public UIElement_itemCommon2 normalpay2item2;
	public UIElement_itemCommon2 normalfreeitem1;
	public UIElement_itemCommon2 normalfreeitem2;
	public UIElement_itemCommon2 normalpay1item1;
	public UIElement_itemCommon2 normalpay1item2;
	public UISkeletonGraphic freelock;
	public UIButton addpayBtn;

	public override void init(GameObject obj)
	{
		base.init(obj);
		
		// infos must have at least 24 entries, since addpayBtn at infos[23] is the last lookup.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(infos[0].obj);
		registChild(Button_close);
		
		title=new UIText();
		title.name="title";
		title.init(infos[1].obj);
		registChild(title);
		
		dse=new UIText();
		dse.name="dse";
		dse.init(infos[2].obj);
		registChild(dse);
		
		normalpay1=new UIObject();
		normalpay1.name="normalpay1";
		normalpay1.init(infos[3].obj);
		registChild(normalpay1);
		
		normalpay2=new UIObject();
		normalpay2.name="normalpay2";
		normalpay2.init(infos[4].obj);
		registChild(normalpay2);
		
		normalfree=new UIObject();
		normalfree.name="normalfree";
		normalfree.init(infos[5].obj);
		registChild(normalfree);
		
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(infos[6].obj);
		registChild(node_time);
		
		normal=new UIObject();
		normal.name="normal";
		normal.init(infos[7].obj);
		registChild(normal);
		
		add=new UIObject();
		add.name="add";
		add.init(infos[8].obj);
		registChild(add);
		
		// The three set buttons sit at slots 9 to 11 in the order normalpay1, normalpay2,
		// normalfree, matching the containers at 3 to 5.
		normalpay1btn=new UIButton();
		normalpay1btn.name="normalpay1btn";
		normalpay1btn.init(infos[9].obj);
		registChild(normalpay1btn);
		
		normalpay2btn=new UIButton();
		normalpay2btn.name="normalpay2btn";
		normalpay2btn.init(infos[10].obj);
		registChild(normalpay2btn);
		
		normalfreebtn=new UIButton();
		normalfreebtn.name="normalfreebtn";
		normalfreebtn.init(infos[11].obj);
		registChild(normalfreebtn);
		
		addpay1=new UIObject();
		addpay1.name="addpay1";
		addpay1.init(infos[12].obj);
		registChild(addpay1);
		
		addpay1tem=new UIElement_itemCommon2();
		addpay1tem.name="addpay1tem";
		addpay1tem.init(infos[13].obj);
		registChild(addpay1tem);
		
		addpay2=new UIObject();
		addpay2.name="addpay2";
		addpay2.init(infos[14].obj);
		registChild(addpay2);
		
		addpay2item=new UIElement_itemCommon2();
		addpay2item.name="addpay2item";
		addpay2item.init(infos[15].obj);
		registChild(addpay2item);
		
		// Item slots for the normal sets run 16 to 21 in the order normalpay2, normalfree,
		// normalpay1, unlike the container and button order. For example, normalpay1item1 is
		// infos[20], not infos[16].
		normalpay2item1=new UIElement_itemCommon2();
		normalpay2item1.name="normalpay2item1";
		normalpay2item1.init(infos[16].obj);
		registChild(normalpay2item1);
		
		normalpay2item2=new UIElement_itemCommon2();
		normalpay2item2.name="normalpay2item2";
		normalpay2item2.init(infos[17].obj);
		registChild(normalpay2item2);
		
		normalfreeitem1=new UIElement_itemCommon2();
		normalfreeitem1.name="normalfreeitem1";
		normalfreeitem1.init(infos[18].obj);
		registChild(normalfreeitem1);
		
		normalfreeitem2=new UIElement_itemCommon2();
		normalfreeitem2.name="normalfreeitem2";
		normalfreeitem2.init(infos[19].obj);
		registChild(normalfreeitem2);
		
		normalpay1item1=new UIElement_itemCommon2();
		normalpay1item1.name="normalpay1item1";
		normalpay1item1.init(infos[20].obj);
		registChild(normalpay1item1);
		
		normalpay1item2=new UIElement_itemCommon2();
		normalpay1item2.name="normalpay1item2";
		normalpay1item2.init(infos[21].obj);
		registChild(normalpay1item2);
		
		// freelock is the only skeleton wrapper on this screen, at slot 22.
		freelock=new UISkeletonGraphic();
		freelock.name="freelock";
		freelock.init(infos[22].obj);
		registChild(freelock);
		
		addpayBtn=new UIButton();
		addpayBtn.name="addpayBtn";
		addpayBtn.init(infos[23].obj);
		registChild(addpayBtn);
		
	}
}
