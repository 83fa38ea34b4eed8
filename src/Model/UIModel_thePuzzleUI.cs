/*
 * Binds the exported objects of a second puzzle panel to typed fields using the same pattern. init
 * takes the exports array from the root's UIElementComponent and walks indices 0 through 22 in
 * field order. For each index it builds the wrapper, names it after its field, initialises it on
 * info[i].obj and registers it as a child. The exports list must have at least 23 entries in
 * matching order, and every field stays null until init runs.
 */
using Game;

namespace Model
{
	/// <summary>
	/// Many field names repeat those in UIModel_thePuzzleInnerUI, but each model indexes its own
	/// prefab's exports, so a shared name sits at a different position in each model.
	/// </summary>
	public class UIModel_thePuzzleUI : ShineEngine.UIModel
	{
		public ShineEngine.UIButton btn_close;
		public ShineEngine.UIObject sscrollview;
		public UIElement_node_time Node_time;
		public ShineEngine.UIButton btn_gold;
		public ShineEngine.UIText txt_puzzleCoin;
		public UIElement_puzzleScoreGift reward_process;
		public ShineEngine.UIButton btn_help;
		public ShineEngine.UIObject progress_groupScore;
		public ShineEngine.UIButton btn_gift;
		public ShineEngine.UIText txt_gold;
		public ShineEngine.UIText txt_Score;
		public ShineEngine.UIButton btn_puzzleGrand;
		public ShineEngine.UIText txt_grandshowTitle;
		public ShineEngine.UIRawImageLoader img_grandshow;
		public ShineEngine.UIButton btn_close_grandshow;
		public ShineEngine.UIObject GrandShowWindow;
		public ShineEngine.UISlider slider_groupScore;
		public ShineEngine.UIObject eff_puzzle_end;
		public ShineEngine.UIText Text_PuzzleGrand;
		public ShineEngine.UIText Text_GrandShowWindow;
		public ShineEngine.UIButton Button_puzzle;
		public UIElement_btnGiftShow btnGiftShow;
		public UIElement_debrisExchangeShopBtn debrisExchangeShopBtn;

		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			ShineEngine.ElementInfo[] info = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
			// Worked example: btn_close is info[0] here but info[1] in the inner puzzle model, and
			// Node_time is info[2] here but info[0] there. Copying a binding block between the two
			// models without renumbering would point it at the wrong exported object.
			btn_close = new ShineEngine.UIButton();
			btn_close.name = "btn_close";
			btn_close.init(info[0].obj);
			this.registChild(btn_close);
			sscrollview = new ShineEngine.UIObject();
			sscrollview.name = "sscrollview";
			sscrollview.init(info[1].obj);
			this.registChild(sscrollview);
			Node_time = new UIElement_node_time();
			Node_time.name = "Node_time";
			Node_time.init(info[2].obj);
			this.registChild(Node_time);
			btn_gold = new ShineEngine.UIButton();
			btn_gold.name = "btn_gold";
			btn_gold.init(info[3].obj);
			this.registChild(btn_gold);
			txt_puzzleCoin = new ShineEngine.UIText();
			txt_puzzleCoin.name = "txt_puzzleCoin";
			txt_puzzleCoin.init(info[4].obj);
			this.registChild(txt_puzzleCoin);
			reward_process = new UIElement_puzzleScoreGift();
			reward_process.name = "reward_process";
			reward_process.init(info[5].obj);
			this.registChild(reward_process);
			btn_help = new ShineEngine.UIButton();
			btn_help.name = "btn_help";
			btn_help.init(info[6].obj);
			this.registChild(btn_help);
			progress_groupScore = new ShineEngine.UIObject();
			progress_groupScore.name = "progress_groupScore";
			progress_groupScore.init(info[7].obj);
			this.registChild(progress_groupScore);
			btn_gift = new ShineEngine.UIButton();
			btn_gift.name = "btn_gift";
			btn_gift.init(info[8].obj);
			this.registChild(btn_gift);
			txt_gold = new ShineEngine.UIText();
			txt_gold.name = "txt_gold";
			txt_gold.init(info[9].obj);
			this.registChild(txt_gold);
			txt_Score = new ShineEngine.UIText();
			txt_Score.name = "txt_Score";
			txt_Score.init(info[10].obj);
			this.registChild(txt_Score);
			btn_puzzleGrand = new ShineEngine.UIButton();
			btn_puzzleGrand.name = "btn_puzzleGrand";
			btn_puzzleGrand.init(info[11].obj);
			this.registChild(btn_puzzleGrand);
			txt_grandshowTitle = new ShineEngine.UIText();
			txt_grandshowTitle.name = "txt_grandshowTitle";
			txt_grandshowTitle.init(info[12].obj);
			this.registChild(txt_grandshowTitle);
			// img_grandshow uses UIRawImageLoader, the same loader type as img_puzzle in the inner
			// model, and not UIImage.
			img_grandshow = new ShineEngine.UIRawImageLoader();
			img_grandshow.name = "img_grandshow";
			img_grandshow.init(info[13].obj);
			this.registChild(img_grandshow);
			btn_close_grandshow = new ShineEngine.UIButton();
			btn_close_grandshow.name = "btn_close_grandshow";
			btn_close_grandshow.init(info[14].obj);
			this.registChild(btn_close_grandshow);
			// Binding order follows the export list only. GrandShowWindow at index 15 comes after
			// the three grandshow fields at 12 to 14, and nothing in this code relates them beyond
			// their names.
			GrandShowWindow = new ShineEngine.UIObject();
			GrandShowWindow.name = "GrandShowWindow";
			GrandShowWindow.init(info[15].obj);
			this.registChild(GrandShowWindow);
			slider_groupScore = new ShineEngine.UISlider();
			slider_groupScore.name = "slider_groupScore";
			slider_groupScore.init(info[16].obj);
			this.registChild(slider_groupScore);
			eff_puzzle_end = new ShineEngine.UIObject();
			eff_puzzle_end.name = "eff_puzzle_end";
			eff_puzzle_end.init(info[17].obj);
			this.registChild(eff_puzzle_end);
			Text_PuzzleGrand = new ShineEngine.UIText();
			Text_PuzzleGrand.name = "Text_PuzzleGrand";
			Text_PuzzleGrand.init(info[18].obj);
			this.registChild(Text_PuzzleGrand);
			Text_GrandShowWindow = new ShineEngine.UIText();
			Text_GrandShowWindow.name = "Text_GrandShowWindow";
			Text_GrandShowWindow.init(info[19].obj);
			this.registChild(Text_GrandShowWindow);
			Button_puzzle = new ShineEngine.UIButton();
			Button_puzzle.name = "Button_puzzle";
			Button_puzzle.init(info[20].obj);
			this.registChild(Button_puzzle);
			btnGiftShow = new UIElement_btnGiftShow();
			btnGiftShow.name = "btnGiftShow";
			btnGiftShow.init(info[21].obj);
			this.registChild(btnGiftShow);
			// debrisExchangeShopBtn at info[22] is the last entry read, which sets the minimum
			// exports length for this panel at 23.
			debrisExchangeShopBtn = new UIElement_debrisExchangeShopBtn();
			debrisExchangeShopBtn.name = "debrisExchangeShopBtn";
			debrisExchangeShopBtn.init(info[22].obj);
			this.registChild(debrisExchangeShopBtn);
		}
	}
}
