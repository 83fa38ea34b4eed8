/*
 * Binds twenty-eight exported nodes of a prefab to typed UI wrapper fields, so other code can
 * reach each node through a named field. init reads the exports array from the UIElementComponent
 * on the given GameObject. For each slot it builds a wrapper, names it, initialises it with that
 * slot's GameObject and passes it to registChild. A node's position in the array is the only link
 * to its field, so the prefab's export order must match the indices used here. The fields hold
 * null until init has run.
 */
using ShineEngine;
using UnityEngine;
public class UIElement_gameInnerCollectBag2:UIElement
{
	/// <summary>
	/// Fields are declared in export-index order, from rightBg at 0 through itemCollectList at 27,
	/// which makes a shifted index easier to spot.
	/// </summary>
	public UIObject rightBg;
	public UIImage clover;
	public UIImage clover_treasure;
	public UIText Text_clover;
	public UIImage collect;
	public UIText txt_num;
	public UIImageLoader ticket;
	public UIText Text_ticket;
	public UIObject item1;
	public UIObject effect_1;
	public UIObject item2;
	public UIObject item3;
	public UIObject tips;
	public UIText tips_Text;
	public UIObject effect_3;
	public UIObject item4;
	public UIImageLoader Image_cardPack;
	public UIText Text_cardPack;
	public UIObject item5;
	public UIImageLoader itemActivity_Icon;
	public UIText itemActivity_Text;
	public UIObject collectTips;
	public UIImage Image_collectTipsBg;
	public UIButton Button_CollectTips;
	public UIImage sanjiao;
	public UIObject emptyItem;
	public UIImage border;
	public UIObject itemCollectList;
	/// <summary>
	/// base.init runs first and the children are bound after it. The exports array needs at least
	/// 28 entries, because the last read is infos[27]. A shorter array throws
	/// IndexOutOfRangeException partway through, leaving the later fields null.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// GetComponent returns null when the GameObject has no UIElementComponent, and then
		// .exports throws a NullReferenceException before any child is bound.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		rightBg=new UIObject();
		rightBg.name="rightBg";
		// Every slot follows the same four steps: construct, name, init with that slot's
		// GameObject, then registChild; index 0 must be the prefab's first exported node.
		rightBg.init(infos[0].obj);
		registChild(rightBg);

		clover=new UIImage();
		clover.name="clover";
		clover.init(infos[1].obj);
		registChild(clover);

		clover_treasure=new UIImage();
		clover_treasure.name="clover_treasure";
		clover_treasure.init(infos[2].obj);
		registChild(clover_treasure);

		Text_clover=new UIText();
		Text_clover.name="Text_clover";
		Text_clover.init(infos[3].obj);
		registChild(Text_clover);

		collect=new UIImage();
		collect.name="collect";
		collect.init(infos[4].obj);
		registChild(collect);

		txt_num=new UIText();
		txt_num.name="txt_num";
		txt_num.init(infos[5].obj);
		registChild(txt_num);

		ticket=new UIImageLoader();
		ticket.name="ticket";
		ticket.init(infos[6].obj);
		registChild(ticket);

		Text_ticket=new UIText();
		Text_ticket.name="Text_ticket";
		Text_ticket.init(infos[7].obj);
		registChild(Text_ticket);

		item1=new UIObject();
		item1.name="item1";
		item1.init(infos[8].obj);
		registChild(item1);

		effect_1=new UIObject();
		effect_1.name="effect_1";
		effect_1.init(infos[9].obj);
		registChild(effect_1);

		item2=new UIObject();
		item2.name="item2";
		item2.init(infos[10].obj);
		registChild(item2);

		item3=new UIObject();
		item3.name="item3";
		item3.init(infos[11].obj);
		registChild(item3);

		tips=new UIObject();
		tips.name="tips";
		tips.init(infos[12].obj);
		registChild(tips);

		tips_Text=new UIText();
		tips_Text.name="tips_Text";
		tips_Text.init(infos[13].obj);
		registChild(tips_Text);

		effect_3=new UIObject();
		effect_3.name="effect_3";
		effect_3.init(infos[14].obj);
		registChild(effect_3);

		item4=new UIObject();
		item4.name="item4";
		item4.init(infos[15].obj);
		registChild(item4);

		Image_cardPack=new UIImageLoader();
		Image_cardPack.name="Image_cardPack";
		Image_cardPack.init(infos[16].obj);
		registChild(Image_cardPack);

		Text_cardPack=new UIText();
		Text_cardPack.name="Text_cardPack";
		Text_cardPack.init(infos[17].obj);
		registChild(Text_cardPack);

		item5=new UIObject();
		item5.name="item5";
		item5.init(infos[18].obj);
		registChild(item5);

		itemActivity_Icon=new UIImageLoader();
		itemActivity_Icon.name="itemActivity_Icon";
		itemActivity_Icon.init(infos[19].obj);
		registChild(itemActivity_Icon);

		itemActivity_Text=new UIText();
		itemActivity_Text.name="itemActivity_Text";
		itemActivity_Text.init(infos[20].obj);
		registChild(itemActivity_Text);

		collectTips=new UIObject();
		collectTips.name="collectTips";
		collectTips.init(infos[21].obj);
		registChild(collectTips);

		Image_collectTipsBg=new UIImage();
		Image_collectTipsBg.name="Image_collectTipsBg";
		Image_collectTipsBg.init(infos[22].obj);
		registChild(Image_collectTipsBg);

		Button_CollectTips=new UIButton();
		Button_CollectTips.name="Button_CollectTips";
		Button_CollectTips.init(infos[23].obj);
		registChild(Button_CollectTips);

		sanjiao=new UIImage();
		sanjiao.name="sanjiao";
		sanjiao.init(infos[24].obj);
		registChild(sanjiao);

		emptyItem=new UIObject();
		emptyItem.name="emptyItem";
		emptyItem.init(infos[25].obj);
		registChild(emptyItem);

		border=new UIImage();
		border.name="border";
		border.init(infos[26].obj);
		registChild(border);

		// itemCollectList takes the last slot. A new node belongs at index 28 in both the prefab's
		// export list and here, because inserting it earlier shifts every later index by one.
		itemCollectList=new UIObject();
		itemCollectList.name="itemCollectList";
		itemCollectList.init(infos[27].obj);
		registChild(itemCollectList);

	}
}
