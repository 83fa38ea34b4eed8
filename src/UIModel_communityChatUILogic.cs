/*
 * Builds the view layer for a chat panel by binding every public field to a GameObject exported
 * from the panel's prefab. init reads the export array from the UIElementComponent on the root
 * object. For each slot in turn it creates the matching wrapper, names it, initialises it on that
 * GameObject and registers it as a child of this model. Field order follows export indices 0 to
 * 33, so the prefab's export list and this code must change together. Every field stays null until
 * init has run, so init must be called before any of them is used.
 */
using UnityEngine;using UnityEngine.UI;using System.Collections;using System.Collections.Generic;using ShineEngine;
/// <summary>
/// 社团聊天
/// </summary>
public class UIModel_communityChatUILogic:UIModel
{
	/// <summary>
	/// Each of these fields is filled by init from one export slot: scrollview takes index 0, and
	/// the list runs in declaration order up to InputField at index 33.
	/// </summary>
	public UIObject scrollview;
	public UIButton btn_reqTicks;
	public UIObject ticksTime;
	public UIText ticksTimeText;
	public UIButton btn_reqItem;
	public UIObject itemTime;
	public UIText itemTimeText;
	public UIButton btn_message;
	public UIObject childText;
	public UIObject childLeft;
	public UIObject childRight;
	public UIObject prefabText;
	public UIObject prefabTextRight;
	/// <summary>
	/// Generic scroll view whose items are UIElement_communityChatItem instances produced by the
	/// factory that init attaches.
	/// </summary>
	public UISScrollView<UIElement_communityChatItem> prefabTextScroll;
	public UIText Text_infoName1;
	public UIText Text_infoName2;
	public UIText Text_infoName3;
	public UIText Text_infoName4;
	public UIText Text_infoName5;
	public UIButton prefabTextClose;
	public UIText ticketText;
	public UIText itemText;
	public UIText messageText;
	public UIObject ticketLayout;
	public UIObject itemLayout;
	public UIText endText;
	public UIButton rewardBtn;
	public UIObject rewardRoot;
	public UIObject allSize;
	public UIObject giftSpine;
	public UISkeletonGraphic spine;
	public UIObject coin;
	public UIButton btn_message2;
	public UIInputField InputField;
	public override void init(GameObject obj)
	{
		// The base model is set up first, before any child is registered against it.
		base.init(obj);
		// If the root has no UIElementComponent, GetComponent returns null and this line throws.
		// If the exports array has fewer than 34 entries, IndexOutOfRangeException is thrown at
		// the first missing slot, and every later field stays null.
		ElementInfo[] arr=obj.transform.GetComponent<UIElementComponent>().exports;
		scrollview=new UIObject();
		scrollview.name="scrollview";
		scrollview.init(arr[0].obj);
		registChild(scrollview);
		btn_reqTicks=new UIButton();
		btn_reqTicks.name="btn_reqTicks";
		btn_reqTicks.init(arr[1].obj);
		registChild(btn_reqTicks);
		ticksTime=new UIObject();
		ticksTime.name="ticksTime";
		ticksTime.init(arr[2].obj);
		registChild(ticksTime);
		ticksTimeText=new UIText();
		ticksTimeText.name="ticksTimeText";
		ticksTimeText.init(arr[3].obj);
		registChild(ticksTimeText);
		btn_reqItem=new UIButton();
		btn_reqItem.name="btn_reqItem";
		btn_reqItem.init(arr[4].obj);
		registChild(btn_reqItem);
		itemTime=new UIObject();
		itemTime.name="itemTime";
		itemTime.init(arr[5].obj);
		registChild(itemTime);
		itemTimeText=new UIText();
		itemTimeText.name="itemTimeText";
		itemTimeText.init(arr[6].obj);
		registChild(itemTimeText);
		btn_message=new UIButton();
		btn_message.name="btn_message";
		btn_message.init(arr[7].obj);
		registChild(btn_message);
		childText=new UIObject();
		childText.name="childText";
		childText.init(arr[8].obj);
		registChild(childText);
		childLeft=new UIObject();
		childLeft.name="childLeft";
		childLeft.init(arr[9].obj);
		registChild(childLeft);
		childRight=new UIObject();
		childRight.name="childRight";
		childRight.init(arr[10].obj);
		registChild(childRight);
		prefabText=new UIObject();
		prefabText.name="prefabText";
		prefabText.init(arr[11].obj);
		registChild(prefabText);
		prefabTextRight=new UIObject();
		prefabTextRight.name="prefabTextRight";
		prefabTextRight.init(arr[12].obj);
		registChild(prefabTextRight);
		// The item factory is attached before init, so it is already in place when the scroll view
		// initialises on arr[13]. Each call of the factory yields a fresh
		// UIElement_communityChatItem.
		prefabTextScroll=new UISScrollView<UIElement_communityChatItem>();
		prefabTextScroll.setCreateFunc(()=> {return new UIElement_communityChatItem();});
		prefabTextScroll.name="prefabTextScroll";
		prefabTextScroll.init(arr[13].obj);
		registChild(prefabTextScroll);
		// The five Text_infoName texts take consecutive slots 14 to 18, and inserting an export
		// between them shifts every later index.
		Text_infoName1=new UIText();
		Text_infoName1.name="Text_infoName1";
		Text_infoName1.init(arr[14].obj);
		registChild(Text_infoName1);
		Text_infoName2=new UIText();
		Text_infoName2.name="Text_infoName2";
		Text_infoName2.init(arr[15].obj);
		registChild(Text_infoName2);
		Text_infoName3=new UIText();
		Text_infoName3.name="Text_infoName3";
		Text_infoName3.init(arr[16].obj);
		registChild(Text_infoName3);
		Text_infoName4=new UIText();
		Text_infoName4.name="Text_infoName4";
		Text_infoName4.init(arr[17].obj);
		registChild(Text_infoName4);
		Text_infoName5=new UIText();
		Text_infoName5.name="Text_infoName5";
		Text_infoName5.init(arr[18].obj);
		registChild(Text_infoName5);
		prefabTextClose=new UIButton();
		prefabTextClose.name="prefabTextClose";
		prefabTextClose.init(arr[19].obj);
		registChild(prefabTextClose);
		ticketText=new UIText();
		ticketText.name="ticketText";
		ticketText.init(arr[20].obj);
		registChild(ticketText);
		itemText=new UIText();
		itemText.name="itemText";
		itemText.init(arr[21].obj);
		registChild(itemText);
		messageText=new UIText();
		messageText.name="messageText";
		messageText.init(arr[22].obj);
		registChild(messageText);
		ticketLayout=new UIObject();
		ticketLayout.name="ticketLayout";
		ticketLayout.init(arr[23].obj);
		registChild(ticketLayout);
		itemLayout=new UIObject();
		itemLayout.name="itemLayout";
		itemLayout.init(arr[24].obj);
		registChild(itemLayout);
		endText=new UIText();
		endText.name="endText";
		endText.init(arr[25].obj);
		registChild(endText);
		rewardBtn=new UIButton();
		rewardBtn.name="rewardBtn";
		rewardBtn.init(arr[26].obj);
		registChild(rewardBtn);
		rewardRoot=new UIObject();
		rewardRoot.name="rewardRoot";
		rewardRoot.init(arr[27].obj);
		registChild(rewardRoot);
		allSize=new UIObject();
		allSize.name="allSize";
		allSize.init(arr[28].obj);
		registChild(allSize);
		giftSpine=new UIObject();
		giftSpine.name="giftSpine";
		giftSpine.init(arr[29].obj);
		registChild(giftSpine);
		// spine is the only skeleton-graphic wrapper here and is bound to slot 30.
		spine=new UISkeletonGraphic();
		spine.name="spine";
		spine.init(arr[30].obj);
		registChild(spine);
		coin=new UIObject();
		coin.name="coin";
		coin.init(arr[31].obj);
		registChild(coin);
		btn_message2=new UIButton();
		btn_message2.name="btn_message2";
		btn_message2.init(arr[32].obj);
		registChild(btn_message2);
		// InputField uses the last slot, 33, so the exports array needs at least 34 entries.
		InputField=new UIInputField();
		InputField.name="InputField";
		InputField.init(arr[33].obj);
		registChild(InputField);
	}
}
