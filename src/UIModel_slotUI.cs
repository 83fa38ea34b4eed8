/*
 * Binds the slot screen's prefab to typed wrapper fields. init reads the ordered exports array
 * from the UIElementComponent on the root object. For each export it creates a wrapper, gives it
 * its field name, initialises it on that export's GameObject and registers it as a child of the
 * model. Fields are filled strictly by array position, so export 0 becomes Button_close and export
 * 67 becomes btnActivityShop. Plain widgets use ShineEngine wrappers, composite parts use
 * UIElement_ classes, and the three wheel columns are scroll views that build UIElement_itemSlot
 * entries through a factory.
 */
using UnityEngine;
using ShineEngine;
public class UIModel_slotUI:ShineEngine.UIModel
{
	/// <summary>
	/// Every public field stays null until init has run; touching Button_close or any sibling
	/// before then gives a null reference.
	/// </summary>
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIButton Button_help;
	public ShineEngine.UIRawImage Image_bg;
	public ShineEngine.UIObject delta_score;
	public ShineEngine.UIImage Image_delta_score;
	public ShineEngine.UIText Text_delta_score;
	public ShineEngine.UIText Text_gold;
	public ShineEngine.UIImageLoader Image_ticket;
	public ShineEngine.UIText Text_ticket;
	public ShineEngine.UIText Text_time;
	/// <summary>
	/// Each bet button sits next to its text in the exports: Button_Bet1 at 10 and Text_Bet1 at 11,
	/// on up to Button_Bet3 at 14 and Text_Bet3 at 15.
	/// </summary>
	public ShineEngine.UIButton Button_Bet1;
	public ShineEngine.UIText Text_Bet1;
	public ShineEngine.UIButton Button_Bet2;
	public ShineEngine.UIText Text_Bet2;
	public ShineEngine.UIButton Button_Bet3;
	public ShineEngine.UIText Text_Bet3;
	public ShineEngine.UIButton Button_dice;
	public ShineEngine.UIText Text_dice_ticket;
	public ShineEngine.UIImage Image_dice_ticket;
	/// <summary>
	/// rank is a composite UIElement_commonRank rather than a single ShineEngine widget. It
	/// receives the GameObject of export 19, and what it builds from that is decided by its own
	/// class.
	/// </summary>
	public UIElement_commonRank rank;
	public ShineEngine.UIRawImage Image_loading;
	public ShineEngine.UIObject animator_coin;
	public ShineEngine.UIButton Button_shop;
	public ShineEngine.UIObject wheel;
	/// <summary>
	/// All three wheel columns share the element type UIElement_itemSlot, so each column's entries
	/// come from the same kind of factory set up in init.
	/// </summary>
	public ShineEngine.UISScrollView<UIElement_itemSlot> wheel_left;
	public ShineEngine.UISScrollView<UIElement_itemSlot> wheel_middle;
	public ShineEngine.UISScrollView<UIElement_itemSlot> wheel_right;
	public ShineEngine.UIObject rewardFly;
	public ShineEngine.UIObject scoreFly;
	public ShineEngine.UISkeletonGraphic spin_spine;
	public ShineEngine.UIButton Button_adTicket;
	public ShineEngine.UIButton Button_level;
	public ShineEngine.UIImageLoader Image_level;
	public ShineEngine.UIText Text_levelReward;
	public ShineEngine.UIButton Button_levelReward;
	public ShineEngine.UIObject levelRankUp;
	public ShineEngine.UIObject levelRankDown;
	public ShineEngine.UIText Text_levelRankUp1;
	public ShineEngine.UIText Text_levelRankUp2;
	public ShineEngine.UIText Text_levelRankDown1;
	public ShineEngine.UIText Text_levelRankDown2;
	public ShineEngine.UIObject LevelRankUpHint;
	/// <summary>
	/// Image_levelRankUpMask is declared as a UIButton despite its Image_ prefix; the declared type
	/// must match the wrapper that init creates for export 42.
	/// </summary>
	public ShineEngine.UIButton Image_levelRankUpMask;
	public ShineEngine.UIText Text_levelRankUpTitle;
	public ShineEngine.UIText Text_levelRankUpContent;
	public ShineEngine.UIImageLoader Image_levelRankUp;
	public ShineEngine.UIText Text_continue;
	public ShineEngine.UIText Text_bet;
	public ShineEngine.UIObject activityRoot;
	public ShineEngine.UIObject activityEndRoot;
	public ShineEngine.UIText txtActivityEnd;
	public ShineEngine.UIText Text_Integral;
	public ShineEngine.UIObject slider_groupScore;
	public ShineEngine.UIObject giftRoot;
	public UIElement_klondikeScoreGift klondikeScoreGift;
	public ShineEngine.UIImage Img_progress;
	public ShineEngine.UIObject Effect_score;
	public ShineEngine.UIObject Effect_score_keep;
	public ShineEngine.UIObject IntegralRoot;
	public ShineEngine.UIButton Button_gold;
	public ShineEngine.UIImage Image_levelBg;
	/// <summary>
	/// timeRoot is a UIImage, not a UIObject like the other root-style fields, so it carries the
	/// image wrapper's members.
	/// </summary>
	public ShineEngine.UIImage timeRoot;
	public ShineEngine.UIObject bottom2;
	public ShineEngine.UIObject coin_effect;
	public ShineEngine.UIButton Button_joinActivity;
	public ShineEngine.UIText Text_joinActivity;
	public UIElement_commonResourceColumnItem2 commonResourceColumnItem2;
	public UIElement_btnActivityShop btnActivityShop;
	/// <summary>
	/// Must be called with the slot screen's root GameObject before any field is used. base.init
	/// runs first, so the model is set up before children are registered into it. The method reads
	/// indices 0 to 67, so the exports array needs at least 68 entries. A shorter array throws
	/// IndexOutOfRangeException at the first missing index, leaving earlier fields bound and later
	/// ones null.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// The component is looked up on obj itself, because GetComponent on obj.transform searches
		// only that GameObject, not its children. The order of exports, not the names, decides
		// which GameObject each field receives.
		ShineEngine.ElementInfo[] infos=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		// Each binding follows the same four steps: construct, set name, init on the export's
		// GameObject, then registChild. The name is assigned before init, so it is already in
		// place while the wrapper initialises. The string copies the field name and is set by
		// hand, so renaming a field does not update it.
		this.Button_close=new ShineEngine.UIButton();
		this.Button_close.name="Button_close";
		this.Button_close.init(infos[0].obj);
		registChild(this.Button_close);
		this.Button_help=new ShineEngine.UIButton();
		this.Button_help.name="Button_help";
		this.Button_help.init(infos[1].obj);
		registChild(this.Button_help);
		// Image_bg is a UIRawImage, whereas Image_delta_score and Image_dice_ticket further down
		// are UIImage. Each field's wrapper type must match what its export object holds.
		this.Image_bg=new ShineEngine.UIRawImage();
		this.Image_bg.name="Image_bg";
		this.Image_bg.init(infos[2].obj);
		registChild(this.Image_bg);
		this.delta_score=new ShineEngine.UIObject();
		this.delta_score.name="delta_score";
		this.delta_score.init(infos[3].obj);
		registChild(this.delta_score);
		this.Image_delta_score=new ShineEngine.UIImage();
		this.Image_delta_score.name="Image_delta_score";
		this.Image_delta_score.init(infos[4].obj);
		registChild(this.Image_delta_score);
		this.Text_delta_score=new ShineEngine.UIText();
		this.Text_delta_score.name="Text_delta_score";
		this.Text_delta_score.init(infos[5].obj);
		registChild(this.Text_delta_score);
		this.Text_gold=new ShineEngine.UIText();
		this.Text_gold.name="Text_gold";
		this.Text_gold.init(infos[6].obj);
		registChild(this.Text_gold);
		this.Image_ticket=new ShineEngine.UIImageLoader();
		this.Image_ticket.name="Image_ticket";
		this.Image_ticket.init(infos[7].obj);
		registChild(this.Image_ticket);
		this.Text_ticket=new ShineEngine.UIText();
		this.Text_ticket.name="Text_ticket";
		this.Text_ticket.init(infos[8].obj);
		registChild(this.Text_ticket);
		this.Text_time=new ShineEngine.UIText();
		this.Text_time.name="Text_time";
		this.Text_time.init(infos[9].obj);
		registChild(this.Text_time);
		this.Button_Bet1=new ShineEngine.UIButton();
		this.Button_Bet1.name="Button_Bet1";
		this.Button_Bet1.init(infos[10].obj);
		registChild(this.Button_Bet1);
		this.Text_Bet1=new ShineEngine.UIText();
		this.Text_Bet1.name="Text_Bet1";
		this.Text_Bet1.init(infos[11].obj);
		registChild(this.Text_Bet1);
		this.Button_Bet2=new ShineEngine.UIButton();
		this.Button_Bet2.name="Button_Bet2";
		this.Button_Bet2.init(infos[12].obj);
		registChild(this.Button_Bet2);
		this.Text_Bet2=new ShineEngine.UIText();
		this.Text_Bet2.name="Text_Bet2";
		this.Text_Bet2.init(infos[13].obj);
		registChild(this.Text_Bet2);
		this.Button_Bet3=new ShineEngine.UIButton();
		this.Button_Bet3.name="Button_Bet3";
		this.Button_Bet3.init(infos[14].obj);
		registChild(this.Button_Bet3);
		this.Text_Bet3=new ShineEngine.UIText();
		this.Text_Bet3.name="Text_Bet3";
		this.Text_Bet3.init(infos[15].obj);
		registChild(this.Text_Bet3);
		this.Button_dice=new ShineEngine.UIButton();
		this.Button_dice.name="Button_dice";
		this.Button_dice.init(infos[16].obj);
		registChild(this.Button_dice);
		this.Text_dice_ticket=new ShineEngine.UIText();
		this.Text_dice_ticket.name="Text_dice_ticket";
		this.Text_dice_ticket.init(infos[17].obj);
		registChild(this.Text_dice_ticket);
		this.Image_dice_ticket=new ShineEngine.UIImage();
		this.Image_dice_ticket.name="Image_dice_ticket";
		this.Image_dice_ticket.init(infos[18].obj);
		registChild(this.Image_dice_ticket);
		// Composite elements are built and registered the same way as the plain widgets.
		// this.registChild here is the same call as the unqualified registChild used elsewhere.
		this.rank = new UIElement_commonRank();
		this.rank.name="rank";
		this.rank.init(infos[19].obj);
		this.registChild(this.rank);
		this.Image_loading=new ShineEngine.UIRawImage();
		this.Image_loading.name="Image_loading";
		this.Image_loading.init(infos[20].obj);
		registChild(this.Image_loading);
		this.animator_coin=new ShineEngine.UIObject();
		this.animator_coin.name="animator_coin";
		this.animator_coin.init(infos[21].obj);
		registChild(this.animator_coin);
		this.Button_shop=new ShineEngine.UIButton();
		this.Button_shop.name="Button_shop";
		this.Button_shop.init(infos[22].obj);
		registChild(this.Button_shop);
		this.wheel=new ShineEngine.UIObject();
		this.wheel.name="wheel";
		this.wheel.init(infos[23].obj);
		registChild(this.wheel);
		// The scroll view is given a factory instead of pre-built items. Each call to the lambda
		// returns a fresh UIElement_itemSlot, so no item instance is shared between the three
		// wheels.
		this.wheel_left=new ShineEngine.UISScrollView<UIElement_itemSlot>();
		// setCreateFunc comes before init, so the factory is already installed when init runs on
		// export 24. The same order is kept for wheel_middle and wheel_right.
		this.wheel_left.setCreateFunc(() =>
		{
			return new UIElement_itemSlot();
		});
		this.wheel_left.name="wheel_left";
		this.wheel_left.init(infos[24].obj);
		registChild(this.wheel_left);
		this.wheel_middle=new ShineEngine.UISScrollView<UIElement_itemSlot>();
		this.wheel_middle.setCreateFunc(() =>
		{
			return new UIElement_itemSlot();
		});
		this.wheel_middle.name="wheel_middle";
		this.wheel_middle.init(infos[25].obj);
		registChild(this.wheel_middle);
		// wheel_right takes export 26, the last of the consecutive wheel indices 24, 25 and 26.
		this.wheel_right=new ShineEngine.UISScrollView<UIElement_itemSlot>();
		this.wheel_right.setCreateFunc(() =>
		{
			return new UIElement_itemSlot();
		});
		this.wheel_right.name="wheel_right";
		this.wheel_right.init(infos[26].obj);
		registChild(this.wheel_right);
		this.rewardFly=new ShineEngine.UIObject();
		this.rewardFly.name="rewardFly";
		this.rewardFly.init(infos[27].obj);
		registChild(this.rewardFly);
		this.scoreFly=new ShineEngine.UIObject();
		this.scoreFly.name="scoreFly";
		this.scoreFly.init(infos[28].obj);
		registChild(this.scoreFly);
		// spin_spine is the only skeleton graphic on this screen, bound to export 29.
		this.spin_spine=new ShineEngine.UISkeletonGraphic();
		this.spin_spine.name="spin_spine";
		this.spin_spine.init(infos[29].obj);
		registChild(this.spin_spine);
		this.Button_adTicket=new ShineEngine.UIButton();
		this.Button_adTicket.name="Button_adTicket";
		this.Button_adTicket.init(infos[30].obj);
		registChild(this.Button_adTicket);
		this.Button_level=new ShineEngine.UIButton();
		this.Button_level.name="Button_level";
		this.Button_level.init(infos[31].obj);
		registChild(this.Button_level);
		// Image_level is a UIImageLoader like Image_ticket and Image_levelRankUp, while
		// Image_levelBg at export 60 is a plain UIImage.
		this.Image_level=new ShineEngine.UIImageLoader();
		this.Image_level.name="Image_level";
		this.Image_level.init(infos[32].obj);
		registChild(this.Image_level);
		this.Text_levelReward=new ShineEngine.UIText();
		this.Text_levelReward.name="Text_levelReward";
		this.Text_levelReward.init(infos[33].obj);
		registChild(this.Text_levelReward);
		this.Button_levelReward=new ShineEngine.UIButton();
		this.Button_levelReward.name="Button_levelReward";
		this.Button_levelReward.init(infos[34].obj);
		registChild(this.Button_levelReward);
		// levelRankUp and levelRankDown are bound to the adjacent exports 35 and 36. Their four
		// texts follow at 37 to 40 in the order up1, up2, down1, down2.
		this.levelRankUp=new ShineEngine.UIObject();
		this.levelRankUp.name="levelRankUp";
		this.levelRankUp.init(infos[35].obj);
		registChild(this.levelRankUp);
		this.levelRankDown=new ShineEngine.UIObject();
		this.levelRankDown.name="levelRankDown";
		this.levelRankDown.init(infos[36].obj);
		registChild(this.levelRankDown);
		this.Text_levelRankUp1=new ShineEngine.UIText();
		this.Text_levelRankUp1.name="Text_levelRankUp1";
		this.Text_levelRankUp1.init(infos[37].obj);
		registChild(this.Text_levelRankUp1);
		this.Text_levelRankUp2=new ShineEngine.UIText();
		this.Text_levelRankUp2.name="Text_levelRankUp2";
		this.Text_levelRankUp2.init(infos[38].obj);
		registChild(this.Text_levelRankUp2);
		this.Text_levelRankDown1=new ShineEngine.UIText();
		this.Text_levelRankDown1.name="Text_levelRankDown1";
		this.Text_levelRankDown1.init(infos[39].obj);
		registChild(this.Text_levelRankDown1);
		this.Text_levelRankDown2=new ShineEngine.UIText();
		this.Text_levelRankDown2.name="Text_levelRankDown2";
		this.Text_levelRankDown2.init(infos[40].obj);
		registChild(this.Text_levelRankDown2);
		this.LevelRankUpHint=new ShineEngine.UIObject();
		this.LevelRankUpHint.name="LevelRankUpHint";
		this.LevelRankUpHint.init(infos[41].obj);
		registChild(this.LevelRankUpHint);
		this.Image_levelRankUpMask=new ShineEngine.UIButton();
		this.Image_levelRankUpMask.name="Image_levelRankUpMask";
		this.Image_levelRankUpMask.init(infos[42].obj);
		registChild(this.Image_levelRankUpMask);
		this.Text_levelRankUpTitle=new ShineEngine.UIText();
		this.Text_levelRankUpTitle.name="Text_levelRankUpTitle";
		this.Text_levelRankUpTitle.init(infos[43].obj);
		registChild(this.Text_levelRankUpTitle);
		this.Text_levelRankUpContent=new ShineEngine.UIText();
		this.Text_levelRankUpContent.name="Text_levelRankUpContent";
		this.Text_levelRankUpContent.init(infos[44].obj);
		registChild(this.Text_levelRankUpContent);
		this.Image_levelRankUp=new ShineEngine.UIImageLoader();
		this.Image_levelRankUp.name="Image_levelRankUp";
		this.Image_levelRankUp.init(infos[45].obj);
		registChild(this.Image_levelRankUp);
		this.Text_continue=new ShineEngine.UIText();
		this.Text_continue.name="Text_continue";
		this.Text_continue.init(infos[46].obj);
		registChild(this.Text_continue);
		this.Text_bet=new ShineEngine.UIText();
		this.Text_bet.name="Text_bet";
		this.Text_bet.init(infos[47].obj);
		registChild(this.Text_bet);
		this.activityRoot=new ShineEngine.UIObject();
		this.activityRoot.name="activityRoot";
		this.activityRoot.init(infos[48].obj);
		registChild(this.activityRoot);
		this.activityEndRoot=new ShineEngine.UIObject();
		this.activityEndRoot.name="activityEndRoot";
		this.activityEndRoot.init(infos[49].obj);
		registChild(this.activityEndRoot);
		this.txtActivityEnd=new ShineEngine.UIText();
		this.txtActivityEnd.name="txtActivityEnd";
		this.txtActivityEnd.init(infos[50].obj);
		registChild(this.txtActivityEnd);
		this.Text_Integral=new ShineEngine.UIText();
		this.Text_Integral.name="Text_Integral";
		this.Text_Integral.init(infos[51].obj);
		registChild(this.Text_Integral);
		this.slider_groupScore=new ShineEngine.UIObject();
		this.slider_groupScore.name="slider_groupScore";
		this.slider_groupScore.init(infos[52].obj);
		registChild(this.slider_groupScore);
		this.giftRoot=new ShineEngine.UIObject();
		this.giftRoot.name="giftRoot";
		this.giftRoot.init(infos[53].obj);
		registChild(this.giftRoot);
		// klondikeScoreGift at export 54 sits directly after giftRoot at 53. Inserting a new
		// export before it in the prefab would shift every later index, from 54 up to
		// btnActivityShop at 67, and each of those lines would need renumbering.
		this.klondikeScoreGift = new UIElement_klondikeScoreGift();
		this.klondikeScoreGift.name="klondikeScoreGift";
		this.klondikeScoreGift.init(infos[54].obj);
		this.registChild(this.klondikeScoreGift);
		this.Img_progress=new ShineEngine.UIImage();
		this.Img_progress.name="Img_progress";
		this.Img_progress.init(infos[55].obj);
		registChild(this.Img_progress);
		this.Effect_score=new ShineEngine.UIObject();
		this.Effect_score.name="Effect_score";
		this.Effect_score.init(infos[56].obj);
		registChild(this.Effect_score);
		this.Effect_score_keep=new ShineEngine.UIObject();
		this.Effect_score_keep.name="Effect_score_keep";
		this.Effect_score_keep.init(infos[57].obj);
		registChild(this.Effect_score_keep);
		this.IntegralRoot=new ShineEngine.UIObject();
		this.IntegralRoot.name="IntegralRoot";
		this.IntegralRoot.init(infos[58].obj);
		registChild(this.IntegralRoot);
		this.Button_gold=new ShineEngine.UIButton();
		this.Button_gold.name="Button_gold";
		this.Button_gold.init(infos[59].obj);
		registChild(this.Button_gold);
		this.Image_levelBg=new ShineEngine.UIImage();
		this.Image_levelBg.name="Image_levelBg";
		this.Image_levelBg.init(infos[60].obj);
		registChild(this.Image_levelBg);
		this.timeRoot=new ShineEngine.UIImage();
		this.timeRoot.name="timeRoot";
		this.timeRoot.init(infos[61].obj);
		registChild(this.timeRoot);
		this.bottom2=new ShineEngine.UIObject();
		this.bottom2.name="bottom2";
		this.bottom2.init(infos[62].obj);
		registChild(this.bottom2);
		this.coin_effect=new ShineEngine.UIObject();
		this.coin_effect.name="coin_effect";
		this.coin_effect.init(infos[63].obj);
		registChild(this.coin_effect);
		this.Button_joinActivity=new ShineEngine.UIButton();
		this.Button_joinActivity.name="Button_joinActivity";
		this.Button_joinActivity.init(infos[64].obj);
		registChild(this.Button_joinActivity);
		this.Text_joinActivity=new ShineEngine.UIText();
		this.Text_joinActivity.name="Text_joinActivity";
		this.Text_joinActivity.init(infos[65].obj);
		registChild(this.Text_joinActivity);
		// commonResourceColumnItem2 and btnActivityShop are composite elements bound to the last
		// two exports, 66 and 67.
		this.commonResourceColumnItem2 = new UIElement_commonResourceColumnItem2();
		this.commonResourceColumnItem2.name="commonResourceColumnItem2";
		this.commonResourceColumnItem2.init(infos[66].obj);
		this.registChild(this.commonResourceColumnItem2);
		// Index 67 is the highest read, which sets the minimum exports length for this screen at
		// 68.
		this.btnActivityShop = new UIElement_btnActivityShop();
		this.btnActivityShop.name="btnActivityShop";
		this.btnActivityShop.init(infos[67].obj);
		this.registChild(this.btnActivityShop);
	}
}
