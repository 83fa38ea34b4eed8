/*
 * Binds a prefab-built panel to typed wrapper fields so other code can reach its buttons, texts,
 * images and sub-elements through fields. The one init override reads the ordered exports array
 * from the root object's UIElementComponent. It then walks the fields in order, and for each one
 * it creates a wrapper, labels it with the field's name, initialises it on the exported object at
 * a fixed index and registers it as a child. Entry i in exports must be the object meant for the
 * i-th binding, so the prefab's export list and this code have to stay in the same order. Every
 * field is null until init has run.
 */
using Game;

namespace Model
{
	/// <summary>
	/// Forty widget fields are declared, filled from exports[0] through exports[39]; reading any of
	/// them before init returns null.
	/// </summary>
	public class UIModel_thePuzzleInnerUI : ShineEngine.UIModel
	{
		public UIElement_node_time Node_time;
		public ShineEngine.UIButton btn_close;
		public ShineEngine.UIRawImageLoader img_puzzle;
		public ShineEngine.UIObject sscrollview;
		public ShineEngine.UIButton btn_play;
		public ShineEngine.UIButton btn_share;
		public ShineEngine.UIObject firstpiecePos;
		public ShineEngine.UIObject table;
		public ShineEngine.UIRawImageLoader img_line;
		public ShineEngine.UIButton btn_prompt;
		public ShineEngine.UIImage bg_white;
		public ShineEngine.UIButton btn_mask;
		public ShineEngine.UIObject eff_finishLight;
		public ShineEngine.UIButton btn_continued;
		public ShineEngine.UIObject pieceEffectPos;
		public ShineEngine.UIObject thePuzzleRoot;
		public ShineEngine.UIObject puzzlle_item;
		public ShineEngine.UIButton leftBtn;
		public ShineEngine.UIButton rightBtn;
		public ShineEngine.UIObject puzzle_end_effect;
		public ShineEngine.UISlider slider_groupScore;
		public UIElement_btnGiftShow btnGiftShow;
		public UIElement_debrisExchangeShopBtn debrisExchangeShopBtn;
		public ShineEngine.UIButton Node_PuzzleGrand;
		public ShineEngine.UIText score;
		public ShineEngine.UIObject progress_groupScore;
		public ShineEngine.UIButton rightHelpBtn;
		public UIElement_puzzleScoreGift reward_process;
		public ShineEngine.UIObject puzzleMove;
		public ShineEngine.UIText gift_Text;
		public ShineEngine.UIButton gift;
		public ShineEngine.UIImage giftImg;
		public ShineEngine.UIImage giftFinishImg;
		public ShineEngine.UIImage bgMask;
		public ShineEngine.UIObject puzzleCenter;
		public ShineEngine.UIObject moveItem;
		public ShineEngine.UIObject movePuzzle;
		public ShineEngine.UIImage finishMask;
		public ShineEngine.UIImage flyMask;
		public UIElement_btnActivityShop btnActivityShop;

		/// <summary>
		/// Expects the root object of the panel instance; base.init runs before any widget is
		/// bound.
		/// </summary>
		public override void init(UnityEngine.GameObject obj)
		{
			base.init(obj);
			// GetComponent returns null when the root has no UIElementComponent, and reading
			// exports would then throw NullReferenceException. The array must hold at least 40
			// entries because the indices run from 0 to 39; entries past index 39 are never read.
			ShineEngine.ElementInfo[] info = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;
			// Every binding repeats the same steps: construct the wrapper, set name to the field's
			// own name, init it on its exported object, then registChild. Node_time is a project
			// element type rather than a plain engine widget, but it is bound the same way.
			Node_time = new UIElement_node_time();
			Node_time.name = "Node_time";
			// Index 0 belongs to Node_time. If the prefab's export order changes, every hard-coded
			// index below must shift with it, or a wrapper is initialised on an object exported
			// for a different field, for example a button wrapper on the object meant for an
			// image.
			Node_time.init(info[0].obj);
			this.registChild(Node_time);
			btn_close = new ShineEngine.UIButton();
			btn_close.name = "btn_close";
			btn_close.init(info[1].obj);
			this.registChild(btn_close);
			img_puzzle = new ShineEngine.UIRawImageLoader();
			img_puzzle.name = "img_puzzle";
			img_puzzle.init(info[2].obj);
			this.registChild(img_puzzle);
			sscrollview = new ShineEngine.UIObject();
			sscrollview.name = "sscrollview";
			sscrollview.init(info[3].obj);
			this.registChild(sscrollview);
			btn_play = new ShineEngine.UIButton();
			btn_play.name = "btn_play";
			btn_play.init(info[4].obj);
			this.registChild(btn_play);
			btn_share = new ShineEngine.UIButton();
			btn_share.name = "btn_share";
			btn_share.init(info[5].obj);
			this.registChild(btn_share);
			firstpiecePos = new ShineEngine.UIObject();
			firstpiecePos.name = "firstpiecePos";
			firstpiecePos.init(info[6].obj);
			this.registChild(firstpiecePos);
			table = new ShineEngine.UIObject();
			table.name = "table";
			table.init(info[7].obj);
			this.registChild(table);
			img_line = new ShineEngine.UIRawImageLoader();
			img_line.name = "img_line";
			img_line.init(info[8].obj);
			this.registChild(img_line);
			btn_prompt = new ShineEngine.UIButton();
			btn_prompt.name = "btn_prompt";
			btn_prompt.init(info[9].obj);
			this.registChild(btn_prompt);
			bg_white = new ShineEngine.UIImage();
			bg_white.name = "bg_white";
			bg_white.init(info[10].obj);
			this.registChild(bg_white);
			btn_mask = new ShineEngine.UIButton();
			btn_mask.name = "btn_mask";
			btn_mask.init(info[11].obj);
			this.registChild(btn_mask);
			eff_finishLight = new ShineEngine.UIObject();
			eff_finishLight.name = "eff_finishLight";
			eff_finishLight.init(info[12].obj);
			this.registChild(eff_finishLight);
			btn_continued = new ShineEngine.UIButton();
			btn_continued.name = "btn_continued";
			btn_continued.init(info[13].obj);
			this.registChild(btn_continued);
			pieceEffectPos = new ShineEngine.UIObject();
			pieceEffectPos.name = "pieceEffectPos";
			pieceEffectPos.init(info[14].obj);
			this.registChild(pieceEffectPos);
			thePuzzleRoot = new ShineEngine.UIObject();
			thePuzzleRoot.name = "thePuzzleRoot";
			thePuzzleRoot.init(info[15].obj);
			this.registChild(thePuzzleRoot);
			puzzlle_item = new ShineEngine.UIObject();
			puzzlle_item.name = "puzzlle_item";
			puzzlle_item.init(info[16].obj);
			this.registChild(puzzlle_item);
			// leftBtn and rightBtn are separate UIButton instances at indices 17 and 18. Because
			// both have the same type, only their index tells their exported objects apart.
			leftBtn = new ShineEngine.UIButton();
			leftBtn.name = "leftBtn";
			leftBtn.init(info[17].obj);
			this.registChild(leftBtn);
			rightBtn = new ShineEngine.UIButton();
			rightBtn.name = "rightBtn";
			rightBtn.init(info[18].obj);
			this.registChild(rightBtn);
			puzzle_end_effect = new ShineEngine.UIObject();
			puzzle_end_effect.name = "puzzle_end_effect";
			puzzle_end_effect.init(info[19].obj);
			this.registChild(puzzle_end_effect);
			slider_groupScore = new ShineEngine.UISlider();
			slider_groupScore.name = "slider_groupScore";
			slider_groupScore.init(info[20].obj);
			this.registChild(slider_groupScore);
			// btnGiftShow, debrisExchangeShopBtn, reward_process and btnActivityShop are project
			// element types like Node_time, and their init receives the exported object in the
			// same way the engine widgets do.
			btnGiftShow = new UIElement_btnGiftShow();
			btnGiftShow.name = "btnGiftShow";
			btnGiftShow.init(info[21].obj);
			this.registChild(btnGiftShow);
			debrisExchangeShopBtn = new UIElement_debrisExchangeShopBtn();
			debrisExchangeShopBtn.name = "debrisExchangeShopBtn";
			debrisExchangeShopBtn.init(info[22].obj);
			this.registChild(debrisExchangeShopBtn);
			// Node_PuzzleGrand is wrapped as a UIButton, not a UIObject, even though its name
			// follows the Node_ style of Node_time.
			Node_PuzzleGrand = new ShineEngine.UIButton();
			Node_PuzzleGrand.name = "Node_PuzzleGrand";
			Node_PuzzleGrand.init(info[23].obj);
			this.registChild(Node_PuzzleGrand);
			score = new ShineEngine.UIText();
			score.name = "score";
			score.init(info[24].obj);
			this.registChild(score);
			progress_groupScore = new ShineEngine.UIObject();
			progress_groupScore.name = "progress_groupScore";
			progress_groupScore.init(info[25].obj);
			this.registChild(progress_groupScore);
			rightHelpBtn = new ShineEngine.UIButton();
			rightHelpBtn.name = "rightHelpBtn";
			rightHelpBtn.init(info[26].obj);
			this.registChild(rightHelpBtn);
			reward_process = new UIElement_puzzleScoreGift();
			reward_process.name = "reward_process";
			reward_process.init(info[27].obj);
			this.registChild(reward_process);
			puzzleMove = new ShineEngine.UIObject();
			puzzleMove.name = "puzzleMove";
			puzzleMove.init(info[28].obj);
			this.registChild(puzzleMove);
			gift_Text = new ShineEngine.UIText();
			gift_Text.name = "gift_Text";
			gift_Text.init(info[29].obj);
			this.registChild(gift_Text);
			gift = new ShineEngine.UIButton();
			gift.name = "gift";
			gift.init(info[30].obj);
			this.registChild(gift);
			giftImg = new ShineEngine.UIImage();
			giftImg.name = "giftImg";
			giftImg.init(info[31].obj);
			this.registChild(giftImg);
			giftFinishImg = new ShineEngine.UIImage();
			giftFinishImg.name = "giftFinishImg";
			giftFinishImg.init(info[32].obj);
			this.registChild(giftFinishImg);
			bgMask = new ShineEngine.UIImage();
			bgMask.name = "bgMask";
			bgMask.init(info[33].obj);
			this.registChild(bgMask);
			puzzleCenter = new ShineEngine.UIObject();
			puzzleCenter.name = "puzzleCenter";
			puzzleCenter.init(info[34].obj);
			this.registChild(puzzleCenter);
			moveItem = new ShineEngine.UIObject();
			moveItem.name = "moveItem";
			moveItem.init(info[35].obj);
			this.registChild(moveItem);
			movePuzzle = new ShineEngine.UIObject();
			movePuzzle.name = "movePuzzle";
			movePuzzle.init(info[36].obj);
			this.registChild(movePuzzle);
			finishMask = new ShineEngine.UIImage();
			finishMask.name = "finishMask";
			finishMask.init(info[37].obj);
			this.registChild(finishMask);
			flyMask = new ShineEngine.UIImage();
			flyMask.name = "flyMask";
			flyMask.init(info[38].obj);
			this.registChild(flyMask);
			// The last binding reads info[39], which fixes the minimum exports length for this
			// panel at 40. A shorter array throws IndexOutOfRangeException partway through, after
			// the earlier fields have already been bound and registered.
			btnActivityShop = new UIElement_btnActivityShop();
			btnActivityShop.name = "btnActivityShop";
			btnActivityShop.init(info[39].obj);
			this.registChild(btnActivityShop);
		}
	}
}
