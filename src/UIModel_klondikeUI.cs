/*
 * Binds a screen prefab to typed wrapper fields. init reads the export list held by the root
 * object's UIElementComponent strictly by position: export 0 becomes Button_close, export 1
 * becomes Text_title, and so on up to export 38 for Image_currency. For each entry it creates a
 * wrapper of the declared type, names it after the field, initialises it on the exported
 * GameObject and registers it as a child. The fields are only usable after init has run on an
 * object whose export list has at least 39 entries in this exact order.
 */
using ShineEngine;
using UnityEngine;

/// <summary>
/// Each public field stays null until init assigns it.
/// </summary>
public class UIModel_klondikeUI:UIModel
{
	public UIButton Button_close;
	public UIText Text_title;
	public UIText Text_word;
	public UIObject gold;
	public UIText Text_gold_tips;
	public UIText Text_gold_num;
	public UIButton Button_letsgo;
	public UIText Text_free;
	public UIObject start_clover;
	public UIText Text_start_clover;
	public UIText Text_start_num;
	public UISScrollView<UIElement_klondike> rank_sScrollView;
	public UIElement_klondike self;
	public UIText Text_rank;
	public UIText Text_clover;
	public UIElement_node_time Node_time;
	public UIButton Button_help;
	public UIText Text_score;
	public UIButton Button_bet;
	public UIText Text_bet;
	public UIImage border_1;
	public UIImage border_2;
	public UIImage border_3;
	public UIElement_enterLevelBet2 enterLevelBet;
	public UIText Text_value;
	public UIObject slider_groupScore;
	public UIObject progress_groupScore;
	public UIElement_klondikeScoreGift klondikeScoreGift;
	public UIText Text_groupScore;
	public UIObject Image_max;
	public UIObject Effect_score_up;
	public UIObject Effect_score_keep;
	public UIText Text_over;
	public UIObject Integral;
	public UIObject ActivityEnd;
	public UIObject Mask;
	public UIText Text_reward;
	public UIImageLoader Image_start;
	public UIImageLoader Image_currency;
	
	/// <summary>
	/// Each statement depends on the index it reads. Inserting, removing or moving an export in the
	/// prefab shifts every later field onto a different object, so this index sequence and the
	/// prefab's export order have to change together.
	/// </summary>
	public override void init(GameObject obj)
	{
		 // The base model is initialised on the root object before any child wrapper is created or
		 // registered.
		 base.init(obj);
		 // GetComponent yields null when the root lacks a UIElementComponent, and this line then
		 // throws. An export list shorter than 39 entries throws IndexOutOfRangeException at the
		 // first missing index.
		 ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		 Button_close = new UIButton();
		 // The name is set before init, so it is already in place while the wrapper initialises.
		 // It is the field name, not anything read from the prefab.
		 Button_close.name = "Button_close";
		 Button_close.init(infos[0].obj);
		 // registChild runs only after the wrapper has been initialised, and the same create,
		 // name, init, register sequence repeats for every field below.
		 registChild(Button_close);
		 Text_title = new UIText();
		 Text_title.name = "Text_title";
		 Text_title.init(infos[1].obj);
		 registChild(Text_title);
		 Text_word = new UIText();
		 Text_word.name = "Text_word";
		 Text_word.init(infos[2].obj);
		 registChild(Text_word);
		 gold = new UIObject();
		 gold.name = "gold";
		 gold.init(infos[3].obj);
		 registChild(gold);
		 Text_gold_tips = new UIText();
		 Text_gold_tips.name = "Text_gold_tips";
		 Text_gold_tips.init(infos[4].obj);
		 registChild(Text_gold_tips);
		 Text_gold_num = new UIText();
		 Text_gold_num.name = "Text_gold_num";
		 Text_gold_num.init(infos[5].obj);
		 registChild(Text_gold_num);
		 Button_letsgo = new UIButton();
		 Button_letsgo.name = "Button_letsgo";
		 Button_letsgo.init(infos[6].obj);
		 registChild(Button_letsgo);
		 Text_free = new UIText();
		 Text_free.name = "Text_free";
		 Text_free.init(infos[7].obj);
		 registChild(Text_free);
		 start_clover = new UIObject();
		 start_clover.name = "start_clover";
		 start_clover.init(infos[8].obj);
		 registChild(start_clover);
		 Text_start_clover = new UIText();
		 Text_start_clover.name = "Text_start_clover";
		 Text_start_clover.init(infos[9].obj);
		 registChild(Text_start_clover);
		 Text_start_num = new UIText();
		 Text_start_num.name = "Text_start_num";
		 Text_start_num.init(infos[10].obj);
		 registChild(Text_start_num);
		 rank_sScrollView = new UISScrollView<UIElement_klondike>();
		 // The factory is set before init, so the scroll view already has a way to build
		 // UIElement_klondike rows; each call returns a fresh instance.
		 rank_sScrollView.setCreateFunc(()=>{return new UIElement_klondike();});
		 rank_sScrollView.name = "rank_sScrollView";
		 rank_sScrollView.init(infos[11].obj);
		 registChild(rank_sScrollView);
		 // self is the same element type as the scroll view rows, but it is a single instance
		 // bound directly to export 12 rather than built by the factory.
		 self = new UIElement_klondike();
		 self.name = "self";
		 self.init(infos[12].obj);
		 registChild(self);
		 Text_rank = new UIText();
		 Text_rank.name = "Text_rank";
		 Text_rank.init(infos[13].obj);
		 registChild(Text_rank);
		 Text_clover = new UIText();
		 Text_clover.name = "Text_clover";
		 Text_clover.init(infos[14].obj);
		 registChild(Text_clover);
		 Node_time = new UIElement_node_time();
		 Node_time.name = "Node_time";
		 Node_time.init(infos[15].obj);
		 registChild(Node_time);
		 Button_help = new UIButton();
		 Button_help.name = "Button_help";
		 Button_help.init(infos[16].obj);
		 registChild(Button_help);
		 Text_score = new UIText();
		 Text_score.name = "Text_score";
		 Text_score.init(infos[17].obj);
		 registChild(Text_score);
		 Button_bet = new UIButton();
		 Button_bet.name = "Button_bet";
		 Button_bet.init(infos[18].obj);
		 registChild(Button_bet);
		 Text_bet = new UIText();
		 Text_bet.name = "Text_bet";
		 Text_bet.init(infos[19].obj);
		 registChild(Text_bet);
		 border_1 = new UIImage();
		 border_1.name = "border_1";
		 border_1.init(infos[20].obj);
		 registChild(border_1);
		 border_2 = new UIImage();
		 border_2.name = "border_2";
		 border_2.init(infos[21].obj);
		 registChild(border_2);
		 border_3 = new UIImage();
		 border_3.name = "border_3";
		 border_3.init(infos[22].obj);
		 registChild(border_3);
		 // Composite elements like this one are initialised the same way as the plain wrappers,
		 // each taking only the one exported object at its index.
		 enterLevelBet = new UIElement_enterLevelBet2();
		 enterLevelBet.name = "enterLevelBet";
		 enterLevelBet.init(infos[23].obj);
		 registChild(enterLevelBet);
		 Text_value = new UIText();
		 Text_value.name = "Text_value";
		 Text_value.init(infos[24].obj);
		 registChild(Text_value);
		 slider_groupScore = new UIObject();
		 slider_groupScore.name = "slider_groupScore";
		 slider_groupScore.init(infos[25].obj);
		 registChild(slider_groupScore);
		 progress_groupScore = new UIObject();
		 progress_groupScore.name = "progress_groupScore";
		 progress_groupScore.init(infos[26].obj);
		 registChild(progress_groupScore);
		 klondikeScoreGift = new UIElement_klondikeScoreGift();
		 klondikeScoreGift.name = "klondikeScoreGift";
		 klondikeScoreGift.init(infos[27].obj);
		 registChild(klondikeScoreGift);
		 Text_groupScore = new UIText();
		 Text_groupScore.name = "Text_groupScore";
		 Text_groupScore.init(infos[28].obj);
		 registChild(Text_groupScore);
		 Image_max = new UIObject();
		 Image_max.name = "Image_max";
		 Image_max.init(infos[29].obj);
		 registChild(Image_max);
		 Effect_score_up = new UIObject();
		 Effect_score_up.name = "Effect_score_up";
		 Effect_score_up.init(infos[30].obj);
		 registChild(Effect_score_up);
		 Effect_score_keep = new UIObject();
		 Effect_score_keep.name = "Effect_score_keep";
		 Effect_score_keep.init(infos[31].obj);
		 registChild(Effect_score_keep);
		 Text_over = new UIText();
		 Text_over.name = "Text_over";
		 Text_over.init(infos[32].obj);
		 registChild(Text_over);
		 Integral = new UIObject();
		 Integral.name = "Integral";
		 Integral.init(infos[33].obj);
		 registChild(Integral);
		 ActivityEnd = new UIObject();
		 ActivityEnd.name = "ActivityEnd";
		 ActivityEnd.init(infos[34].obj);
		 registChild(ActivityEnd);
		 Mask = new UIObject();
		 Mask.name = "Mask";
		 Mask.init(infos[35].obj);
		 registChild(Mask);
		 Text_reward = new UIText();
		 Text_reward.name = "Text_reward";
		 Text_reward.init(infos[36].obj);
		 registChild(Text_reward);
		 Image_start = new UIImageLoader();
		 Image_start.name = "Image_start";
		 Image_start.init(infos[37].obj);
		 registChild(Image_start);
		 // Export 38 is the last index read, which is why the list must hold at least 39 entries.
		 Image_currency = new UIImageLoader();
		 Image_currency.name = "Image_currency";
		 Image_currency.init(infos[38].obj);
		 registChild(Image_currency);
	}
}
