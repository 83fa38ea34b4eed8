/*
 * Binds the 25 exported objects of a merge screen prefab to typed wrappers. These include buttons,
 * texts, image loaders, a nested project element and a scroll view. After base.init, init reads
 * the UIElementComponent exports and binds slots 0 to 24 in index order, naming, initializing and
 * registering each wrapper as a child. The scroll view gets an item factory before its own init.
 * Field declaration order and slot order differ around taskNum and taskList, so the indices in
 * init, not the field list, define the mapping.
 */
using UnityEngine;using System.Collections;using System.Collections.Generic;using ShineEngine;
/// <summary>
/// 宫宴收宝
/// </summary>
public class UIElement_dinnerPartyMerge:UIElement
{
	public ShineEngine.UIObject jewelPool;
	public ShineEngine.UIObject flyLayer;
	public ShineEngine.UIButton Button_auto;
	/// <summary>
	/// Unlike the other fields, this is a project UIElement subclass rather than a ShineEngine
	/// widget. It is still constructed, named, initialized on slot 3 and registered like the rest.
	/// </summary>
	public UIElement_dinnerPartyMergeItem dinnerPartyMergeItem;
	public ShineEngine.UIObject table;
	public ShineEngine.UIObject tablePos;
	public ShineEngine.UIImage Image_tableBg;
	public ShineEngine.UIText Text_auto_gold;
	public ShineEngine.UIText Text_auto;
	public ShineEngine.UIObject align_auto_gold;
	public ShineEngine.UIButton Button_bag;
	public ShineEngine.UIText Text_bag_num;
	public ShineEngine.UIObject task;
	public ShineEngine.UIText taskNum;
	/// <summary>
	/// The scroll view is generic over UIElement_dinnerpartyMergeHoleItem; the items it creates
	/// come from the factory passed to setCreateFunc in init.
	/// </summary>
	public ShineEngine.UISScrollView<UIElement_dinnerpartyMergeHoleItem> taskList;
	public ShineEngine.UIImageLoader sellIcon;
	public ShineEngine.UIButton Button_sell;
	public ShineEngine.UIObject sell;
	public ShineEngine.UIText sellGetNum;
	public ShineEngine.UIButton back;
	public ShineEngine.UIImageLoader sellCurrencyImg;
	public ShineEngine.UIImageLoader taskIcon;
	public ShineEngine.UIText taskSourceNum;
	public ShineEngine.UIText taskIndexNum;
	public ShineEngine.UIText Text_sellIncome;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// exports must have at least 25 entries, or indexing past the end throws
		// IndexOutOfRangeException.
		ShineEngine.ElementInfo[] objs=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		jewelPool=new ShineEngine.UIObject();
		jewelPool.name="jewelPool";
		jewelPool.init(objs[0].obj);
		base.registChild(jewelPool);
		flyLayer=new ShineEngine.UIObject();
		flyLayer.name="flyLayer";
		flyLayer.init(objs[1].obj);
		base.registChild(flyLayer);
		Button_auto=new ShineEngine.UIButton();
		Button_auto.name="Button_auto";
		Button_auto.init(objs[2].obj);
		base.registChild(Button_auto);
		dinnerPartyMergeItem=new UIElement_dinnerPartyMergeItem();
		dinnerPartyMergeItem.name="dinnerPartyMergeItem";
		dinnerPartyMergeItem.init(objs[3].obj);
		base.registChild(dinnerPartyMergeItem);
		table=new ShineEngine.UIObject();
		table.name="table";
		table.init(objs[4].obj);
		base.registChild(table);
		tablePos=new ShineEngine.UIObject();
		tablePos.name="tablePos";
		tablePos.init(objs[5].obj);
		base.registChild(tablePos);
		Image_tableBg=new ShineEngine.UIImage();
		Image_tableBg.name="Image_tableBg";
		Image_tableBg.init(objs[6].obj);
		base.registChild(Image_tableBg);
		Text_auto_gold=new ShineEngine.UIText();
		Text_auto_gold.name="Text_auto_gold";
		Text_auto_gold.init(objs[7].obj);
		base.registChild(Text_auto_gold);
		Text_auto=new ShineEngine.UIText();
		Text_auto.name="Text_auto";
		Text_auto.init(objs[8].obj);
		base.registChild(Text_auto);
		align_auto_gold=new ShineEngine.UIObject();
		align_auto_gold.name="align_auto_gold";
		align_auto_gold.init(objs[9].obj);
		base.registChild(align_auto_gold);
		Button_bag=new ShineEngine.UIButton();
		Button_bag.name="Button_bag";
		Button_bag.init(objs[10].obj);
		base.registChild(Button_bag);
		Text_bag_num=new ShineEngine.UIText();
		Text_bag_num.name="Text_bag_num";
		Text_bag_num.init(objs[11].obj);
		base.registChild(Text_bag_num);
		task=new ShineEngine.UIObject();
		task.name="task";
		task.init(objs[12].obj);
		base.registChild(task);
		// taskList takes slot 13 even though taskNum is declared before it; binding follows export
		// index, not field order.
		taskList=new ShineEngine.UISScrollView<UIElement_dinnerpartyMergeHoleItem>();
		// The factory is supplied before init, so it is already set when the scroll view is
		// initialized on its exported object. Each call returns a fresh item instance.
		taskList.setCreateFunc(()=>
		{
			return new UIElement_dinnerpartyMergeHoleItem();
		});
		taskList.name="taskList";
		taskList.init(objs[13].obj);
		base.registChild(taskList);
		// taskNum binds to slot 14, right after taskList. Swapping these two indices would hand
		// the scroll view's object to a UIText wrapper.
		taskNum=new ShineEngine.UIText();
		taskNum.name="taskNum";
		taskNum.init(objs[14].obj);
		base.registChild(taskNum);
		sellIcon=new ShineEngine.UIImageLoader();
		sellIcon.name="sellIcon";
		sellIcon.init(objs[15].obj);
		base.registChild(sellIcon);
		Button_sell=new ShineEngine.UIButton();
		Button_sell.name="Button_sell";
		Button_sell.init(objs[16].obj);
		base.registChild(Button_sell);
		sell=new ShineEngine.UIObject();
		sell.name="sell";
		sell.init(objs[17].obj);
		base.registChild(sell);
		sellGetNum=new ShineEngine.UIText();
		sellGetNum.name="sellGetNum";
		sellGetNum.init(objs[18].obj);
		base.registChild(sellGetNum);
		// back is a button on slot 19, separate from Button_auto (2), Button_bag (10) and
		// Button_sell (16).
		back=new ShineEngine.UIButton();
		back.name="back";
		back.init(objs[19].obj);
		base.registChild(back);
		sellCurrencyImg=new ShineEngine.UIImageLoader();
		sellCurrencyImg.name="sellCurrencyImg";
		sellCurrencyImg.init(objs[20].obj);
		base.registChild(sellCurrencyImg);
		taskIcon=new ShineEngine.UIImageLoader();
		taskIcon.name="taskIcon";
		taskIcon.init(objs[21].obj);
		base.registChild(taskIcon);
		taskSourceNum=new ShineEngine.UIText();
		taskSourceNum.name="taskSourceNum";
		taskSourceNum.init(objs[22].obj);
		base.registChild(taskSourceNum);
		taskIndexNum=new ShineEngine.UIText();
		taskIndexNum.name="taskIndexNum";
		taskIndexNum.init(objs[23].obj);
		base.registChild(taskIndexNum);
		// Slot 24 is the last export read; Text_sellIncome is a different text from sellGetNum at
		// slot 18.
		Text_sellIncome=new ShineEngine.UIText();
		Text_sellIncome.name="Text_sellIncome";
		Text_sellIncome.init(objs[24].obj);
		base.registChild(Text_sellIncome);
	}
}
