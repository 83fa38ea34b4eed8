/*
 * Wraps the named parts of several activity info views so code can reach them through typed
 * fields. Every class here follows one pattern. Its init runs UIElement's own init and reads the
 * exports array from the GameObject's UIElementComponent. Then, field by field, it creates a
 * wrapper, gives it the field's name, initializes it on the exported object at a fixed index and
 * registers it as a child. The index is the only link between a field and its object, so the order
 * of the export list in the component must match these assignments exactly.
 */
using UnityEngine;using ShineEngine;using System.Collections;

/// <summary>
/// activityInfoItemBigCommon组件
/// </summary>
public class UIElement_activityInfoItemBigCommon:UIElement
{
	/// <summary>
	/// The six fields below stay null until init runs, which fills icon from export slot 0 through
	/// Effect_bet from slot 5, in declaration order.
	/// </summary>
	public UIImageLoader icon;
	public UIText numText;
	public UIImageLoader scoreIcon;
	public UIImage doubleImg;
	public UIObject doubleCom;
	public UIObject Effect_bet;
	public override void init(GameObject obj)
	{
		// This runs before any registChild call, so children are registered on an element whose
		// base init has already completed.
		base.init(obj);
		// Unity's GetComponent returns null when the object has no UIElementComponent, and reading
		// exports would then throw a NullReferenceException before any child is bound. The array
		// is read once and indexed for each field.
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		// Each statement creates the wrapper, sets name to the field's own name, initializes it on
		// the exported object and registers it. If exports has fewer than six entries, a later
		// index throws IndexOutOfRangeException. Children bound before that point stay registered,
		// and the rest stay null.
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
		numText=new UIText();numText.name="numText";numText.init(arr[1].obj);registChild(numText);
		scoreIcon=new UIImageLoader();scoreIcon.name="scoreIcon";scoreIcon.init(arr[2].obj);registChild(scoreIcon);
		doubleImg=new UIImage();doubleImg.name="doubleImg";doubleImg.init(arr[3].obj);registChild(doubleImg);
		doubleCom=new UIObject();doubleCom.name="doubleCom";doubleCom.init(arr[4].obj);registChild(doubleCom);
		Effect_bet=new UIObject();Effect_bet.name="Effect_bet";Effect_bet.init(arr[5].obj);registChild(Effect_bet);
	}
}
/// <summary>
/// activityInfoItemCommon组件
/// </summary>
public class UIElement_activityInfoItemCommon:UIElement
{
	/// <summary>
	/// This is the only field, so only export slot 0 is read and any further slots in the component
	/// are left unbound.
	/// </summary>
	public UIImageLoader icon;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		// An empty exports array throws IndexOutOfRangeException here, leaving icon null.
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
	}
}
/// <summary>
/// activityInfoItemEmigratedCommon组件
/// </summary>
public class UIElement_activityInfoItemEmigratedCommon:UIElement
{
	/// <summary>
	/// The twelve fields are bound to export slots 0 to 11 in declaration order, so the component
	/// needs at least twelve exports.
	/// </summary>
	public UIImageLoader icon;
	public UIImage rank;
	public UIText numText;
	public UIObject boxReward;
	public UISkeletonGraphic spine_gift1;
	public UISkeletonGraphic spine_gift2;
	public UISkeletonGraphic spine_gift3;
	public UIButton Button_gift1;
	public UIButton Button_gift2;
	public UIButton Button_gift3;
	public UIObject gifts;
	public UIImage rankDown;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
		rank=new UIImage();rank.name="rank";rank.init(arr[1].obj);registChild(rank);
		numText=new UIText();numText.name="numText";numText.init(arr[2].obj);registChild(numText);
		boxReward=new UIObject();boxReward.name="boxReward";boxReward.init(arr[3].obj);registChild(boxReward);
		// The gift parts come in parallel groups: spine_giftN sits in slot N+3 and Button_giftN in
		// slot N+6. For example, gift 2 uses slots 5 and 8, and gift 3 uses slots 6 and 9.
		spine_gift1=new UISkeletonGraphic();spine_gift1.name="spine_gift1";spine_gift1.init(arr[4].obj);registChild(spine_gift1);
		spine_gift2=new UISkeletonGraphic();spine_gift2.name="spine_gift2";spine_gift2.init(arr[5].obj);registChild(spine_gift2);
		spine_gift3=new UISkeletonGraphic();spine_gift3.name="spine_gift3";spine_gift3.init(arr[6].obj);registChild(spine_gift3);
		Button_gift1=new UIButton();Button_gift1.name="Button_gift1";Button_gift1.init(arr[7].obj);registChild(Button_gift1);
		Button_gift2=new UIButton();Button_gift2.name="Button_gift2";Button_gift2.init(arr[8].obj);registChild(Button_gift2);
		Button_gift3=new UIButton();Button_gift3.name="Button_gift3";Button_gift3.init(arr[9].obj);registChild(Button_gift3);
		// The gifts object is bound separately from the three gift buttons and spines, at slot 10,
		// after all of them.
		gifts=new UIObject();gifts.name="gifts";gifts.init(arr[10].obj);registChild(gifts);
		// rankDown takes the last slot, 11, so an exports array of only eleven entries fails here
		// after every other child is registered.
		rankDown=new UIImage();rankDown.name="rankDown";rankDown.init(arr[11].obj);registChild(rankDown);
	}
}
/// <summary>
/// activityInfoItemEscapeCommon组件
/// </summary>
public class UIElement_activityInfoItemEscapeCommon:UIElement
{
	/// <summary>
	/// The five fields map to slots 0 to 4. Here boxReward is a plain UIObject, and its image is
	/// wrapped separately as boxRewardImg.
	/// </summary>
	public UIImageLoader icon;
	public UIText numText;
	public UIObject boxReward;
	public UIImage boxRewardImg;
	public UIObject fail;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
		numText=new UIText();numText.name="numText";numText.init(arr[1].obj);registChild(numText);
		boxReward=new UIObject();boxReward.name="boxReward";boxReward.init(arr[2].obj);registChild(boxReward);
		// boxRewardImg is its own slot, 3, and is registered as a direct child of this element
		// rather than of boxReward.
		boxRewardImg=new UIImage();boxRewardImg.name="boxRewardImg";boxRewardImg.init(arr[3].obj);registChild(boxRewardImg);
		fail=new UIObject();fail.name="fail";fail.init(arr[4].obj);registChild(fail);
	}
}
/// <summary>
/// activityInfoItemKiteCommon组件
/// </summary>
public class UIElement_activityInfoItemKiteCommon:UIElement
{
	/// <summary>
	/// The thirteen fields map to slots 0 to 12 in declaration order.
	/// </summary>
	public UIImageLoader icon;
	public UIObject Items;
	public UIImageLoader item1;
	public UIImageLoader item3;
	public UIImageLoader item2;
	public UIObject itemParent1;
	public UIObject itemParent2;
	public UIObject itemParent3;
	public UIObject itemFail1;
	public UIObject itemFail2;
	public UIObject itemFail3;
	public UISlider Slider_progress;
	public UIObject effect;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
		Items=new UIObject();Items.name="Items";Items.init(arr[1].obj);registChild(Items);
		item1=new UIImageLoader();item1.name="item1";item1.init(arr[2].obj);registChild(item1);
		// item3 is bound to slot 3 and item2 to slot 4, so the digit in these names does not
		// follow slot order. itemParentN and itemFailN do run in order, at slots 5 to 7 and 8 to
		// 10.
		item3=new UIImageLoader();item3.name="item3";item3.init(arr[3].obj);registChild(item3);
		item2=new UIImageLoader();item2.name="item2";item2.init(arr[4].obj);registChild(item2);
		itemParent1=new UIObject();itemParent1.name="itemParent1";itemParent1.init(arr[5].obj);registChild(itemParent1);
		itemParent2=new UIObject();itemParent2.name="itemParent2";itemParent2.init(arr[6].obj);registChild(itemParent2);
		itemParent3=new UIObject();itemParent3.name="itemParent3";itemParent3.init(arr[7].obj);registChild(itemParent3);
		itemFail1=new UIObject();itemFail1.name="itemFail1";itemFail1.init(arr[8].obj);registChild(itemFail1);
		itemFail2=new UIObject();itemFail2.name="itemFail2";itemFail2.init(arr[9].obj);registChild(itemFail2);
		itemFail3=new UIObject();itemFail3.name="itemFail3";itemFail3.init(arr[10].obj);registChild(itemFail3);
		// The progress slider is wrapped as UISlider at slot 11. The effect object after it takes
		// the final slot, 12.
		Slider_progress=new UISlider();Slider_progress.name="Slider_progress";Slider_progress.init(arr[11].obj);registChild(Slider_progress);
		effect=new UIObject();effect.name="effect";effect.init(arr[12].obj);registChild(effect);
	}
}
/// <summary>
/// activityInfoItemMonopolyCommon组件
/// </summary>
public class UIElement_activityInfoItemMonopolyCommon:UIElement
{
	/// <summary>
	/// The eight fields map to slots 0 to 7. Here rank is a UIObject, with its label bound
	/// separately as rankText in the next slot.
	/// </summary>
	public UIImageLoader icon;
	public UIText numText;
	public UIImageLoader scoreIcon;
	public UIObject rank;
	public UIText rankText;
	public UIImage doubleImg;
	public UIImage rankDown;
	public UIObject Effect_bet;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
		numText=new UIText();numText.name="numText";numText.init(arr[1].obj);registChild(numText);
		scoreIcon=new UIImageLoader();scoreIcon.name="scoreIcon";scoreIcon.init(arr[2].obj);registChild(scoreIcon);
		// rank at slot 3 and rankText at slot 4 are separate wrappers, both registered directly on
		// this element.
		rank=new UIObject();rank.name="rank";rank.init(arr[3].obj);registChild(rank);
		rankText=new UIText();rankText.name="rankText";rankText.init(arr[4].obj);registChild(rankText);
		doubleImg=new UIImage();doubleImg.name="doubleImg";doubleImg.init(arr[5].obj);registChild(doubleImg);
		rankDown=new UIImage();rankDown.name="rankDown";rankDown.init(arr[6].obj);registChild(rankDown);
		Effect_bet=new UIObject();Effect_bet.name="Effect_bet";Effect_bet.init(arr[7].obj);registChild(Effect_bet);
	}
}
/// <summary>
/// activityInfoItemPKCommon组件
/// </summary>
public class UIElement_activityInfoItemPKCommon:UIElement
{
	/// <summary>
	/// The twelve fields map to slots 0 to 11. The right side comes before the left for the roots
	/// (slots 2 and 3) and the icons (slots 4 and 6). Each side's king image follows its icon.
	/// </summary>
	public UIText leftCount;
	public UIText rightCount;
	public UIObject rightRoot;
	public UIObject leftRoot;
	public UIImageLoader rightIcon;
	public UIImage rightking;
	public UIImageLoader leftIcon;
	public UIImage leftking;
	public UIImage rightAnim;
	public UIText time;
	public UIObject Slider;
	public UIButton btn;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		leftCount=new UIText();leftCount.name="leftCount";leftCount.init(arr[0].obj);registChild(leftCount);
		rightCount=new UIText();rightCount.name="rightCount";rightCount.init(arr[1].obj);registChild(rightCount);
		rightRoot=new UIObject();rightRoot.name="rightRoot";rightRoot.init(arr[2].obj);registChild(rightRoot);
		leftRoot=new UIObject();leftRoot.name="leftRoot";leftRoot.init(arr[3].obj);registChild(leftRoot);
		rightIcon=new UIImageLoader();rightIcon.name="rightIcon";rightIcon.init(arr[4].obj);registChild(rightIcon);
		rightking=new UIImage();rightking.name="rightking";rightking.init(arr[5].obj);registChild(rightking);
		leftIcon=new UIImageLoader();leftIcon.name="leftIcon";leftIcon.init(arr[6].obj);registChild(leftIcon);
		leftking=new UIImage();leftking.name="leftking";leftking.init(arr[7].obj);registChild(leftking);
		// rightAnim at slot 8 has no left counterpart among these fields.
		rightAnim=new UIImage();rightAnim.name="rightAnim";rightAnim.init(arr[8].obj);registChild(rightAnim);
		time=new UIText();time.name="time";time.init(arr[9].obj);registChild(time);
		// Slider here is wrapped as a plain UIObject, unlike Slider_progress in the Kite and
		// WinningCard elements, which use UISlider.
		Slider=new UIObject();Slider.name="Slider";Slider.init(arr[10].obj);registChild(Slider);
		btn=new UIButton();btn.name="btn";btn.init(arr[11].obj);registChild(btn);
	}
}
/// <summary>
/// activityInfoItemStarAddCommon组件
/// </summary>
public class UIElement_activityInfoItemStarAddCommon:UIElement
{
	/// <summary>
	/// The ten fields map to slots 0 to 9. Here rankText at slot 4 comes before rank at slot 5, the
	/// reverse of the Monopoly element.
	/// </summary>
	public UIImageLoader icon;
	public UISlider slider;
	public UIText scoreText;
	public UIImageLoader scoreIcon;
	public UIText rankText;
	public UIObject rank;
	public UIObject sliderCom;
	public UIButton boxReward;
	public UIImage rankDown;
	public UIObject box;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
		slider=new UISlider();slider.name="slider";slider.init(arr[1].obj);registChild(slider);
		scoreText=new UIText();scoreText.name="scoreText";scoreText.init(arr[2].obj);registChild(scoreText);
		scoreIcon=new UIImageLoader();scoreIcon.name="scoreIcon";scoreIcon.init(arr[3].obj);registChild(scoreIcon);
		rankText=new UIText();rankText.name="rankText";rankText.init(arr[4].obj);registChild(rankText);
		rank=new UIObject();rank.name="rank";rank.init(arr[5].obj);registChild(rank);
		sliderCom=new UIObject();sliderCom.name="sliderCom";sliderCom.init(arr[6].obj);registChild(sliderCom);
		// boxReward is wrapped as a UIButton here, whereas the Emigrated and Escape elements wrap
		// their boxReward as a UIObject.
		boxReward=new UIButton();boxReward.name="boxReward";boxReward.init(arr[7].obj);registChild(boxReward);
		rankDown=new UIImage();rankDown.name="rankDown";rankDown.init(arr[8].obj);registChild(rankDown);
		box=new UIObject();box.name="box";box.init(arr[9].obj);registChild(box);
	}
}
/// <summary>
/// activityInfoItemTreasureHuntCommon组件
/// </summary>
public class UIElement_activityInfoItemTreasureHuntCommon:UIElement
{
	/// <summary>
	/// The ten fields map to slots 0 to 9. The three buff parts occupy slots 4 to 6, and the item
	/// group occupies slots 7 to 9.
	/// </summary>
	public UIImageLoader icon;
	public UIImage Image_fill;
	public UIText scoreText;
	public UIImageLoader scoreIcon;
	public UIImage treasureHuntBuff;
	public UIText Text_treasureHuntBuff;
	public UIImage Image_treasureHuntBuff;
	public UIObject item;
	public UIImageLoader itemIcon;
	public UIText itemNumText;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
		// Image_fill is a UIImage at slot 1, not a UISlider.
		Image_fill=new UIImage();Image_fill.name="Image_fill";Image_fill.init(arr[1].obj);registChild(Image_fill);
		scoreText=new UIText();scoreText.name="scoreText";scoreText.init(arr[2].obj);registChild(scoreText);
		scoreIcon=new UIImageLoader();scoreIcon.name="scoreIcon";scoreIcon.init(arr[3].obj);registChild(scoreIcon);
		treasureHuntBuff=new UIImage();treasureHuntBuff.name="treasureHuntBuff";treasureHuntBuff.init(arr[4].obj);registChild(treasureHuntBuff);
		Text_treasureHuntBuff=new UIText();Text_treasureHuntBuff.name="Text_treasureHuntBuff";Text_treasureHuntBuff.init(arr[5].obj);registChild(Text_treasureHuntBuff);
		Image_treasureHuntBuff=new UIImage();Image_treasureHuntBuff.name="Image_treasureHuntBuff";Image_treasureHuntBuff.init(arr[6].obj);registChild(Image_treasureHuntBuff);
		// item at slot 7 is registered separately from its icon and count at slots 8 and 9. All
		// three are direct children of this element.
		item=new UIObject();item.name="item";item.init(arr[7].obj);registChild(item);
		itemIcon=new UIImageLoader();itemIcon.name="itemIcon";itemIcon.init(arr[8].obj);registChild(itemIcon);
		itemNumText=new UIText();itemNumText.name="itemNumText";itemNumText.init(arr[9].obj);registChild(itemNumText);
	}
}
/// <summary>
/// activityInfoItemWinningCardCommon组件
/// </summary>
public class UIElement_activityInfoItemWinningCardCommon:UIElement
{
	/// <summary>
	/// The six fields map to slots 0 to 5. The progress slider at slot 1 and its text at slot 3 are
	/// bound as separate children.
	/// </summary>
	public UIImageLoader icon;
	public UISlider Slider_progress;
	public UIObject effect;
	public UIText Text_progress;
	public UIObject itemFail;
	public UIObject flyEffect;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		icon=new UIImageLoader();icon.name="icon";icon.init(arr[0].obj);registChild(icon);
		Slider_progress=new UISlider();Slider_progress.name="Slider_progress";Slider_progress.init(arr[1].obj);registChild(Slider_progress);
		effect=new UIObject();effect.name="effect";effect.init(arr[2].obj);registChild(effect);
		Text_progress=new UIText();Text_progress.name="Text_progress";Text_progress.init(arr[3].obj);registChild(Text_progress);
		itemFail=new UIObject();itemFail.name="itemFail";itemFail.init(arr[4].obj);registChild(itemFail);
		flyEffect=new UIObject();flyEffect.name="flyEffect";flyEffect.init(arr[5].obj);registChild(flyEffect);
	}
}
/// <summary>
/// activityInfoListView组件
/// </summary>
public class UIElement_activityInfoListView:UIElement
{
	/// <summary>
	/// The four fields map to slots 0 to 3.
	/// </summary>
	public UIObject list;
	public UIObject Content;
	public UIElement_activityInfoItem activityInfoItem;
	public UIImage Viewport;
	public override void init(GameObject obj)
	{
		base.init(obj);
		var arr=obj.transform.GetComponent<UIElementComponent>().exports;
		list=new UIObject();list.name="list";list.init(arr[0].obj);registChild(list);
		Content=new UIObject();Content.name="Content";Content.init(arr[1].obj);registChild(Content);
		// This slot is wrapped by the UIElement_activityInfoItem element type instead of a basic
		// wrapper. It is named, initialized on the slot-2 object and registered in the same way as
		// the other slots. Whatever that type's init needs from its object must therefore be
		// present on the slot-2 object.
		activityInfoItem=new UIElement_activityInfoItem();activityInfoItem.name="activityInfoItem";activityInfoItem.init(arr[2].obj);registChild(activityInfoItem);
		// Viewport is bound last, at slot 3, after the nested item element's init has already run.
		Viewport=new UIImage();Viewport.name="Viewport";Viewport.init(arr[3].obj);registChild(Viewport);
	}
}
