/// <summary>
/// Wires 39 exported objects of a prefab, slots 0 to 38, into typed public fields so other code can
/// drive the item's parts without searching the hierarchy. init first runs the base init, then
/// fetches the exports array from the UIElementComponent on the same GameObject. Slot by slot, it
/// creates a wrapper, sets its name, initialises it on that slot's object and passes it to
/// registChild. Besides plain UIObject it uses UIButton, UIImage, UIText and one UISkeletonGraphic.
/// Fields are bound strictly by slot index, so the prefab's export order and this code must change
/// together.
/// </summary>
public class UIElement_newTownTipsItem:ShineEngine.UIElement
{
	public ShineEngine.UIObject root;
	public ShineEngine.UIObject top;
	public ShineEngine.UIObject reward;
	public ShineEngine.UIButton Button_reward;
	public ShineEngine.UIImage Image_rewardBg1;
	public ShineEngine.UIImage Image_rewardBg2;
	public ShineEngine.UIImage Image_rewardGold;
	public ShineEngine.UIText Text_rewardGold;
	public ShineEngine.UIObject rewardTime;
	public ShineEngine.UIText Text_rewardTime;
	public ShineEngine.UIObject center;
	public ShineEngine.UIObject bottom;
	public ShineEngine.UIObject Layout_reward1;
	public ShineEngine.UIObject Layout_reward2;
	public ShineEngine.UIObject Layout_reward3Stage;
	public ShineEngine.UIButton locked;
	public ShineEngine.UIImage Image_bg;
	public ShineEngine.UIText Text_lockLevel;
	public ShineEngine.UIText Text_lockLevelNum;
	public ShineEngine.UIImage Image_lockDay;
	public ShineEngine.UIText Text_lockDayNum;
	public ShineEngine.UIButton unlock;
	public ShineEngine.UIObject Layout_unlock;
	public ShineEngine.UIObject unlockCost;
	public ShineEngine.UIImage Image_unlockCostGold;
	public ShineEngine.UIImage Image_unlockCostStar;
	public ShineEngine.UIText Text_unlockCost;
	public ShineEngine.UIText Text_unlock;
	public ShineEngine.UIObject lottery;
	public ShineEngine.UIObject complete;
	public ShineEngine.UIObject gotCoin;
	public ShineEngine.UIObject upCoin;
	public ShineEngine.UIObject unlockScale;
	public ShineEngine.UIObject coinLottery;
	public ShineEngine.UIObject Anchor_coinLottery;
	public ShineEngine.UISkeletonGraphic Spine_coinLottery;
	public ShineEngine.UIObject lotteryResult;
	public ShineEngine.UIObject lotteryResult2;
	public ShineEngine.UIObject lotteryResult3;
	
	public override void init(UnityEngine.GameObject obj)
	{
	base.init(obj);
	
	// If the GameObject has no UIElementComponent, GetComponent returns null and the exports read
	// throws; if exports holds fewer than 39 entries, the first missing slot throws
	// IndexOutOfRangeException and every field after it stays unset.
	ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
	
	// Slot 0 is root; like every block below, the wrapper is named before its init call and
	// registered only after init returns.
	root=new ShineEngine.UIObject();
	root.name= "root";
	root.init(infos[0].obj);
	registChild(root);
	
	top=new ShineEngine.UIObject();
	top.name= "top";
	top.init(infos[1].obj);
	registChild(top);
	
	reward=new ShineEngine.UIObject();
	reward.name= "reward";
	reward.init(infos[2].obj);
	registChild(reward);
	
	// Button_reward is the first UIButton; locked at slot 15 and unlock at slot 21 are the others,
	// so three parts here take the button wrapper.
	Button_reward=new ShineEngine.UIButton();
	Button_reward.name= "Button_reward";
	Button_reward.init(infos[3].obj);
	registChild(Button_reward);
	
	Image_rewardBg1=new ShineEngine.UIImage();
	Image_rewardBg1.name= "Image_rewardBg1";
	Image_rewardBg1.init(infos[4].obj);
	registChild(Image_rewardBg1);
	
	Image_rewardBg2=new ShineEngine.UIImage();
	Image_rewardBg2.name= "Image_rewardBg2";
	Image_rewardBg2.init(infos[5].obj);
	registChild(Image_rewardBg2);
	
	Image_rewardGold=new ShineEngine.UIImage();
	Image_rewardGold.name= "Image_rewardGold";
	Image_rewardGold.init(infos[6].obj);
	registChild(Image_rewardGold);
	
	Text_rewardGold=new ShineEngine.UIText();
	Text_rewardGold.name= "Text_rewardGold";
	Text_rewardGold.init(infos[7].obj);
	registChild(Text_rewardGold);
	
	rewardTime=new ShineEngine.UIObject();
	rewardTime.name= "rewardTime";
	rewardTime.init(infos[8].obj);
	registChild(rewardTime);
	
	Text_rewardTime=new ShineEngine.UIText();
	Text_rewardTime.name= "Text_rewardTime";
	Text_rewardTime.init(infos[9].obj);
	registChild(Text_rewardTime);
	
	center=new ShineEngine.UIObject();
	center.name= "center";
	center.init(infos[10].obj);
	registChild(center);
	
	bottom=new ShineEngine.UIObject();
	bottom.name= "bottom";
	bottom.init(infos[11].obj);
	registChild(bottom);
	
	// Layout_reward1, Layout_reward2 and Layout_reward3Stage take slots 12 to 14 in that order.
	Layout_reward1=new ShineEngine.UIObject();
	Layout_reward1.name= "Layout_reward1";
	Layout_reward1.init(infos[12].obj);
	registChild(Layout_reward1);
	
	Layout_reward2=new ShineEngine.UIObject();
	Layout_reward2.name= "Layout_reward2";
	Layout_reward2.init(infos[13].obj);
	registChild(Layout_reward2);
	
	Layout_reward3Stage=new ShineEngine.UIObject();
	Layout_reward3Stage.name= "Layout_reward3Stage";
	Layout_reward3Stage.init(infos[14].obj);
	registChild(Layout_reward3Stage);
	
	// The wrapper type comes from the field declaration, so locked is built as a UIButton
	// regardless of what its name suggests.
	locked=new ShineEngine.UIButton();
	locked.name= "locked";
	locked.init(infos[15].obj);
	registChild(locked);
	
	Image_bg=new ShineEngine.UIImage();
	Image_bg.name= "Image_bg";
	Image_bg.init(infos[16].obj);
	registChild(Image_bg);
	
	Text_lockLevel=new ShineEngine.UIText();
	Text_lockLevel.name= "Text_lockLevel";
	Text_lockLevel.init(infos[17].obj);
	registChild(Text_lockLevel);
	
	Text_lockLevelNum=new ShineEngine.UIText();
	Text_lockLevelNum.name= "Text_lockLevelNum";
	Text_lockLevelNum.init(infos[18].obj);
	registChild(Text_lockLevelNum);
	
	Image_lockDay=new ShineEngine.UIImage();
	Image_lockDay.name= "Image_lockDay";
	Image_lockDay.init(infos[19].obj);
	registChild(Image_lockDay);
	
	Text_lockDayNum=new ShineEngine.UIText();
	Text_lockDayNum.name= "Text_lockDayNum";
	Text_lockDayNum.init(infos[20].obj);
	registChild(Text_lockDayNum);
	
	unlock=new ShineEngine.UIButton();
	unlock.name= "unlock";
	unlock.init(infos[21].obj);
	registChild(unlock);
	
	Layout_unlock=new ShineEngine.UIObject();
	Layout_unlock.name= "Layout_unlock";
	Layout_unlock.init(infos[22].obj);
	registChild(Layout_unlock);
	
	unlockCost=new ShineEngine.UIObject();
	unlockCost.name= "unlockCost";
	unlockCost.init(infos[23].obj);
	registChild(unlockCost);
	
	// The gold and star cost images sit in adjacent slots 24 and 25, just ahead of Text_unlockCost
	// in slot 26.
	Image_unlockCostGold=new ShineEngine.UIImage();
	Image_unlockCostGold.name= "Image_unlockCostGold";
	Image_unlockCostGold.init(infos[24].obj);
	registChild(Image_unlockCostGold);
	
	Image_unlockCostStar=new ShineEngine.UIImage();
	Image_unlockCostStar.name= "Image_unlockCostStar";
	Image_unlockCostStar.init(infos[25].obj);
	registChild(Image_unlockCostStar);
	
	Text_unlockCost=new ShineEngine.UIText();
	Text_unlockCost.name= "Text_unlockCost";
	Text_unlockCost.init(infos[26].obj);
	registChild(Text_unlockCost);
	
	Text_unlock=new ShineEngine.UIText();
	Text_unlock.name= "Text_unlock";
	Text_unlock.init(infos[27].obj);
	registChild(Text_unlock);
	
	lottery=new ShineEngine.UIObject();
	lottery.name= "lottery";
	lottery.init(infos[28].obj);
	registChild(lottery);
	
	complete=new ShineEngine.UIObject();
	complete.name= "complete";
	complete.init(infos[29].obj);
	registChild(complete);
	
	gotCoin=new ShineEngine.UIObject();
	gotCoin.name= "gotCoin";
	gotCoin.init(infos[30].obj);
	registChild(gotCoin);
	
	upCoin=new ShineEngine.UIObject();
	upCoin.name= "upCoin";
	upCoin.init(infos[31].obj);
	registChild(upCoin);
	
	unlockScale=new ShineEngine.UIObject();
	unlockScale.name= "unlockScale";
	unlockScale.init(infos[32].obj);
	registChild(unlockScale);
	
	coinLottery=new ShineEngine.UIObject();
	coinLottery.name= "coinLottery";
	coinLottery.init(infos[33].obj);
	registChild(coinLottery);
	
	Anchor_coinLottery=new ShineEngine.UIObject();
	Anchor_coinLottery.name= "Anchor_coinLottery";
	Anchor_coinLottery.init(infos[34].obj);
	registChild(Anchor_coinLottery);
	
	// Spine_coinLottery at slot 35 is the only UISkeletonGraphic here; if its slot moved, the
	// skeleton wrapper's init would run on a different GameObject.
	Spine_coinLottery=new ShineEngine.UISkeletonGraphic();
	Spine_coinLottery.name= "Spine_coinLottery";
	Spine_coinLottery.init(infos[35].obj);
	registChild(Spine_coinLottery);
	
	lotteryResult=new ShineEngine.UIObject();
	lotteryResult.name= "lotteryResult";
	lotteryResult.init(infos[36].obj);
	registChild(lotteryResult);
	
	lotteryResult2=new ShineEngine.UIObject();
	lotteryResult2.name= "lotteryResult2";
	lotteryResult2.init(infos[37].obj);
	registChild(lotteryResult2);
	
	// lotteryResult, lotteryResult2 and lotteryResult3 fill slots 36 to 38; the last of these
	// closes init.
	lotteryResult3=new ShineEngine.UIObject();
	lotteryResult3.name= "lotteryResult3";
	lotteryResult3.init(infos[38].obj);
	registChild(lotteryResult3);
	
	}
}
