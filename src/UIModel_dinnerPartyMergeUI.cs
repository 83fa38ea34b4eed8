/*
 * Binds 40 exported objects, slots 0 to 39, to typed public fields. init fetches the exports from
 * the root's UIElementComponent. Then, in fixed slot order, it constructs each wrapper, names it,
 * initialises it on that slot's GameObject and registers it as a child of the base UIModel. Plain
 * controls come from ShineEngine, while the resource column, timer, gift show, level button, shop
 * buttons, task item and merge element use their own UIElement types. The scroll list is the only
 * child that is handed an item factory before it is initialised.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// 宴会合成
/// </summary>
public class UIModel_dinnerPartyMergeUI:UIModel
{
	/// <summary>
	/// All fields are public and null until init assigns them, so any code touching them has to run
	/// after init.
	/// </summary>
	public ShineEngine.UIRawImageLoader background;
	public ShineEngine.UIRawImage hero;
	public ShineEngine.UIButton btnClose;
	public UIElement_commonResourceColumn commonResourceColumn;
	public UIElement_node_time node_time;
	public ShineEngine.UIObject progress_groupScore;
	public ShineEngine.UISlider slider_groupScore;
	public ShineEngine.UIButton slider_gift;
	public ShineEngine.UIImage slider_giftOpen;
	public ShineEngine.UIObject slider_effGift;
	public ShineEngine.UIButton btnGift;
	public ShineEngine.UISCustomScrollView<UIElement_banquetItem1> scrollList;
	public ShineEngine.UIButton btnListDown;
	public ShineEngine.UIButton btnHelp;
	public ShineEngine.UIObject moveBtnRoot;
	public ShineEngine.UIButton btnLeft;
	public ShineEngine.UIButton btnRight;
	public UIElement_btnGiftShow btnGiftShow;
	public UIElement_enterLevelBtnView enterLevelBtnView;
	public ShineEngine.UIObject video;
	public ShineEngine.UIImage videoBg;
	public ShineEngine.UIObject videoplay;
	public ShineEngine.UIRawImage videotex;
	public UIElement_debrisExchangeShopBtn debrisExchangeShopBtn;
	public ShineEngine.UIObject togglePage;
	public UIElement_dinnerPartyMergeTaskItem dinnerPartyMergeTaskItem;
	public UIElement_dinnerPartyMerge dinnerPartyMerge;
	public ShineEngine.UIImageLoader groupScoreIcon;
	public ShineEngine.UIText groupScoreText;
	public ShineEngine.UIText Text_currentIndex;
	public ShineEngine.UIText Text_totalIndex;
	public UIElement_btnActivityShop btnActivityShop;
	public ShineEngine.UIImage boxMask;
	public ShineEngine.UIObject box;
	public ShineEngine.UIObject Effect_box;
	public ShineEngine.UISkeletonGraphicLoader Spine_box;
	public ShineEngine.UIObject sack;
	public ShineEngine.UIObject Effect_sack;
	public ShineEngine.UISkeletonGraphic Spine_sack;
	public ShineEngine.UIText Text_sack;
	/// <summary>
	/// init expects the root GameObject carrying the exports. Calling it again constructs new
	/// wrappers and reassigns every field.
	/// </summary>
	public override void init(GameObject obj)
	{
		base.init(obj);
		// A root without a UIElementComponent makes GetComponent return null and this line throw.
		// An export list shorter than 40 entries makes a later es[i] fail instead, leaving the
		// fields before that slot already bound and the rest null.
		var es = obj.transform.GetComponent<UIElementComponent>().exports;
		// background and groupScoreIcon use the loader types UIRawImageLoader and UIImageLoader,
		// whereas hero and videotex are plain UIRawImage. They are different types and not
		// interchangeable in calling code.
		background = new ShineEngine.UIRawImageLoader();
		background.name = "background";
		background.init(es[0].obj);
		base.registChild(background);
		hero = new ShineEngine.UIRawImage();
		hero.name = "hero";
		hero.init(es[1].obj);
		base.registChild(hero);
		btnClose = new ShineEngine.UIButton();
		btnClose.name = "btnClose";
		btnClose.init(es[2].obj);
		base.registChild(btnClose);
		commonResourceColumn = new UIElement_commonResourceColumn();
		commonResourceColumn.name = "commonResourceColumn";
		commonResourceColumn.init(es[3].obj);
		base.registChild(commonResourceColumn);
		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(es[4].obj);
		base.registChild(node_time);
		progress_groupScore = new ShineEngine.UIObject();
		progress_groupScore.name = "progress_groupScore";
		progress_groupScore.init(es[5].obj);
		base.registChild(progress_groupScore);
		// progress_groupScore, slider_groupScore, slider_gift, slider_giftOpen and slider_effGift
		// take consecutive slots 5 to 9. Inserting an export among them shifts every later index.
		slider_groupScore = new ShineEngine.UISlider();
		slider_groupScore.name = "slider_groupScore";
		slider_groupScore.init(es[6].obj);
		base.registChild(slider_groupScore);
		slider_gift = new ShineEngine.UIButton();
		slider_gift.name = "slider_gift";
		slider_gift.init(es[7].obj);
		base.registChild(slider_gift);
		slider_giftOpen = new ShineEngine.UIImage();
		slider_giftOpen.name = "slider_giftOpen";
		slider_giftOpen.init(es[8].obj);
		base.registChild(slider_giftOpen);
		slider_effGift = new ShineEngine.UIObject();
		slider_effGift.name = "slider_effGift";
		slider_effGift.init(es[9].obj);
		base.registChild(slider_effGift);
		btnGift = new ShineEngine.UIButton();
		btnGift.name = "btnGift";
		btnGift.init(es[10].obj);
		base.registChild(btnGift);
		scrollList = new ShineEngine.UISCustomScrollView<UIElement_banquetItem1>();
		// The scroll view is given a factory that returns a fresh UIElement_banquetItem1 on each
		// call, set before init runs. The lambda's return type has to match the generic argument.
		scrollList.setCreateFunc(()=> { return new UIElement_banquetItem1(); });
		scrollList.name = "scrollList";
		scrollList.init(es[11].obj);
		base.registChild(scrollList);
		btnListDown = new ShineEngine.UIButton();
		btnListDown.name = "btnListDown";
		btnListDown.init(es[12].obj);
		base.registChild(btnListDown);
		btnHelp = new ShineEngine.UIButton();
		btnHelp.name = "btnHelp";
		btnHelp.init(es[13].obj);
		base.registChild(btnHelp);
		moveBtnRoot = new ShineEngine.UIObject();
		moveBtnRoot.name = "moveBtnRoot";
		moveBtnRoot.init(es[14].obj);
		base.registChild(moveBtnRoot);
		btnLeft = new ShineEngine.UIButton();
		btnLeft.name = "btnLeft";
		btnLeft.init(es[15].obj);
		base.registChild(btnLeft);
		btnRight = new ShineEngine.UIButton();
		btnRight.name = "btnRight";
		btnRight.init(es[16].obj);
		base.registChild(btnRight);
		btnGiftShow = new UIElement_btnGiftShow();
		btnGiftShow.name = "btnGiftShow";
		btnGiftShow.init(es[17].obj);
		base.registChild(btnGiftShow);
		enterLevelBtnView = new UIElement_enterLevelBtnView();
		enterLevelBtnView.name = "enterLevelBtnView";
		enterLevelBtnView.init(es[18].obj);
		base.registChild(enterLevelBtnView);
		video = new ShineEngine.UIObject();
		video.name = "video";
		video.init(es[19].obj);
		base.registChild(video);
		videoBg = new ShineEngine.UIImage();
		videoBg.name = "videoBg";
		videoBg.init(es[20].obj);
		base.registChild(videoBg);
		videoplay = new ShineEngine.UIObject();
		videoplay.name = "videoplay";
		videoplay.init(es[21].obj);
		base.registChild(videoplay);
		videotex = new ShineEngine.UIRawImage();
		videotex.name = "videotex";
		videotex.init(es[22].obj);
		base.registChild(videotex);
		debrisExchangeShopBtn = new UIElement_debrisExchangeShopBtn();
		debrisExchangeShopBtn.name = "debrisExchangeShopBtn";
		debrisExchangeShopBtn.init(es[23].obj);
		base.registChild(debrisExchangeShopBtn);
		togglePage = new ShineEngine.UIObject();
		togglePage.name = "togglePage";
		togglePage.init(es[24].obj);
		base.registChild(togglePage);
		// dinnerPartyMergeTaskItem and dinnerPartyMerge, at slots 25 and 26, are composite
		// UIElement types bound through the same construct, name, init and register steps as the
		// plain controls.
		dinnerPartyMergeTaskItem = new UIElement_dinnerPartyMergeTaskItem();
		dinnerPartyMergeTaskItem.name = "dinnerPartyMergeTaskItem";
		dinnerPartyMergeTaskItem.init(es[25].obj);
		base.registChild(dinnerPartyMergeTaskItem);
		dinnerPartyMerge = new UIElement_dinnerPartyMerge();
		dinnerPartyMerge.name = "dinnerPartyMerge";
		dinnerPartyMerge.init(es[26].obj);
		base.registChild(dinnerPartyMerge);
		groupScoreIcon = new ShineEngine.UIImageLoader();
		groupScoreIcon.name = "groupScoreIcon";
		groupScoreIcon.init(es[27].obj);
		base.registChild(groupScoreIcon);
		groupScoreText = new ShineEngine.UIText();
		groupScoreText.name = "groupScoreText";
		groupScoreText.init(es[28].obj);
		base.registChild(groupScoreText);
		Text_currentIndex = new ShineEngine.UIText();
		Text_currentIndex.name = "Text_currentIndex";
		Text_currentIndex.init(es[29].obj);
		base.registChild(Text_currentIndex);
		Text_totalIndex = new ShineEngine.UIText();
		Text_totalIndex.name = "Text_totalIndex";
		Text_totalIndex.init(es[30].obj);
		base.registChild(Text_totalIndex);
		btnActivityShop = new UIElement_btnActivityShop();
		btnActivityShop.name = "btnActivityShop";
		btnActivityShop.init(es[31].obj);
		base.registChild(btnActivityShop);
		boxMask = new ShineEngine.UIImage();
		boxMask.name = "boxMask";
		boxMask.init(es[32].obj);
		base.registChild(boxMask);
		box = new ShineEngine.UIObject();
		box.name = "box";
		box.init(es[33].obj);
		base.registChild(box);
		Effect_box = new ShineEngine.UIObject();
		Effect_box.name = "Effect_box";
		Effect_box.init(es[34].obj);
		base.registChild(Effect_box);
		// The box group has a boxMask at slot 32 and a UISkeletonGraphicLoader spine at 35. The
		// sack group has no mask, a plain UISkeletonGraphic spine at 38 and an extra Text_sack.
		// Code handling both must not treat them as the same shape.
		Spine_box = new ShineEngine.UISkeletonGraphicLoader();
		Spine_box.name = "Spine_box";
		Spine_box.init(es[35].obj);
		base.registChild(Spine_box);
		sack = new ShineEngine.UIObject();
		sack.name = "sack";
		sack.init(es[36].obj);
		base.registChild(sack);
		Effect_sack = new ShineEngine.UIObject();
		Effect_sack.name = "Effect_sack";
		Effect_sack.init(es[37].obj);
		base.registChild(Effect_sack);
		Spine_sack = new ShineEngine.UISkeletonGraphic();
		Spine_sack.name = "Spine_sack";
		Spine_sack.init(es[38].obj);
		base.registChild(Spine_sack);
		// Text_sack takes slot 39, the highest index read, which is why the export list needs at
		// least 40 entries.
		Text_sack = new ShineEngine.UIText();
		Text_sack.name = "Text_sack";
		Text_sack.init(es[39].obj);
		base.registChild(Text_sack);
	}
}
