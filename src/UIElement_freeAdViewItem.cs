/*
 * Builds a view item's children from thirteen exported objects, each taken by fixed index, named,
 * initialised and registered as a child. Among them are a scroll view of free-ad items and a
 * nested itemCommon3 element; the rest are plain objects, texts and buttons. The scroll view gets
 * its item factory before its own init, so the factory is already set when init runs on slot 5.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class UIElement_freeAdViewItem : UIElement
{
	public UIObject left;
	public UIText title_txt;
	public UIButton moreBtn;
	public UIButton helpBtn;
	public UIObject rightTitle;
	public UISScrollView<UIElement_freeAdItem> viewList;
	public UIText rightTitleText;
	public UIElement_itemCommon3 itemCommon;
	public UIButton getBtn;
	public UIText getText;
	public UIText efficientText;
	public UIObject gold;
	public UIText after_gold;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		// Slots 0 to 12 are read, so the exports array must hold at least thirteen entries in the
		// order used below.
		ElementInfo[] a=obj.transform.GetComponent<UIElementComponent>().exports;
		
		left=new UIObject();
		left.name="left";
		left.init(a[0].obj);
		registChild(left);
		title_txt=new UIText();
		title_txt.name="title_txt";
		title_txt.init(a[1].obj);
		registChild(title_txt);
		moreBtn=new UIButton();
		moreBtn.name="moreBtn";
		moreBtn.init(a[2].obj);
		registChild(moreBtn);
		helpBtn=new UIButton();
		helpBtn.name="helpBtn";
		helpBtn.init(a[3].obj);
		registChild(helpBtn);
		rightTitle=new UIObject();
		rightTitle.name="rightTitle";
		rightTitle.init(a[4].obj);
		registChild(rightTitle);
		viewList=new UISScrollView<UIElement_freeAdItem>();
		// The lambda returns a new UIElement_freeAdItem on each call, so list entries never share
		// an instance.
		viewList.setCreateFunc(()=>
		{
			return new UIElement_freeAdItem();
		});
		viewList.name="viewList";
		viewList.init(a[5].obj);
		registChild(viewList);
		// Slot 6 comes right after the scroll view at slot 5. Inserting or removing an export
		// shifts every later index, up to after_gold at slot 12.
		rightTitleText=new UIText();
		rightTitleText.name="rightTitleText";
		rightTitleText.init(a[6].obj);
		registChild(rightTitleText);
		itemCommon=new UIElement_itemCommon3();
		itemCommon.name="itemCommon";
		itemCommon.init(a[7].obj);
		registChild(itemCommon);
		getBtn=new UIButton();
		getBtn.name="getBtn";
		getBtn.init(a[8].obj);
		registChild(getBtn);
		getText=new UIText();
		getText.name="getText";
		getText.init(a[9].obj);
		registChild(getText);
		efficientText=new UIText();
		efficientText.name="efficientText";
		efficientText.init(a[10].obj);
		registChild(efficientText);
		gold=new UIObject();
		gold.name="gold";
		gold.init(a[11].obj);
		registChild(gold);
		after_gold=new UIText();
		after_gold.name="after_gold";
		after_gold.init(a[12].obj);
		registChild(after_gold);
	}
}
