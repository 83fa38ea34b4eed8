/*
 * Binds the auto-reward popup prefab to typed wrappers. init takes the UIElementComponent exports
 * on the root and fills the 16 fields from slots 0 to 15 in declaration order, naming,
 * initialising and registering each one as a child. The fields are null until init runs, and any
 * change to the prefab's export order shifts every binding after it.
 */
using ShineEngine;

/// <summary>
/// monopolyAutoRewardUI
/// </summary>
public class UIModel_monopolyAutoRewardUI:UIModel
{ 
	public UIButton Button_receive;
	public UISkeletonGraphic spine;
	public UIRawImage inject_anim;
	public UIObject animator_Image_gold;
	public UIObject animator;
	public UIObject spinegift;
	public UISkeletonGraphic title;
	/// <summary>
	/// commonResourceItem is a composite element. Its number text and icon are also exported as
	/// slots 8 and 9 and bound here as standalone wrappers.
	/// </summary>
	public UIElement_commonResourceColumnItem2 commonResourceItem;
	public UIText commonResourceItemNum;
	public UIImageLoader commonResourceItemIcon;
	public UIText pointCount;
	public UIObject empty;
	/// <summary>
	/// Scroll list of reward entries. The empty and emptyText objects are bound separately
	/// alongside it.
	/// </summary>
	public UISScrollView<UIElement_monopolyRewardItem> sScrollView;
	public UIImage bg01;
	public UIObject nor;
	public UIText emptyText;
	
	///<summary>
	/// 构造UI ///
	///</summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// The base model is set up before any child is registered.
		base.init(obj);
		var exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_receive=new UIButton();//确认
		Button_receive.name="Button_receive";
		Button_receive.init(exports[0].obj);
		registChild(Button_receive);
		spine=new UISkeletonGraphic();//spine
		spine.name="spine";
		spine.init(exports[1].obj);
		registChild(spine);
		inject_anim=new UIRawImage();//读表动画
		inject_anim.name="inject_anim";
		inject_anim.init(exports[2].obj);
		registChild(inject_anim);
		animator_Image_gold=new UIObject();//大厅飞动画
		animator_Image_gold.name="animator_Image_gold";
		animator_Image_gold.init(exports[3].obj);
		registChild(animator_Image_gold);
		animator=new UIObject();//大厅飞动画
		animator.name="animator";
		animator.init(exports[4].obj);
		registChild(animator);
		spinegift=new UIObject();//spinegift
		spinegift.name="spinegift";
		spinegift.init(exports[5].obj);
		registChild(spinegift);
		title=new UISkeletonGraphic();//标题
		title.name="title";
		title.init(exports[6].obj);
		registChild(title);
		commonResourceItem=new UIElement_commonResourceColumnItem2();//commonResourceItem
		commonResourceItem.name="commonResourceItem";
		commonResourceItem.init(exports[7].obj);
		registChild(commonResourceItem);
		commonResourceItemNum=new UIText();//commonResourceItemNum
		commonResourceItemNum.name="commonResourceItemNum";
		commonResourceItemNum.init(exports[8].obj);
		registChild(commonResourceItemNum);
		commonResourceItemIcon=new UIImageLoader();//commonResourceItemIcon
		commonResourceItemIcon.name="commonResourceItemIcon";
		commonResourceItemIcon.init(exports[9].obj);
		registChild(commonResourceItemIcon);
		pointCount=new UIText();//pointCount
		pointCount.name="pointCount";
		pointCount.init(exports[10].obj);
		registChild(pointCount);
		empty=new UIObject();//empty
		empty.name="empty";
		empty.init(exports[11].obj);
		registChild(empty);
		sScrollView=new UISScrollView<UIElement_monopolyRewardItem>();
		// The factory is set before init; each call yields a new UIElement_monopolyRewardItem for
		// the list.
		sScrollView.setCreateFunc(()=>new UIElement_monopolyRewardItem());
		sScrollView.name="sScrollView";
		sScrollView.init(exports[12].obj);
		registChild(sScrollView);
		bg01=new UIImage();//bg01
		bg01.name="bg01";
		bg01.init(exports[13].obj);
		registChild(bg01);
		// nor has no descriptive comment but is bound exactly like the others, from slot 14.
		nor=new UIObject();
		nor.name="nor";
		nor.init(exports[14].obj);
		registChild(nor);
		emptyText=new UIText();//emptyText
		emptyText.name="emptyText";
		emptyText.init(exports[15].obj);
		// Slot 15 is the last one read, so an export list with fewer than 16 entries fails at the
		// first missing index.
		registChild(emptyText);
	}
}
