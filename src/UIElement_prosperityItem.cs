/*
 * Binds a two-gift item layout to twenty-two typed widget fields. init runs the base setup, takes
 * the exports array from the UIElementComponent on obj and assigns indices 0 to 21 in declaration
 * order. The order is the title, then the gift1 block, then the gift2 block, then the paired
 * receive and mask images, and last the three lte-up widgets. Each wrapper is named after its
 * field, initialized on its entry and registered as a child. The fields start null until init
 * fills them.
 */
using ShineEngine;

/// <summary>
/// 富甲天下（自动生成）
/// </summary>
public class UIElement_prosperityItem:UIElement
{
	///<summary>
	///标题
	///</summary>
	public UIText Text_title;
	///<summary>
	///gift1
	///</summary>
	public UIObject gift1;
	///<summary>
	///标题
	///</summary>
	public UIText Text_gift1_title;
	///<summary>
	///充值目标内容界面
	///</summary>
	public UIObject List_gift1;
	///<summary>
	///gift2
	///</summary>
	public UIObject gift2;
	///<summary>
	///标题6000
	///</summary>
	public UIText Text_gift2_title;
	///<summary>
	///额外奖励
	///</summary>
	public UIText Text_gift2_title1;
	///<summary>
	///购买金额
	///</summary>
	public UIText Text_gift2_price;
	///<summary>
	///领取奖励
	///</summary>
	public UIButton Button_gift2;
	///<summary>
	///可购买礼包节点
	///</summary>
	public UIObject Button_gift2_node;
	///<summary>
	///礼包按钮文本
	///</summary>
	public UIText Text_gift2;
	///<summary>
	///领取图标
	///</summary>
	public UIImage Image_gift2;
	///<summary>
	///回购节点
	///</summary>
	public UIObject gift2_off;
	///<summary>
	///超值回购文本
	///</summary>
	public UIText Text_gift2_off;
	///<summary>
	///充值目标内容界面
	///</summary>
	public UIObject List_gift2;
	///<summary>
	///领取图标
	///</summary>
	public UIImage Image_receive1;
	///<summary>
	///领取图标
	///</summary>
	public UIImage Image_receive2;
	///<summary>
	///Image_mask1
	///</summary>
	public UIImage Image_mask1;
	///<summary>
	///Image_mask2
	///</summary>
	public UIImage Image_mask2;
	///<summary>
	///提升图标当前值小于min值
	///</summary>
	public UIImage Image_lteUp;
	///<summary>
	///标题
	///</summary>
	public UIText Text_lteUpTitle;
	///<summary>
	///奖励金额
	///</summary>
	public UIText Text_lteUpGold;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// The prefab must export at least 22 objects in this exact order; gift2_off, for example,
		// must be entry 12. A shorter list makes infos[21] throw.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(infos[0].obj);
		registChild(Text_title);
		
		// gift1 and List_gift1 are wrapped as plain UIObject nodes, at entries 1 and 3.
		gift1=new UIObject();
		gift1.name="gift1";
		gift1.init(infos[1].obj);
		registChild(gift1);
		
		Text_gift1_title=new UIText();
		Text_gift1_title.name="Text_gift1_title";
		Text_gift1_title.init(infos[2].obj);
		registChild(Text_gift1_title);
		
		List_gift1=new UIObject();
		List_gift1.name="List_gift1";
		List_gift1.init(infos[3].obj);
		registChild(List_gift1);
		
		// The gift2 block runs from this node at entry 4 through List_gift2 at entry 14.
		gift2=new UIObject();
		gift2.name="gift2";
		gift2.init(infos[4].obj);
		registChild(gift2);
		
		Text_gift2_title=new UIText();
		Text_gift2_title.name="Text_gift2_title";
		Text_gift2_title.init(infos[5].obj);
		registChild(Text_gift2_title);
		
		Text_gift2_title1=new UIText();
		Text_gift2_title1.name="Text_gift2_title1";
		Text_gift2_title1.init(infos[6].obj);
		registChild(Text_gift2_title1);
		
		Text_gift2_price=new UIText();
		Text_gift2_price.name="Text_gift2_price";
		Text_gift2_price.init(infos[7].obj);
		registChild(Text_gift2_price);
		
		// Button_gift2 at entry 8 is the button wrapper; Button_gift2_node at entry 9 is a
		// separate UIObject, not the same widget.
		Button_gift2=new UIButton();
		Button_gift2.name="Button_gift2";
		Button_gift2.init(infos[8].obj);
		registChild(Button_gift2);
		
		Button_gift2_node=new UIObject();
		Button_gift2_node.name="Button_gift2_node";
		Button_gift2_node.init(infos[9].obj);
		registChild(Button_gift2_node);
		
		Text_gift2=new UIText();
		Text_gift2.name="Text_gift2";
		Text_gift2.init(infos[10].obj);
		registChild(Text_gift2);
		
		Image_gift2=new UIImage();
		Image_gift2.name="Image_gift2";
		Image_gift2.init(infos[11].obj);
		registChild(Image_gift2);
		
		gift2_off=new UIObject();
		gift2_off.name="gift2_off";
		gift2_off.init(infos[12].obj);
		registChild(gift2_off);
		
		Text_gift2_off=new UIText();
		Text_gift2_off.name="Text_gift2_off";
		Text_gift2_off.init(infos[13].obj);
		registChild(Text_gift2_off);
		
		List_gift2=new UIObject();
		List_gift2.name="List_gift2";
		List_gift2.init(infos[14].obj);
		registChild(List_gift2);
		
		// The receive and mask images come in 1/2 pairs at entries 15 to 18, bound in the order
		// receive1, receive2, mask1, mask2.
		Image_receive1=new UIImage();
		Image_receive1.name="Image_receive1";
		Image_receive1.init(infos[15].obj);
		registChild(Image_receive1);
		
		Image_receive2=new UIImage();
		Image_receive2.name="Image_receive2";
		Image_receive2.init(infos[16].obj);
		registChild(Image_receive2);
		
		Image_mask1=new UIImage();
		Image_mask1.name="Image_mask1";
		Image_mask1.init(infos[17].obj);
		registChild(Image_mask1);
		
		Image_mask2=new UIImage();
		Image_mask2.name="Image_mask2";
		Image_mask2.init(infos[18].obj);
		registChild(Image_mask2);
		
		// The three lte-up widgets take the last entries, 19 to 21.
		Image_lteUp=new UIImage();
		Image_lteUp.name="Image_lteUp";
		Image_lteUp.init(infos[19].obj);
		registChild(Image_lteUp);
		
		Text_lteUpTitle=new UIText();
		Text_lteUpTitle.name="Text_lteUpTitle";
		Text_lteUpTitle.init(infos[20].obj);
		registChild(Text_lteUpTitle);
		
		Text_lteUpGold=new UIText();
		Text_lteUpGold.name="Text_lteUpGold";
		Text_lteUpGold.init(infos[21].obj);
		registChild(Text_lteUpGold);
		
	}
}
