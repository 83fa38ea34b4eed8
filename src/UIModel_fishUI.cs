/*
 * Binds the fishing screen's 42 exported scene objects to typed wrapper fields when the view is
 * initialized. init first runs the base UIModel setup on the root object, then reads the exports
 * array from the root's UIElementComponent. For each field in turn, it creates the wrapper, gives
 * it the field's own name, initializes it on exports[i].obj and registers it as a child. The
 * mapping is purely positional, so the order used here and the export order on the object must
 * stay in step.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 捕鱼(界面)
/// </summary>
public class UIModel_fishUI:UIModel
{
	/// <summary>
	/// Fields are declared in the same order as their export indices, from 0 for Button_close to 41
	/// for newImage, which makes each index in init easy to check against this list.
	/// </summary>
	public UIButton Button_close;
	public UIButton Button_detail;
	public UIObject mask;
	public UIButton picBtn;
	public UIButton rewardEnd;
	public UIButton rewardPack;
	public UIButton dseBtn;
	public UIButton addBtn;
	public UIText dseCount;
	/// <summary>
	/// Typed as UIElement_node_time rather than UIObject, so the init run on it is that element
	/// class's own.
	/// </summary>
	public UIElement_node_time node_time;
	public UIButton playBtn;
	public UIText sldierCount;
	public UISkeletonGraphic rewardFly;
	public UIImage slider;
	public UIImageLoader rat;
	public UIImage resPanel;
	public UIObject resPanelUp;
	public UIElement_fishResItem fishResItem;
	public UIObject resPanelDown;
	public UIImage exchange;
	public UIButton rewardAddPack;
	public UISkeletonGraphic fishmain;
	public UIImage line;
	public UIObject mainUI;
	public UIObject up;
	public UIObject lineP;
	public UIObject hook;
	public UIImage bgMove;
	public UIObject drag;
	public UIObject fishPool;
	public UISkeletonGraphicLoader fishBase;
	public UIImage hookMask;
	public UIText hookMake;
	public UIObject hand;
	public UIButton resPanelBtn;
	public UIObject hookFish;
	public UIImage picBtnRed;
	public UIText leftTime;
	public UIObject newShowUI;
	public UIButton newShowBG;
	public UIElement_fishResItem newShowItem;
	public UIImage newImage;

	public override void init(GameObject obj)
	{
		// Base setup runs on obj before any child wrapper is created or registered.
		base.init(obj);

		// The array is read once and then indexed by position. If the root has no
		// UIElementComponent, the .exports access throws NullReferenceException. If it holds fewer
		// than 42 entries, a later index throws IndexOutOfRangeException, and every field after
		// the failing one stays null.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		// Every block follows the same four steps: construct, set name, init on the exported
		// object, then registChild. The name is set first, so it is already in place while the
		// element initializes and when it is registered.
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);
		Button_detail = new UIButton();
		Button_detail.name = "Button_detail";
		Button_detail.init(exports[1].obj);
		this.registChild(Button_detail);
		mask = new UIObject();
		mask.name = "mask";
		mask.init(exports[2].obj);
		this.registChild(mask);
		picBtn = new UIButton();
		picBtn.name = "picBtn";
		picBtn.init(exports[3].obj);
		this.registChild(picBtn);
		rewardEnd = new UIButton();
		rewardEnd.name = "rewardEnd";
		rewardEnd.init(exports[4].obj);
		this.registChild(rewardEnd);
		rewardPack = new UIButton();
		rewardPack.name = "rewardPack";
		rewardPack.init(exports[5].obj);
		this.registChild(rewardPack);
		dseBtn = new UIButton();
		dseBtn.name = "dseBtn";
		dseBtn.init(exports[6].obj);
		this.registChild(dseBtn);
		addBtn = new UIButton();
		addBtn.name = "addBtn";
		addBtn.init(exports[7].obj);
		this.registChild(addBtn);
		dseCount = new UIText();
		dseCount.name = "dseCount";
		dseCount.init(exports[8].obj);
		this.registChild(dseCount);
		// exports[9] must suit UIElement_node_time, since that type's init is applied to it.
		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(exports[9].obj);
		this.registChild(node_time);
		playBtn = new UIButton();
		playBtn.name = "playBtn";
		playBtn.init(exports[10].obj);
		this.registChild(playBtn);
		sldierCount = new UIText();
		sldierCount.name = "sldierCount";
		sldierCount.init(exports[11].obj);
		this.registChild(sldierCount);
		rewardFly = new UISkeletonGraphic();
		rewardFly.name = "rewardFly";
		rewardFly.init(exports[12].obj);
		this.registChild(rewardFly);
		slider = new UIImage();
		slider.name = "slider";
		slider.init(exports[13].obj);
		this.registChild(slider);
		rat = new UIImageLoader();
		rat.name = "rat";
		rat.init(exports[14].obj);
		this.registChild(rat);
		resPanel = new UIImage();
		resPanel.name = "resPanel";
		resPanel.init(exports[15].obj);
		this.registChild(resPanel);
		resPanelUp = new UIObject();
		resPanelUp.name = "resPanelUp";
		resPanelUp.init(exports[16].obj);
		this.registChild(resPanelUp);
		fishResItem = new UIElement_fishResItem();
		fishResItem.name = "fishResItem";
		fishResItem.init(exports[17].obj);
		this.registChild(fishResItem);
		resPanelDown = new UIObject();
		resPanelDown.name = "resPanelDown";
		resPanelDown.init(exports[18].obj);
		this.registChild(resPanelDown);
		exchange = new UIImage();
		exchange.name = "exchange";
		exchange.init(exports[19].obj);
		this.registChild(exchange);
		rewardAddPack = new UIButton();
		rewardAddPack.name = "rewardAddPack";
		rewardAddPack.init(exports[20].obj);
		this.registChild(rewardAddPack);
		fishmain = new UISkeletonGraphic();
		fishmain.name = "fishmain";
		fishmain.init(exports[21].obj);
		this.registChild(fishmain);
		line = new UIImage();
		line.name = "line";
		line.init(exports[22].obj);
		this.registChild(line);
		mainUI = new UIObject();
		mainUI.name = "mainUI";
		mainUI.init(exports[23].obj);
		this.registChild(mainUI);
		up = new UIObject();
		up.name = "up";
		up.init(exports[24].obj);
		this.registChild(up);
		lineP = new UIObject();
		lineP.name = "lineP";
		lineP.init(exports[25].obj);
		this.registChild(lineP);
		hook = new UIObject();
		hook.name = "hook";
		hook.init(exports[26].obj);
		this.registChild(hook);
		bgMove = new UIImage();
		bgMove.name = "bgMove";
		bgMove.init(exports[27].obj);
		this.registChild(bgMove);
		drag = new UIObject();
		drag.name = "drag";
		drag.init(exports[28].obj);
		this.registChild(drag);
		fishPool = new UIObject();
		fishPool.name = "fishPool";
		fishPool.init(exports[29].obj);
		this.registChild(fishPool);
		fishBase = new UISkeletonGraphicLoader();
		fishBase.name = "fishBase";
		fishBase.init(exports[30].obj);
		this.registChild(fishBase);
		hookMask = new UIImage();
		hookMask.name = "hookMask";
		hookMask.init(exports[31].obj);
		this.registChild(hookMask);
		hookMake = new UIText();
		hookMake.name = "hookMake";
		hookMake.init(exports[32].obj);
		this.registChild(hookMake);
		hand = new UIObject();
		hand.name = "hand";
		hand.init(exports[33].obj);
		this.registChild(hand);
		resPanelBtn = new UIButton();
		resPanelBtn.name = "resPanelBtn";
		resPanelBtn.init(exports[34].obj);
		this.registChild(resPanelBtn);
		hookFish = new UIObject();
		hookFish.name = "hookFish";
		hookFish.init(exports[35].obj);
		this.registChild(hookFish);
		picBtnRed = new UIImage();
		picBtnRed.name = "picBtnRed";
		picBtnRed.init(exports[36].obj);
		this.registChild(picBtnRed);
		leftTime = new UIText();
		leftTime.name = "leftTime";
		leftTime.init(exports[37].obj);
		this.registChild(leftTime);
		newShowUI = new UIObject();
		newShowUI.name = "newShowUI";
		newShowUI.init(exports[38].obj);
		this.registChild(newShowUI);
		newShowBG = new UIButton();
		newShowBG.name = "newShowBG";
		newShowBG.init(exports[39].obj);
		this.registChild(newShowBG);
		// This is a second UIElement_fishResItem instance, bound to exports[40] and separate from
		// fishResItem at index 17.
		newShowItem = new UIElement_fishResItem();
		newShowItem.name = "newShowItem";
		newShowItem.init(exports[40].obj);
		this.registChild(newShowItem);
		// This is the last export, at index 41. A new export must take index 42 and be appended
		// after this block, or every later index shifts.
		newImage = new UIImage();
		newImage.name = "newImage";
		newImage.init(exports[41].obj);
		this.registChild(newImage);

	}
}
