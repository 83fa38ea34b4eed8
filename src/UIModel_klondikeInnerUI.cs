/// <summary>
/// Binds the exported objects of a large prefab to typed wrapper fields. After base.init, init
/// fetches the exports array from the UIElementComponent on the object's transform. It then walks
/// indices 0 to 62 in one fixed order, creating, naming, initializing and registering each child.
/// The groups covered are the close/score/info header, the quit panel, the table areas, hint and
/// pointer animations, four prop items, the buy panel and the score, bet, no-move and resource
/// widgets. The only contract between fields and objects is the position in the exports array, so
/// the prefab's export order and this method must change together.
/// </summary>
public class UIModel_klondikeInnerUI:ShineEngine.UIModel
{
	/// <summary>
	/// Slots 0 to 7 cover the header and info panel: close button, score button and text, info
	/// button, info object, the info scroll view, and its left and right buttons.
	/// </summary>
	public ShineEngine.UIButton Button_close;
	
	public ShineEngine.UIButton Image_score;
	
	public ShineEngine.UIText Text_score;
	
	public ShineEngine.UIButton Button_info;
	
	public ShineEngine.UIObject info;
	
	/// <summary>
	/// Its items are UIElement_klondikeInfoItem instances, produced by the factory set in init
	/// before the view's own init runs.
	/// </summary>
	public ShineEngine.UISScrollView<UIElement_klondikeInfoItem> Scroll_info;
	
	public ShineEngine.UIButton Button_info_left;
	
	public ShineEngine.UIButton Button_info_right;
	
	/// <summary>
	/// Slots 8 to 15 cover the quit group: the quit object, its close button, title text, four
	/// UIElement_klondikeQuitItem entries at 11 to 14, and the quit button at 15.
	/// </summary>
	public ShineEngine.UIObject quit;
	
	public ShineEngine.UIButton Button_quit_close;
	
	public ShineEngine.UIText Text_title;
	
	public UIElement_klondikeQuitItem klondikeItem;
	
	public UIElement_klondikeQuitItem klondikeItem1;
	
	public UIElement_klondikeQuitItem klondikeItem2;
	
	public UIElement_klondikeQuitItem klondikeItem3;
	
	public ShineEngine.UIButton Button_quit_quit;
	
	/// <summary>
	/// Slots 16 to 20 are plain UIObject wrappers for table, stock, waste, foundation and tableau,
	/// in that order.
	/// </summary>
	public ShineEngine.UIObject table;
	
	public ShineEngine.UIObject stock;
	
	public ShineEngine.UIObject waste;
	
	public ShineEngine.UIObject foundation;
	
	public ShineEngine.UIObject tableau;
	
	/// <summary>
	/// Slots 21 to 26 mix two types. Spine_hint, Spine_hint2, Spine_hint4 and Spine_pointer are
	/// UISkeletonGraphic, while Spine_auto and Spine_hint3 are plain UIObject, so only the first
	/// four carry the skeleton wrapper.
	/// </summary>
	public ShineEngine.UISkeletonGraphic Spine_hint;
	
	public ShineEngine.UISkeletonGraphic Spine_hint2;
	
	public ShineEngine.UIObject Spine_auto;
	
	public ShineEngine.UIObject Spine_hint3;
	
	public ShineEngine.UISkeletonGraphic Spine_hint4;
	
	public ShineEngine.UISkeletonGraphic Spine_pointer;
	
	/// <summary>
	/// Slots 27 to 30 hold four UIElement_klondikePropItem children, in the order magic, shuffle,
	/// help, back.
	/// </summary>
	public UIElement_klondikePropItem Button_magic;
	
	public UIElement_klondikePropItem Button_shuffle;
	
	public UIElement_klondikePropItem Button_help;
	
	public UIElement_klondikePropItem Button_back;
	
	/// <summary>
	/// Slots 31 to 53 form the buy panel. Its close button, the buy object and the gold group come
	/// first, then the title, the word text and a main image loader. Three rows follow, each with
	/// an image loader, a count text, a button and a label: gold at 40 to 45 with two extra images,
	/// ad at 46 to 49 and use at 50 to 53.
	/// </summary>
	public ShineEngine.UIButton Button_buy_close;
	
	public ShineEngine.UIObject buy;
	
	public ShineEngine.UIObject gold;
	
	public ShineEngine.UIImage Image_gold_gold;
	
	public ShineEngine.UIImage Image_gold_star;
	
	public ShineEngine.UIText Text_gold;
	
	public ShineEngine.UIText Text_buy_title;
	
	public ShineEngine.UIText Text_buy_word;
	
	public ShineEngine.UIImageLoader Image_buy;
	
	public ShineEngine.UIImageLoader Image_buy_gold;
	
	public ShineEngine.UIText Text_buy_gold_num;
	
	public ShineEngine.UIButton Button_buy_gold;
	
	public ShineEngine.UIText Text_buy_gold;
	
	public ShineEngine.UIImage Image_button_gold;
	
	public ShineEngine.UIImage Image_button_star;
	
	public ShineEngine.UIImageLoader Image_buy_ad;
	
	public ShineEngine.UIText Text_buy_ad_num;
	
	public ShineEngine.UIButton Button_buy_ad;
	
	public ShineEngine.UIText Text_buy_ad;
	
	public ShineEngine.UIImageLoader Image_buy_use;
	
	public ShineEngine.UIText Text_buy_use_num;
	
	public ShineEngine.UIButton Button_buy_use;
	
	public ShineEngine.UIText Text_buy_use;
	
	/// <summary>
	/// Slots 54 to 62 hold the score extra object and its text, the buy_gold and buy_ad containers,
	/// and the bet loader and text. Then come the no-move image and text, and the resource column
	/// last.
	/// </summary>
	public ShineEngine.UIObject scoreExtra;
	
	/// <summary>
	/// A separate field from the Text_extra of UIModel_klondikeAwesomeUI; each model fills its own
	/// from its own exports.
	/// </summary>
	public ShineEngine.UIText Text_extra;
	
	public ShineEngine.UIObject buy_gold;
	
	public ShineEngine.UIObject buy_ad;
	
	/// <summary>
	/// Declared as a UIImageLoader, so slot 58 gets the image loader wrapper, not a button.
	/// </summary>
	public ShineEngine.UIImageLoader Button_bet;
	
	public ShineEngine.UIText Text_bet;
	
	public ShineEngine.UIImage Image_noMove;
	
	public ShineEngine.UIText Text_noMove;
	
	public UIElement_commonResourceColumn commonResourceColumn;
	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);
		// GetComponent returns null if the component is missing, so .exports then throws. The
		// array must hold at least 63 entries for the reads up to index 62 to succeed.
		ShineEngine.ElementInfo[] exportInfos=((UnityEngine.Component)obj.transform).GetComponent<ShineEngine.UIElementComponent>().exports;
		// Each block follows the same order: construct, set name, init with the slot's object,
		// then registChild. Moving a block without changing its index keeps the binding, while
		// changing an index rebinds the field.
		Button_close=new ShineEngine.UIButton();
		Button_close.name="Button_close";
		Button_close.init(exportInfos[0].obj);
		registChild(Button_close);
		// Slot 1 is wrapped as a UIButton, as the field type requires.
		Image_score=new ShineEngine.UIButton();
		Image_score.name="Image_score";
		Image_score.init(exportInfos[1].obj);
		registChild(Image_score);
		Text_score=new ShineEngine.UIText();
		Text_score.name="Text_score";
		Text_score.init(exportInfos[2].obj);
		registChild(Text_score);
		Button_info=new ShineEngine.UIButton();
		Button_info.name="Button_info";
		Button_info.init(exportInfos[3].obj);
		registChild(Button_info);
		info=new ShineEngine.UIObject();
		info.name="info";
		info.init(exportInfos[4].obj);
		registChild(info);
		Scroll_info=new ShineEngine.UISScrollView<UIElement_klondikeInfoItem>();
		// The factory is installed before Scroll_info.init, so it is already in place when init
		// runs. Each call returns a new UIElement_klondikeInfoItem.
		Scroll_info.setCreateFunc(()=>
		{
			return new UIElement_klondikeInfoItem();
		});
		Scroll_info.name="Scroll_info";
		Scroll_info.init(exportInfos[5].obj);
		registChild(Scroll_info);
		Button_info_left=new ShineEngine.UIButton();
		Button_info_left.name="Button_info_left";
		Button_info_left.init(exportInfos[6].obj);
		registChild(Button_info_left);
		Button_info_right=new ShineEngine.UIButton();
		Button_info_right.name="Button_info_right";
		Button_info_right.init(exportInfos[7].obj);
		registChild(Button_info_right);
		quit=new ShineEngine.UIObject();
		quit.name="quit";
		quit.init(exportInfos[8].obj);
		registChild(quit);
		Button_quit_close=new ShineEngine.UIButton();
		Button_quit_close.name="Button_quit_close";
		Button_quit_close.init(exportInfos[9].obj);
		registChild(Button_quit_close);
		Text_title=new ShineEngine.UIText();
		Text_title.name="Text_title";
		Text_title.init(exportInfos[10].obj);
		registChild(Text_title);
		// The four quit items use consecutive slots 11 to 14. Inserting a fifth here would shift
		// every later index by one.
		klondikeItem=new UIElement_klondikeQuitItem();
		klondikeItem.name="klondikeItem";
		klondikeItem.init(exportInfos[11].obj);
		registChild(klondikeItem);
		klondikeItem1=new UIElement_klondikeQuitItem();
		klondikeItem1.name="klondikeItem1";
		klondikeItem1.init(exportInfos[12].obj);
		registChild(klondikeItem1);
		klondikeItem2=new UIElement_klondikeQuitItem();
		klondikeItem2.name="klondikeItem2";
		klondikeItem2.init(exportInfos[13].obj);
		registChild(klondikeItem2);
		klondikeItem3=new UIElement_klondikeQuitItem();
		klondikeItem3.name="klondikeItem3";
		klondikeItem3.init(exportInfos[14].obj);
		registChild(klondikeItem3);
		Button_quit_quit=new ShineEngine.UIButton();
		Button_quit_quit.name="Button_quit_quit";
		Button_quit_quit.init(exportInfos[15].obj);
		registChild(Button_quit_quit);
		table=new ShineEngine.UIObject();
		table.name="table";
		table.init(exportInfos[16].obj);
		registChild(table);
		stock=new ShineEngine.UIObject();
		stock.name="stock";
		stock.init(exportInfos[17].obj);
		registChild(stock);
		waste=new ShineEngine.UIObject();
		waste.name="waste";
		waste.init(exportInfos[18].obj);
		registChild(waste);
		foundation=new ShineEngine.UIObject();
		foundation.name="foundation";
		foundation.init(exportInfos[19].obj);
		registChild(foundation);
		tableau=new ShineEngine.UIObject();
		tableau.name="tableau";
		tableau.init(exportInfos[20].obj);
		registChild(tableau);
		// Spine_hint and Spine_hint2 at 21 and 22 are skeleton graphics. The next two slots switch
		// to plain UIObject before the type returns to UISkeletonGraphic at 25.
		Spine_hint=new ShineEngine.UISkeletonGraphic();
		Spine_hint.name="Spine_hint";
		Spine_hint.init(exportInfos[21].obj);
		registChild(Spine_hint);
		Spine_hint2=new ShineEngine.UISkeletonGraphic();
		Spine_hint2.name="Spine_hint2";
		Spine_hint2.init(exportInfos[22].obj);
		registChild(Spine_hint2);
		Spine_auto=new ShineEngine.UIObject();
		Spine_auto.name="Spine_auto";
		Spine_auto.init(exportInfos[23].obj);
		registChild(Spine_auto);
		Spine_hint3=new ShineEngine.UIObject();
		Spine_hint3.name="Spine_hint3";
		Spine_hint3.init(exportInfos[24].obj);
		registChild(Spine_hint3);
		Spine_hint4=new ShineEngine.UISkeletonGraphic();
		Spine_hint4.name="Spine_hint4";
		Spine_hint4.init(exportInfos[25].obj);
		registChild(Spine_hint4);
		Spine_pointer=new ShineEngine.UISkeletonGraphic();
		Spine_pointer.name="Spine_pointer";
		Spine_pointer.init(exportInfos[26].obj);
		registChild(Spine_pointer);
		// Prop items are custom elements and run their own init on the exported object, like the
		// battle pass shop elements in the other model.
		Button_magic=new UIElement_klondikePropItem();
		Button_magic.name="Button_magic";
		Button_magic.init(exportInfos[27].obj);
		registChild(Button_magic);
		Button_shuffle=new UIElement_klondikePropItem();
		Button_shuffle.name="Button_shuffle";
		Button_shuffle.init(exportInfos[28].obj);
		registChild(Button_shuffle);
		Button_help=new UIElement_klondikePropItem();
		Button_help.name="Button_help";
		Button_help.init(exportInfos[29].obj);
		registChild(Button_help);
		Button_back=new UIElement_klondikePropItem();
		Button_back.name="Button_back";
		Button_back.init(exportInfos[30].obj);
		registChild(Button_back);
		Button_buy_close=new ShineEngine.UIButton();
		Button_buy_close.name="Button_buy_close";
		Button_buy_close.init(exportInfos[31].obj);
		registChild(Button_buy_close);
		buy=new ShineEngine.UIObject();
		buy.name="buy";
		buy.init(exportInfos[32].obj);
		registChild(buy);
		gold=new ShineEngine.UIObject();
		gold.name="gold";
		gold.init(exportInfos[33].obj);
		registChild(gold);
		Image_gold_gold=new ShineEngine.UIImage();
		Image_gold_gold.name="Image_gold_gold";
		Image_gold_gold.init(exportInfos[34].obj);
		registChild(Image_gold_gold);
		Image_gold_star=new ShineEngine.UIImage();
		Image_gold_star.name="Image_gold_star";
		Image_gold_star.init(exportInfos[35].obj);
		registChild(Image_gold_star);
		Text_gold=new ShineEngine.UIText();
		Text_gold.name="Text_gold";
		Text_gold.init(exportInfos[36].obj);
		registChild(Text_gold);
		Text_buy_title=new ShineEngine.UIText();
		Text_buy_title.name="Text_buy_title";
		Text_buy_title.init(exportInfos[37].obj);
		registChild(Text_buy_title);
		Text_buy_word=new ShineEngine.UIText();
		Text_buy_word.name="Text_buy_word";
		Text_buy_word.init(exportInfos[38].obj);
		registChild(Text_buy_word);
		Image_buy=new ShineEngine.UIImageLoader();
		Image_buy.name="Image_buy";
		Image_buy.init(exportInfos[39].obj);
		registChild(Image_buy);
		Image_buy_gold=new ShineEngine.UIImageLoader();
		Image_buy_gold.name="Image_buy_gold";
		Image_buy_gold.init(exportInfos[40].obj);
		registChild(Image_buy_gold);
		Text_buy_gold_num=new ShineEngine.UIText();
		Text_buy_gold_num.name="Text_buy_gold_num";
		Text_buy_gold_num.init(exportInfos[41].obj);
		registChild(Text_buy_gold_num);
		// Within each buy row the order is loader, count, button, label. For example the gold row
		// is 40, 41, 42, 43, with its button images following at 44 and 45.
		Button_buy_gold=new ShineEngine.UIButton();
		Button_buy_gold.name="Button_buy_gold";
		Button_buy_gold.init(exportInfos[42].obj);
		registChild(Button_buy_gold);
		Text_buy_gold=new ShineEngine.UIText();
		Text_buy_gold.name="Text_buy_gold";
		Text_buy_gold.init(exportInfos[43].obj);
		registChild(Text_buy_gold);
		Image_button_gold=new ShineEngine.UIImage();
		Image_button_gold.name="Image_button_gold";
		Image_button_gold.init(exportInfos[44].obj);
		registChild(Image_button_gold);
		Image_button_star=new ShineEngine.UIImage();
		Image_button_star.name="Image_button_star";
		Image_button_star.init(exportInfos[45].obj);
		registChild(Image_button_star);
		// The ad row starts at 46, right after the gold row's two images, and has no extra images.
		Image_buy_ad=new ShineEngine.UIImageLoader();
		Image_buy_ad.name="Image_buy_ad";
		Image_buy_ad.init(exportInfos[46].obj);
		registChild(Image_buy_ad);
		Text_buy_ad_num=new ShineEngine.UIText();
		Text_buy_ad_num.name="Text_buy_ad_num";
		Text_buy_ad_num.init(exportInfos[47].obj);
		registChild(Text_buy_ad_num);
		Button_buy_ad=new ShineEngine.UIButton();
		Button_buy_ad.name="Button_buy_ad";
		Button_buy_ad.init(exportInfos[48].obj);
		registChild(Button_buy_ad);
		Text_buy_ad=new ShineEngine.UIText();
		Text_buy_ad.name="Text_buy_ad";
		Text_buy_ad.init(exportInfos[49].obj);
		registChild(Text_buy_ad);
		// The use row ends at 53, the last slot of the buy panel.
		Image_buy_use=new ShineEngine.UIImageLoader();
		Image_buy_use.name="Image_buy_use";
		Image_buy_use.init(exportInfos[50].obj);
		registChild(Image_buy_use);
		Text_buy_use_num=new ShineEngine.UIText();
		Text_buy_use_num.name="Text_buy_use_num";
		Text_buy_use_num.init(exportInfos[51].obj);
		registChild(Text_buy_use_num);
		Button_buy_use=new ShineEngine.UIButton();
		Button_buy_use.name="Button_buy_use";
		Button_buy_use.init(exportInfos[52].obj);
		registChild(Button_buy_use);
		Text_buy_use=new ShineEngine.UIText();
		Text_buy_use.name="Text_buy_use";
		Text_buy_use.init(exportInfos[53].obj);
		registChild(Text_buy_use);
		scoreExtra=new ShineEngine.UIObject();
		scoreExtra.name="scoreExtra";
		scoreExtra.init(exportInfos[54].obj);
		registChild(scoreExtra);
		Text_extra=new ShineEngine.UIText();
		Text_extra.name="Text_extra";
		Text_extra.init(exportInfos[55].obj);
		registChild(Text_extra);
		buy_gold=new ShineEngine.UIObject();
		buy_gold.name="buy_gold";
		buy_gold.init(exportInfos[56].obj);
		registChild(buy_gold);
		buy_ad=new ShineEngine.UIObject();
		buy_ad.name="buy_ad";
		buy_ad.init(exportInfos[57].obj);
		registChild(buy_ad);
		// Slot 58 goes into a UIImageLoader, matching the field's declared type.
		Button_bet=new ShineEngine.UIImageLoader();
		Button_bet.name="Button_bet";
		Button_bet.init(exportInfos[58].obj);
		registChild(Button_bet);
		Text_bet=new ShineEngine.UIText();
		Text_bet.name="Text_bet";
		Text_bet.init(exportInfos[59].obj);
		registChild(Text_bet);
		Image_noMove=new ShineEngine.UIImage();
		Image_noMove.name="Image_noMove";
		Image_noMove.init(exportInfos[60].obj);
		registChild(Image_noMove);
		Text_noMove=new ShineEngine.UIText();
		Text_noMove.name="Text_noMove";
		Text_noMove.init(exportInfos[61].obj);
		registChild(Text_noMove);
		// commonResourceColumn takes the final slot, 62. Any export entries beyond it are not read
		// by this method.
		commonResourceColumn=new UIElement_commonResourceColumn();
		commonResourceColumn.name="commonResourceColumn";
		commonResourceColumn.init(exportInfos[62].obj);
		registChild(commonResourceColumn);
	}
}
