/*
 * Binds thirty exported objects of a level-entry prefab to typed fields, using indices 0 through
 * 29. Most fields become engine wrappers (buttons, texts, images, image loaders, skeleton graphics
 * and plain objects). point and klondikeScoreGift are project element classes that are initialised
 * the same way. init calls base.init first, then reads the exports array once and walks it in
 * order. Every field follows the same create, name, init and register sequence, so adding a slot
 * means appending one more block with the next index and matching the prefab's export list.
 */
using UnityEngine;

public class UIModel_subGameEnterLevelUI : ShineEngine.UIModel
{
	public ShineEngine.UIButton Button_close;
	public ShineEngine.UIButton Button_help;
	public ShineEngine.UIText Text_title;
	public ShineEngine.UIButton Button_join;
	public ShineEngine.UIObject player;
	public ShineEngine.UIObject content;
	public ShineEngine.UIObject sack;
	public ShineEngine.UIObject Effect_sack;
	public ShineEngine.UISkeletonGraphic Spine_sack;
	public ShineEngine.UIText Text_sack;
	public ShineEngine.UIImageLoader Image_bg;
	public ShineEngine.UIImageLoader Image_player;
	public UIElement_subGameNodePointView point;
	public ShineEngine.UIText Text;
	public ShineEngine.UISkeletonGraphic Spine_door;
	public ShineEngine.UIImage Image_collect;
	public ShineEngine.UIText Text_collect;
	public ShineEngine.UIObject collectRoot;
	public ShineEngine.UIObject doorEffect;
	public ShineEngine.UIImage Img_progress;
	public UIElement_klondikeScoreGift klondikeScoreGift;
	public ShineEngine.UIText Text_Integral;
	public ShineEngine.UIObject giftRoot;
	public ShineEngine.UIObject Effect_score_keep;
	public ShineEngine.UIObject Effect_score_up;
	public ShineEngine.UIObject slider_groupScore;
	public ShineEngine.UIObject stageRoot;
	public ShineEngine.UIText Text_levelLock;
	public ShineEngine.UIText Text_levelEnd;
	public ShineEngine.UIObject Node_collect;

	public override void init(GameObject obj)
	{
		// This runs before any child is registered, so the base model is set up with obj before
		// registChild is called on it.
		base.init(obj);

		// The array is read by position only and must hold at least thirty entries. If it is
		// shorter, the first out-of-range read throws IndexOutOfRangeException, and the fields
		// before that index stay assigned.
		ShineEngine.ElementInfo[] exports = obj.transform.GetComponent<ShineEngine.UIElementComponent>().exports;

		Button_close = new ShineEngine.UIButton();
		// The name string matches the field name, but the exports index, not this string, decides
		// which object the wrapper binds to.
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		base.registChild(Button_close);

		Button_help = new ShineEngine.UIButton();
		Button_help.name = "Button_help";
		Button_help.init(exports[1].obj);
		base.registChild(Button_help);

		Text_title = new ShineEngine.UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[2].obj);
		base.registChild(Text_title);

		Button_join = new ShineEngine.UIButton();
		Button_join.name = "Button_join";
		Button_join.init(exports[3].obj);
		base.registChild(Button_join);

		player = new ShineEngine.UIObject();
		player.name = "player";
		player.init(exports[4].obj);
		base.registChild(player);

		content = new ShineEngine.UIObject();
		content.name = "content";
		content.init(exports[5].obj);
		base.registChild(content);

		sack = new ShineEngine.UIObject();
		sack.name = "sack";
		sack.init(exports[6].obj);
		base.registChild(sack);

		Effect_sack = new ShineEngine.UIObject();
		Effect_sack.name = "Effect_sack";
		Effect_sack.init(exports[7].obj);
		base.registChild(Effect_sack);

		Spine_sack = new ShineEngine.UISkeletonGraphic();
		Spine_sack.name = "Spine_sack";
		Spine_sack.init(exports[8].obj);
		base.registChild(Spine_sack);

		Text_sack = new ShineEngine.UIText();
		Text_sack.name = "Text_sack";
		Text_sack.init(exports[9].obj);
		base.registChild(Text_sack);

		// Image_bg and Image_player use UIImageLoader, whereas Image_collect and Img_progress at
		// slots 15 and 19 use UIImage.
		Image_bg = new ShineEngine.UIImageLoader();
		Image_bg.name = "Image_bg";
		Image_bg.init(exports[10].obj);
		base.registChild(Image_bg);

		Image_player = new ShineEngine.UIImageLoader();
		Image_player.name = "Image_player";
		Image_player.init(exports[11].obj);
		base.registChild(Image_player);

		// point is a UIElement_subGameNodePointView, a project element type rather than an engine
		// wrapper. It goes through the same name, init and registChild steps and takes slot 12.
		point = new UIElement_subGameNodePointView();
		point.name = "point";
		point.init(exports[12].obj);
		base.registChild(point);

		Text = new ShineEngine.UIText();
		Text.name = "Text";
		Text.init(exports[13].obj);
		base.registChild(Text);

		Spine_door = new ShineEngine.UISkeletonGraphic();
		Spine_door.name = "Spine_door";
		Spine_door.init(exports[14].obj);
		base.registChild(Spine_door);

		Image_collect = new ShineEngine.UIImage();
		Image_collect.name = "Image_collect";
		Image_collect.init(exports[15].obj);
		base.registChild(Image_collect);

		Text_collect = new ShineEngine.UIText();
		Text_collect.name = "Text_collect";
		Text_collect.init(exports[16].obj);
		base.registChild(Text_collect);

		collectRoot = new ShineEngine.UIObject();
		collectRoot.name = "collectRoot";
		collectRoot.init(exports[17].obj);
		base.registChild(collectRoot);

		doorEffect = new ShineEngine.UIObject();
		doorEffect.name = "doorEffect";
		doorEffect.init(exports[18].obj);
		base.registChild(doorEffect);

		Img_progress = new ShineEngine.UIImage();
		Img_progress.name = "Img_progress";
		Img_progress.init(exports[19].obj);
		base.registChild(Img_progress);

		// klondikeScoreGift takes slot 20 and, like point, is a project element class handled with
		// the same steps as the engine wrappers.
		klondikeScoreGift = new UIElement_klondikeScoreGift();
		klondikeScoreGift.name = "klondikeScoreGift";
		klondikeScoreGift.init(exports[20].obj);
		base.registChild(klondikeScoreGift);

		Text_Integral = new ShineEngine.UIText();
		Text_Integral.name = "Text_Integral";
		Text_Integral.init(exports[21].obj);
		base.registChild(Text_Integral);

		giftRoot = new ShineEngine.UIObject();
		giftRoot.name = "giftRoot";
		giftRoot.init(exports[22].obj);
		base.registChild(giftRoot);

		// The two score effects at slots 23 and 24 and slider_groupScore at slot 25 are typed as
		// plain UIObject wrappers, like the other effect and root nodes here.
		Effect_score_keep = new ShineEngine.UIObject();
		Effect_score_keep.name = "Effect_score_keep";
		Effect_score_keep.init(exports[23].obj);
		base.registChild(Effect_score_keep);

		Effect_score_up = new ShineEngine.UIObject();
		Effect_score_up.name = "Effect_score_up";
		Effect_score_up.init(exports[24].obj);
		base.registChild(Effect_score_up);

		slider_groupScore = new ShineEngine.UIObject();
		slider_groupScore.name = "slider_groupScore";
		slider_groupScore.init(exports[25].obj);
		base.registChild(slider_groupScore);

		stageRoot = new ShineEngine.UIObject();
		stageRoot.name = "stageRoot";
		stageRoot.init(exports[26].obj);
		base.registChild(stageRoot);

		Text_levelLock = new ShineEngine.UIText();
		Text_levelLock.name = "Text_levelLock";
		Text_levelLock.init(exports[27].obj);
		base.registChild(Text_levelLock);

		Text_levelEnd = new ShineEngine.UIText();
		Text_levelEnd.name = "Text_levelEnd";
		Text_levelEnd.init(exports[28].obj);
		base.registChild(Text_levelEnd);

		// Node_collect reads slot 29, the highest index used, which sets the minimum export count
		// at thirty.
		Node_collect = new ShineEngine.UIObject();
		Node_collect.name = "Node_collect";
		Node_collect.init(exports[29].obj);
		base.registChild(Node_collect);

	}
}
