/*
 * Binds a prefab's exported UI nodes to typed fields for a panel. init reads the
 * UIElementComponent export list on the given GameObject and, in a fixed order, creates each
 * wrapper, names it, initialises it on the node at its index and registers it as a child. Every
 * field stays null until init has run. The export list must hold at least fourteen entries in
 * exactly this order, or the indexed reads throw.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// GENERATE EXPORT BEGIN
/// GENERATE BY ShinePlugin

public class UIModel_cycleGiftUI:UIModel
{
	/// <summary>
	/// Only init fills these fields, and their declaration order matches export indices 0 to 13
	/// below.
	/// </summary>
	public UIButton btnClose;
	public UIButton btnBuy;
	public UIText txtCD;
	public UIRawImageLoader imgItem;
	public UIImage imgCost;
	public UIText txtCostNum;
	public UIObject imgCD;
	public UIObject oneReward;
	public UIText discount;
	public UIImage discountImg;
	public UIObject moreReward;
	public UIElement_cycleItem cycleItem0;
	public UIElement_cycleItem cycleItem1;
	public UIElement_cycleItem cycleItem2;

	public override void init(GameObject obj)
	{
		// The base model is initialised on obj before any child is bound.
		base.init(obj);
		ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;

		btnClose=new UIButton();
		btnClose.name="btnClose";
		btnClose.init(infos[0].obj);
		registChild(btnClose);

		btnBuy=new UIButton();
		btnBuy.name="btnBuy";
		btnBuy.init(infos[1].obj);
		registChild(btnBuy);

		txtCD=new UIText();
		txtCD.name="txtCD";
		txtCD.init(infos[2].obj);
		registChild(txtCD);

		imgItem=new UIRawImageLoader();
		imgItem.name="imgItem";
		imgItem.init(infos[3].obj);
		registChild(imgItem);

		imgCost=new UIImage();
		imgCost.name="imgCost";
		imgCost.init(infos[4].obj);
		registChild(imgCost);

		txtCostNum=new UIText();
		txtCostNum.name="txtCostNum";
		txtCostNum.init(infos[5].obj);
		registChild(txtCostNum);

		imgCD=new UIObject();
		imgCD.name="imgCD";
		imgCD.init(infos[6].obj);
		registChild(imgCD);

		oneReward=new UIObject();
		oneReward.name="oneReward";
		oneReward.init(infos[7].obj);
		registChild(oneReward);

		discount=new UIText();
		discount.name="discount";
		discount.init(infos[8].obj);
		registChild(discount);

		discountImg=new UIImage();
		discountImg.name="discountImg";
		discountImg.init(infos[9].obj);
		registChild(discountImg);

		moreReward=new UIObject();
		moreReward.name="moreReward";
		moreReward.init(infos[10].obj);
		registChild(moreReward);

		// Three UIElement_cycleItem slots take export indices 11, 12 and 13; reordering the prefab
		// exports would bind them to the wrong nodes.
		cycleItem0=new UIElement_cycleItem();
		cycleItem0.name="cycleItem0";
		cycleItem0.init(infos[11].obj);
		registChild(cycleItem0);

		cycleItem1=new UIElement_cycleItem();
		cycleItem1.name="cycleItem1";
		cycleItem1.init(infos[12].obj);
		registChild(cycleItem1);

		cycleItem2=new UIElement_cycleItem();
		cycleItem2.name="cycleItem2";
		cycleItem2.init(infos[13].obj);
		registChild(cycleItem2);

	}
}
/// GENERATE EXPORT END
