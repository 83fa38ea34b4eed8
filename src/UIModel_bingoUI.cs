/*
 * Binds the bingo screen to its prefab. init calls base.init first, then takes the ordered exports
 * array from the root's UIElementComponent. It wraps slots 0 through 35 in typed widgets, names
 * each after its field and registers it as a child. The slots cover the header (background, close,
 * timer, currency, help and grand prize button), the spin area, two card elements and a number
 * item, the roll animation and ball item, two choose items, four entry button elements, the stage
 * counter texts and the box animation. Two card items and two choose items share a type, so only
 * the slot index tells each pair apart.
 */
using ShineEngine;
using UnityEngine;
using Spine.Unity;
using Spine;
using DG.Tweening;

/// <summary>
/// (UIModel_bingoUI)
/// </summary>
public class UIModel_bingoUI:UIModel
{
	/** 背景图 */
	public UIRawImage Image_bg;
	public UIButton Button_close;
	/** 时间条 */
	public UIElement_node_time timeRoot;
	/** 货币 */
	public UIElement_commonResourceColumn commonResourceColumn;
	/** 帮助 */
	public UIButton Button_help;
	/** 巨奖界面 */
	public UIButton Button_grand;
	/// <summary>
	/// Slot 6, a plain UIObject. The spin controls in slots 7 to 11 follow it.
	/// </summary>
	public UIObject play;
	/** 转动 */
	public UIButton Button_spin;
	/** 转动文字 */
	public UIText Text_spin;
	/** 转动价格 */
	public UIImageLoader Image_spinCost;
	/** 转动价格 */
	public UIText Text_spinCost;
	/** 自动领取提示 */
	public UIText Text_autoHint;
	/// <summary>
	/// Slot 12. The cards, number item, roll animation, list mask and ball item fill slots 13 to
	/// 18.
	/// </summary>
	public UIObject card;
	/// <summary>
	/// Both card fields share one element type: slot 13 goes to bingoCardItem and slot 14 to
	/// bingoCardItem2.
	/// </summary>
	public UIElement_bingoCardItem bingoCardItem;
	public UIElement_bingoCardItem bingoCardItem2;
	public UIElement_bingoNumItem bingoNumItem;
	/** 转动特效 */
	public UISkeletonGraphic Spine_roll;
	/** 列表遮罩 */
	public UIImage mask_list;
	public UIElement_bingoBallItem bingoBallItem;
	/// <summary>
	/// Slot 19. The two choose items take slots 20 and 21.
	/// </summary>
	public UIObject choose;
	/** 可选项 */
	public UIElement_bingoChooseItem bingoChooseItem;
	public UIElement_bingoChooseItem bingoChooseItem2;
	/** 章节入口按钮组件 */
	public UIElement_enterLevelBtnView enterLevelBtnView;
	/** 指定优惠倒计时 */
	public UIElement_btnActivityShop btnActivityShop;
	/** 金砖礼物弹出按钮 */
	public UIElement_btnGiftShow btnGiftShow;
	/** 碎片兑换商店按钮 */
	public UIElement_debrisExchangeShopBtn debrisExchangeShopBtn;
	/// <summary>
	/// Slot 26. The stage button and the three stage texts take slots 27 to 30.
	/// </summary>
	public UIObject stage;
	/** 详情 */
	public UIButton Button_gift;
	/** 成就名字 */
	public UIText Text_stage;
	/** 当前红花个数 */
	public UIText Text_currentIndex;
	/** 红花总数量 */
	public UIText Text_totalIndex;
	/// <summary>
	/// Slot 31. The box group (mask, container, Spine loader and effect) takes slots 32 to 35.
	/// </summary>
	public UIObject stageCards;
	/** 盖板遮罩 */
	public UIImage boxMask;
	public UIObject box;
	/// <summary>
	/// A loader type, unlike Spine_roll, which is a UISkeletonGraphic. Both are bound the same way
	/// in init.
	/// </summary>
	public UISkeletonGraphicLoader Spine_box;
	/** 星星动效 */
	public UIObject Effect_box;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The array must hold at least 36 entries, since the last read is index 35. A shorter one
		// throws IndexOutOfRangeException partway through, after the earlier children are already
		// registered.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;

		Image_bg=new UIRawImage();
		Image_bg.name="Image_bg";
		Image_bg.init(exports[0].obj);
		registChild(Image_bg);

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[1].obj);
		registChild(Button_close);

		timeRoot=new UIElement_node_time();
		timeRoot.name="timeRoot";
		timeRoot.init(exports[2].obj);
		registChild(timeRoot);

		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exports[3].obj);
		registChild(commonResourceColumn);

		Button_help=new UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[4].obj);
		registChild(Button_help);

		Button_grand=new UIButton();
		Button_grand.name="Button_grand";
		Button_grand.init(exports[5].obj);
		registChild(Button_grand);

		play=new UIObject();
		play.name="play";
		play.init(exports[6].obj);
		registChild(play);

		Button_spin=new UIButton();
		Button_spin.name="Button_spin";
		Button_spin.init(exports[7].obj);
		registChild(Button_spin);

		Text_spin=new UIText();
		Text_spin.name="Text_spin";
		Text_spin.init(exports[8].obj);
		registChild(Text_spin);

		// Slot 9 uses a UIImageLoader rather than a UIImage. Slot 10 is the matching text.
		Image_spinCost=new UIImageLoader();
		Image_spinCost.name="Image_spinCost";
		Image_spinCost.init(exports[9].obj);
		registChild(Image_spinCost);

		Text_spinCost=new UIText();
		Text_spinCost.name="Text_spinCost";
		Text_spinCost.init(exports[10].obj);
		registChild(Text_spinCost);

		Text_autoHint=new UIText();
		Text_autoHint.name="Text_autoHint";
		Text_autoHint.init(exports[11].obj);
		registChild(Text_autoHint);

		card=new UIObject();
		card.name="card";
		card.init(exports[12].obj);
		registChild(card);

		bingoCardItem=new UIElement_bingoCardItem();
		bingoCardItem.name="bingoCardItem";
		bingoCardItem.init(exports[13].obj);
		registChild(bingoCardItem);

		// This has the same type as the previous card, so only the index and the name separate the
		// two. Swapping indices 13 and 14 would swap the cards with no error.
		bingoCardItem2=new UIElement_bingoCardItem();
		bingoCardItem2.name="bingoCardItem2";
		bingoCardItem2.init(exports[14].obj);
		registChild(bingoCardItem2);

		bingoNumItem=new UIElement_bingoNumItem();
		bingoNumItem.name="bingoNumItem";
		bingoNumItem.init(exports[15].obj);
		registChild(bingoNumItem);

		Spine_roll=new UISkeletonGraphic();
		Spine_roll.name="Spine_roll";
		Spine_roll.init(exports[16].obj);
		registChild(Spine_roll);

		mask_list=new UIImage();
		mask_list.name="mask_list";
		mask_list.init(exports[17].obj);
		registChild(mask_list);

		bingoBallItem=new UIElement_bingoBallItem();
		bingoBallItem.name="bingoBallItem";
		bingoBallItem.init(exports[18].obj);
		registChild(bingoBallItem);

		choose=new UIObject();
		choose.name="choose";
		choose.init(exports[19].obj);
		registChild(choose);

		bingoChooseItem=new UIElement_bingoChooseItem();
		bingoChooseItem.name="bingoChooseItem";
		bingoChooseItem.init(exports[20].obj);
		registChild(bingoChooseItem);

		// A second instance of the choose item type, bound to slot 21.
		bingoChooseItem2=new UIElement_bingoChooseItem();
		bingoChooseItem2.name="bingoChooseItem2";
		bingoChooseItem2.init(exports[21].obj);
		registChild(bingoChooseItem2);

		// Slots 22 to 25 are four separate button elements, each of its own type.
		enterLevelBtnView=new UIElement_enterLevelBtnView();
		enterLevelBtnView.name="enterLevelBtnView";
		enterLevelBtnView.init(exports[22].obj);
		registChild(enterLevelBtnView);

		btnActivityShop=new UIElement_btnActivityShop();
		btnActivityShop.name="btnActivityShop";
		btnActivityShop.init(exports[23].obj);
		registChild(btnActivityShop);

		btnGiftShow=new UIElement_btnGiftShow();
		btnGiftShow.name="btnGiftShow";
		btnGiftShow.init(exports[24].obj);
		registChild(btnGiftShow);

		debrisExchangeShopBtn=new UIElement_debrisExchangeShopBtn();
		debrisExchangeShopBtn.name="debrisExchangeShopBtn";
		debrisExchangeShopBtn.init(exports[25].obj);
		registChild(debrisExchangeShopBtn);

		stage=new UIObject();
		stage.name="stage";
		stage.init(exports[26].obj);
		registChild(stage);

		Button_gift=new UIButton();
		Button_gift.name="Button_gift";
		Button_gift.init(exports[27].obj);
		registChild(Button_gift);

		Text_stage=new UIText();
		Text_stage.name="Text_stage";
		Text_stage.init(exports[28].obj);
		registChild(Text_stage);

		Text_currentIndex=new UIText();
		Text_currentIndex.name="Text_currentIndex";
		Text_currentIndex.init(exports[29].obj);
		registChild(Text_currentIndex);

		Text_totalIndex=new UIText();
		Text_totalIndex.name="Text_totalIndex";
		Text_totalIndex.init(exports[30].obj);
		registChild(Text_totalIndex);

		stageCards=new UIObject();
		stageCards.name="stageCards";
		stageCards.init(exports[31].obj);
		registChild(stageCards);

		boxMask=new UIImage();
		boxMask.name="boxMask";
		boxMask.init(exports[32].obj);
		registChild(boxMask);

		box=new UIObject();
		box.name="box";
		box.init(exports[33].obj);
		registChild(box);

		Spine_box=new UISkeletonGraphicLoader();
		Spine_box.name="Spine_box";
		Spine_box.init(exports[34].obj);
		registChild(Spine_box);

		// Slot 35 is the final export read here.
		Effect_box=new UIObject();
		Effect_box.name="Effect_box";
		Effect_box.init(exports[35].obj);
		registChild(Effect_box);
	}
}
