/// <summary>
/// 这个是自动生成的，不要直接修改这里
/// </summary>
public class UIModel_enterLevelUI : ShineEngine.UIModel
{
	/// <summary>
	/// Every field in this class is public, stays null until init runs, and is assigned once there.
	/// A field's position in this declaration list is the index it reads from the exports array, so
	/// root_Button_play takes index 0 and Image_bg_right, the forty-eighth field, takes index 47.
	/// </summary>
	public ShineEngine.UIButton root_Button_play;
	public ShineEngine.UIButton root_Button_play_gold;
	public ShineEngine.UIButton root_Button_adplay;
	public ShineEngine.UIButton root_Button_adplay2;
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIObject root_item;
	public ShineEngine.UIButton Button_help;
	public ShineEngine.UIText bg_title_Text_level;
	public ShineEngine.UIObject siyecao;
	public ShineEngine.UIObject siyecao_tips;
	public ShineEngine.UIText siyecao_tips_Text;
	public ShineEngine.UIImage siyecao_coverMask;
	public ShineEngine.UIText root_Button_play_gold_Text;
	public ShineEngine.UIImageLoader root_Button_adplay_canPlay_item_img;
	public ShineEngine.UIText root_Button_play_Text;
	public ShineEngine.UIObject buffTips;
	public ShineEngine.UIObject betRoot;
	public ShineEngine.UIButton Button_bet;
	public ShineEngine.UIText Text_level2;
	public ShineEngine.UIImageLoader Image_reward;
	public ShineEngine.UIButton watchAd;
	public ShineEngine.UIButton root_Button_play_clover;
	public ShineEngine.UIText root_Button_play_clover_Text;
	public ShineEngine.UISkeletonGraphic btnBetSpine;
	public ShineEngine.UIImage wordMultiplier;
	/// <summary>
	/// This field holds a composite element class rather than a ShineEngine widget, yet it is built
	/// and registered through the same new, name, init and registChild sequence as the plain
	/// widgets around it.
	/// </summary>
	public UIElement_enterLevelBet2 enterLevelBet;
	public ShineEngine.UIRawImage Button_bet_effect;
	public ShineEngine.UIText Text_adplay_title;
	public ShineEngine.UIText Text_adplay2_title;
	public ShineEngine.UIObject betEffectRoot;
	public ShineEngine.UISkeletonGraphic spine_reward;
	public ShineEngine.UIButton Button_prePropHelp;
	public ShineEngine.UIObject bgReward;
	public UIElement_activityInfoListView activityInfoListView;
	public ShineEngine.UIText Text_mutilpleWin;
	public ShineEngine.UIObject multipleWinRoot;
	public ShineEngine.UIImage mutilpleWinBg;
	public ShineEngine.UISkeletonGraphic mulitpleSpine;
	public ShineEngine.UIImage mutilpleWinActivityBox;
	public ShineEngine.UIImageLoader mutilpleWinActivityBoxImageKey;
	public ShineEngine.UIButton Button_multiCore;
	public UIElement_enterLevelConsume consumeRoot;
	public UIElement_EnterLevelMultiCore EnterLevelMultiCore;
	public ShineEngine.UIObject root;
	public ShineEngine.UIObject animator;
	public ShineEngine.UIButton buff4;
	public ShineEngine.UIText Text_countDown;
	public ShineEngine.UIImage Image_bg_right;

	/// <summary>
	/// Builds the whole wrapper set in one pass. The base model is initialized with obj, and the
	/// exported element list is read from obj. Then each field is created, named, bound to its
	/// exported GameObject and registered as a child of this model, in index order.
	/// </summary>
	public override void init(UnityEngine.GameObject obj)
	{
		// The base initialization runs before any child wrapper is created, so every registChild
		// call below happens after the base model has been initialized with the same obj.
		base.init(obj);
		// The exports array is read from the UIElementComponent on obj itself, not on a child.
		// init assumes that component is present and that the array holds at least 48 entries,
		// because the last read is exports[47]. A shorter array throws IndexOutOfRangeException
		// partway through and leaves the later fields null.
		ShineEngine.ElementInfo[] exports=obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
		
		// Each child follows the same four steps in order: construct the wrapper, set its name to
		// the field name verbatim, call init with the exported GameObject, then call registChild.
		// The name is always assigned before init is called.
		root_Button_play=new ShineEngine.UIButton();
		root_Button_play.name="root_Button_play";
		// The index literal ties this field to one slot of the exports array. Reordering the
		// exported elements without renumbering these literals binds fields to the wrong objects,
		// or to objects that do not match the wrapper type.
		root_Button_play.init(exports[0].obj);
		// Names such as root_Button_play_gold_Text read like paths inside other widgets, but every
		// child here is registered directly on this model rather than on the wrapper it is named
		// after.
		registChild(root_Button_play);
		
		root_Button_play_gold=new ShineEngine.UIButton();
		root_Button_play_gold.name="root_Button_play_gold";
		root_Button_play_gold.init(exports[1].obj);
		registChild(root_Button_play_gold);
		
		root_Button_adplay=new ShineEngine.UIButton();
		root_Button_adplay.name="root_Button_adplay";
		root_Button_adplay.init(exports[2].obj);
		registChild(root_Button_adplay);
		
		root_Button_adplay2=new ShineEngine.UIButton();
		root_Button_adplay2.name="root_Button_adplay2";
		root_Button_adplay2.init(exports[3].obj);
		registChild(root_Button_adplay2);
		
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[4].obj);
		registChild(Button_close);
		
		root_item=new ShineEngine.UIObject();
		root_item.name="root_item";
		root_item.init(exports[5].obj);
		registChild(root_item);
		Button_help=new ShineEngine.UIButton();
		Button_help.name="Button_help";
		Button_help.init(exports[6].obj);
		registChild(Button_help);
		
		bg_title_Text_level=new ShineEngine.UIText();
		bg_title_Text_level.name="bg_title_Text_level";
		bg_title_Text_level.init(exports[7].obj);
		registChild(bg_title_Text_level);
		
		siyecao=new ShineEngine.UIObject();
		siyecao.name="siyecao";
		siyecao.init(exports[8].obj);
		registChild(siyecao);
		
		siyecao_tips=new ShineEngine.UIObject();
		siyecao_tips.name="siyecao_tips";
		siyecao_tips.init(exports[9].obj);
		registChild(siyecao_tips);
		siyecao_tips_Text=new ShineEngine.UIText();
		siyecao_tips_Text.name="siyecao_tips_Text";
		siyecao_tips_Text.init(exports[10].obj);
		registChild(siyecao_tips_Text);
		
		siyecao_coverMask=new ShineEngine.UIImage();
		siyecao_coverMask.name="siyecao_coverMask";
		siyecao_coverMask.init(exports[11].obj);
		registChild(siyecao_coverMask);
		
		root_Button_play_gold_Text=new ShineEngine.UIText();
		root_Button_play_gold_Text.name="root_Button_play_gold_Text";
		root_Button_play_gold_Text.init(exports[12].obj);
		registChild(root_Button_play_gold_Text);
		
		root_Button_adplay_canPlay_item_img=new ShineEngine.UIImageLoader();
		root_Button_adplay_canPlay_item_img.name="root_Button_adplay_canPlay_item_img";
		root_Button_adplay_canPlay_item_img.init(exports[13].obj);
		registChild(root_Button_adplay_canPlay_item_img);
		
		root_Button_play_Text=new ShineEngine.UIText();
		root_Button_play_Text.name="root_Button_play_Text";
		root_Button_play_Text.init(exports[14].obj);
		registChild(root_Button_play_Text);
		buffTips=new ShineEngine.UIObject();
		buffTips.name="buffTips";
		buffTips.init(exports[15].obj);
		registChild(buffTips);
		betRoot=new ShineEngine.UIObject();
		betRoot.name="betRoot";
		betRoot.init(exports[16].obj);
		registChild(betRoot);
		
		Button_bet=new ShineEngine.UIButton();
		Button_bet.name="Button_bet";
		Button_bet.init(exports[17].obj);
		registChild(Button_bet);
		
		Text_level2=new ShineEngine.UIText();
		Text_level2.name="Text_level2";
		Text_level2.init(exports[18].obj);
		registChild(Text_level2);
		
		Image_reward=new ShineEngine.UIImageLoader();
		Image_reward.name="Image_reward";
		Image_reward.init(exports[19].obj);
		registChild(Image_reward);
		
		watchAd=new ShineEngine.UIButton();
		watchAd.name="watchAd";
		watchAd.init(exports[20].obj);
		registChild(watchAd);
		
		root_Button_play_clover=new ShineEngine.UIButton();
		root_Button_play_clover.name="root_Button_play_clover";
		root_Button_play_clover.init(exports[21].obj);
		registChild(root_Button_play_clover);
		
		root_Button_play_clover_Text=new ShineEngine.UIText();
		root_Button_play_clover_Text.name="root_Button_play_clover_Text";
		root_Button_play_clover_Text.init(exports[22].obj);
		registChild(root_Button_play_clover_Text);
		
		btnBetSpine=new ShineEngine.UISkeletonGraphic();
		btnBetSpine.name="btnBetSpine";
		btnBetSpine.init(exports[23].obj);
		registChild(btnBetSpine);
		
		wordMultiplier=new ShineEngine.UIImage();
		wordMultiplier.name="wordMultiplier";
		wordMultiplier.init(exports[24].obj);
		registChild(wordMultiplier);
		
		// Index 25 goes to a composite element. This method does not reach inside it; it only
		// constructs it, passes it exports[25].obj, stores it in the field and registers it.
		enterLevelBet=new UIElement_enterLevelBet2();
		enterLevelBet.name="enterLevelBet";
		enterLevelBet.init(exports[25].obj);
		registChild(enterLevelBet);
		
		Button_bet_effect=new ShineEngine.UIRawImage();
		Button_bet_effect.name="Button_bet_effect";
		Button_bet_effect.init(exports[26].obj);
		registChild(Button_bet_effect);
		
		Text_adplay_title=new ShineEngine.UIText();
		Text_adplay_title.name="Text_adplay_title";
		Text_adplay_title.init(exports[27].obj);
		registChild(Text_adplay_title);
		
		Text_adplay2_title=new ShineEngine.UIText();
		Text_adplay2_title.name="Text_adplay2_title";
		Text_adplay2_title.init(exports[28].obj);
		registChild(Text_adplay2_title);
		
		betEffectRoot=new ShineEngine.UIObject();
		betEffectRoot.name="betEffectRoot";
		betEffectRoot.init(exports[29].obj);
		registChild(betEffectRoot);
		
		spine_reward=new ShineEngine.UISkeletonGraphic();
		spine_reward.name="spine_reward";
		spine_reward.init(exports[30].obj);
		registChild(spine_reward);
		
		Button_prePropHelp=new ShineEngine.UIButton();
		Button_prePropHelp.name="Button_prePropHelp";
		Button_prePropHelp.init(exports[31].obj);
		registChild(Button_prePropHelp);
		bgReward=new ShineEngine.UIObject();
		bgReward.name="bgReward";
		bgReward.init(exports[32].obj);
		registChild(bgReward);
		
		// Index 33 follows the same pattern: a composite element gets its own init call with the
		// exported GameObject and is registered like any widget.
		activityInfoListView=new UIElement_activityInfoListView();
		activityInfoListView.name="activityInfoListView";
		activityInfoListView.init(exports[33].obj);
		registChild(activityInfoListView);
		
		Text_mutilpleWin=new ShineEngine.UIText();
		Text_mutilpleWin.name="Text_mutilpleWin";
		Text_mutilpleWin.init(exports[34].obj);
		registChild(Text_mutilpleWin);
		multipleWinRoot=new ShineEngine.UIObject();
		multipleWinRoot.name="multipleWinRoot";
		multipleWinRoot.init(exports[35].obj);
		registChild(multipleWinRoot);
		
		mutilpleWinBg=new ShineEngine.UIImage();
		mutilpleWinBg.name="mutilpleWinBg";
		mutilpleWinBg.init(exports[36].obj);
		registChild(mutilpleWinBg);
		
		mulitpleSpine=new ShineEngine.UISkeletonGraphic();
		mulitpleSpine.name="mulitpleSpine";
		mulitpleSpine.init(exports[37].obj);
		registChild(mulitpleSpine);
		
		mutilpleWinActivityBox=new ShineEngine.UIImage();
		mutilpleWinActivityBox.name="mutilpleWinActivityBox";
		mutilpleWinActivityBox.init(exports[38].obj);
		registChild(mutilpleWinActivityBox);
		
		mutilpleWinActivityBoxImageKey=new ShineEngine.UIImageLoader();
		mutilpleWinActivityBoxImageKey.name="mutilpleWinActivityBoxImageKey";
		mutilpleWinActivityBoxImageKey.init(exports[39].obj);
		registChild(mutilpleWinActivityBoxImageKey);
		
		Button_multiCore=new ShineEngine.UIButton();
		Button_multiCore.name="Button_multiCore";
		Button_multiCore.init(exports[40].obj);
		registChild(Button_multiCore);
		// Indices 41 and 42 are both composite elements placed back to back between plain widgets.
		// The export order mixes element kinds, so the right index cannot be inferred from a
		// field's type.
		consumeRoot=new UIElement_enterLevelConsume();
		consumeRoot.name="consumeRoot";
		consumeRoot.init(exports[41].obj);
		registChild(consumeRoot);
		
		EnterLevelMultiCore=new UIElement_EnterLevelMultiCore();
		EnterLevelMultiCore.name="EnterLevelMultiCore";
		EnterLevelMultiCore.init(exports[42].obj);
		registChild(EnterLevelMultiCore);
		// The fields named root and animator sit at indices 43 and 44, near the end, so the export
		// order does not follow the nesting that the root_ prefix on earlier names suggests.
		root=new ShineEngine.UIObject();
		root.name="root";
		root.init(exports[43].obj);
		registChild(root);
		animator=new ShineEngine.UIObject();
		animator.name="animator";
		animator.init(exports[44].obj);
		registChild(animator);
		
		buff4=new ShineEngine.UIButton();
		buff4.name="buff4";
		buff4.init(exports[45].obj);
		registChild(buff4);
		
		Text_countDown=new ShineEngine.UIText();
		Text_countDown.name="Text_countDown";
		Text_countDown.init(exports[46].obj);
		registChild(Text_countDown);
		
		// The final read uses exports[47], the highest index this method touches. Adding a field
		// means appending the next index here and a matching entry at the end of the exports
		// array.
		Image_bg_right=new ShineEngine.UIImage();
		Image_bg_right.name="Image_bg_right";
		Image_bg_right.init(exports[47].obj);
		registChild(Image_bg_right);
	}
}
