/*
 * Binds the prop-card template's fifteen exported widgets to typed fields. init runs the base
 * setup and reads the exports array from obj's UIElementComponent. For each index from 0 to 14 it
 * creates the wrapper, names it after the field, initializes it on that entry and registers it as
 * a child. The fields start null until init fills them.
 */
using ShineEngine;

/// <summary>
/// 道具卡模版(自动生成)
/// </summary>
public class UIElement_propCard:UIElement
{
	/// <summary>
	/// Despite its name, this field is a UIImageLoader bound to exports[0].
	/// </summary>
	public UIImageLoader Count;
	///<summary>
	///按钮热区
	///</summary>
	public UIButton PropCard;
	///<summary>
	///占位文本
	///</summary>
	public UIText Text;
	///<summary>
	///已加锁
	///</summary>
	public UIButton ImageLock;
	///<summary>
	/// 卡片
	///</summary>
	public UIImage BlackCard;
	///<summary>
	///使用按钮上特效，旋转闪光（偶数个特效节点，否则会出现在按钮外）
	///</summary>
	public UISkeletonGraphic eff_add;
	///<summary>
	///解锁当前
	///</summary>
	public UIButton ImageUse;
	///<summary>
	///礼包折扣
	///</summary>
	public UIObject sale;
	///<summary>
	///文本
	///</summary>
	public UIText sale_Text_sale;
	///<summary>
	///钻石道具购买数量
	///</summary>
	public UIText CountText;
	///<summary>
	///钻石购买
	///</summary>
	public UIObject buy;
	///<summary>
	///文本
	///</summary>
	public UIText buy_Text_cost;
	/// <summary>
	/// Image loader bound to exports[12]; the Image field below is a separate loader at
	/// exports[14].
	/// </summary>
	public UIImageLoader Image_dropItem;
	///<summary>
	///特效父节点
	///</summary>
	public UIObject awesomeitem_effUI;
	public UIImageLoader Image;
	///<summary>
	///初始化
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		
		// Array position decides the binding, so the prefab must export at least 15 objects in
		// field order. With fewer, infos[14] throws.
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		
		Count=new UIImageLoader();
		Count.name="Count";
		Count.init(infos[0].obj);
		registChild(Count);
		
		PropCard=new UIButton();
		PropCard.name="PropCard";
		PropCard.init(infos[1].obj);
		registChild(PropCard);
		
		Text=new UIText();
		Text.name="Text";
		Text.init(infos[2].obj);
		registChild(Text);
		
		// ImageLock and ImageUse are wrapped as UIButton despite their Image prefix.
		ImageLock=new UIButton();
		ImageLock.name="ImageLock";
		ImageLock.init(infos[3].obj);
		registChild(ImageLock);
		
		BlackCard=new UIImage();
		BlackCard.name="BlackCard";
		BlackCard.init(infos[4].obj);
		registChild(BlackCard);
		
		// The only spine wrapper in this element; it is initialized on exports[5] like the others.
		eff_add=new UISkeletonGraphic();
		eff_add.name="eff_add";
		eff_add.init(infos[5].obj);
		registChild(eff_add);
		
		ImageUse=new UIButton();
		ImageUse.name="ImageUse";
		ImageUse.init(infos[6].obj);
		registChild(ImageUse);
		
		sale=new UIObject();
		sale.name="sale";
		sale.init(infos[7].obj);
		registChild(sale);
		
		sale_Text_sale=new UIText();
		sale_Text_sale.name="sale_Text_sale";
		sale_Text_sale.init(infos[8].obj);
		registChild(sale_Text_sale);
		
		CountText=new UIText();
		CountText.name="CountText";
		CountText.init(infos[9].obj);
		registChild(CountText);
		
		buy=new UIObject();
		buy.name="buy";
		buy.init(infos[10].obj);
		registChild(buy);
		
		buy_Text_cost=new UIText();
		buy_Text_cost.name="buy_Text_cost";
		buy_Text_cost.init(infos[11].obj);
		registChild(buy_Text_cost);
		
		Image_dropItem=new UIImageLoader();
		Image_dropItem.name="Image_dropItem";
		Image_dropItem.init(infos[12].obj);
		registChild(Image_dropItem);
		
		awesomeitem_effUI=new UIObject();
		awesomeitem_effUI.name="awesomeitem_effUI";
		awesomeitem_effUI.init(infos[13].obj);
		registChild(awesomeitem_effUI);
		
		Image=new UIImageLoader();
		Image.name="Image";
		Image.init(infos[14].obj);
		registChild(Image);
		
	}
}
