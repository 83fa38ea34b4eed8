/*
 * Binds the parts of a join screen's prefab to typed wrapper fields so that other code can reach
 * its buttons, texts, images, spine graphic and nested elements by field. The init override finds
 * the UIElementComponent on the root object and reads its exports array by fixed position, from
 * slot 0 for Button_close through slot 26 for Image_bg_out. Each wrapper is built, named,
 * initialised on its exported object and then registered as a child of this model. Every field
 * stays null until init has run.
 */
using Game;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;

public class UIModel_miniGameJoinUI : UIModel
{
	public ShineEngine.UIButton Button_close;

	public ShineEngine.UIButton Button_help;

	public UIElement_node_time node_time;

	public ShineEngine.UIText Text_title;

	public ShineEngine.UIButton Button_join;

	public ShineEngine.UIButton Button_gift;

	public ShineEngine.UIObject player;

	public ShineEngine.UIObject content;

	public ShineEngine.UIText Text_energyTime;

	public ShineEngine.UIImage Image_red;

	public ShineEngine.UIText Text_gfitTime;

	public ShineEngine.UIObject sack;

	public ShineEngine.UIObject Effect_sack;

	public ShineEngine.UISkeletonGraphic Spine_sack;

	public ShineEngine.UIText Text_sack;

	public ShineEngine.UIImageLoader Image_bg;

	public ShineEngine.UIImageLoader Image_player;

	public UIElement_threeClearNodePointView point;

	public UIElement_verticalRank2 verticalRank2;

	public ShineEngine.UIImageLoader Image_currencyIcon;

	public ShineEngine.UIText Text_cost;

	public ShineEngine.UIText Text;

	public ShineEngine.UIObject rechargeRoot;

	public ShineEngine.UIImage recharge;

	public UIElement_Button_grand2 Button_grand2;

	public ShineEngine.UIImage completed;

	public ShineEngine.UIImageLoader Image_bg_out;

	/// <summary>
	/// Position is the only link between a field and its exported object. Moving or inserting an
	/// entry in the prefab's exports list shifts every later field onto the wrong object, and this
	/// method reports no error when that happens.
	/// </summary>
	public override void init(GameObject obj)
	{
		// This call finishes before any child is registered, so every registChild below acts on a
		// model whose base init has already run.
		base.init(obj);
		// GetComponent returns null when the root has no UIElementComponent, and reading exports
		// then throws. The array must also hold at least 27 entries, because the highest index
		// read below is 26.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new ShineEngine.UIButton();
		Button_close.name = "Button_close";
		// This block takes slot 0, and each block after it takes the next slot in order.
		Button_close.init(exports[0].obj);
		// Every block ends with this registration, which runs after the wrapper's init so that the
		// child is bound before it is added.
		this.registChild(Button_close);

		Button_help = new ShineEngine.UIButton();
		Button_help.name = "Button_help";
		Button_help.init(exports[1].obj);
		this.registChild(Button_help);

		// node_time, point, verticalRank2 and Button_grand2 are composite UIElement types rather
		// than plain ShineEngine wrappers, but they are created, named, initialised and registered
		// in the same way.
		node_time = new UIElement_node_time();
		node_time.name = "node_time";
		node_time.init(exports[2].obj);
		this.registChild(node_time);

		Text_title = new ShineEngine.UIText();
		Text_title.name = "Text_title";
		Text_title.init(exports[3].obj);
		this.registChild(Text_title);

		Button_join = new ShineEngine.UIButton();
		Button_join.name = "Button_join";
		Button_join.init(exports[4].obj);
		this.registChild(Button_join);

		Button_gift = new ShineEngine.UIButton();
		Button_gift.name = "Button_gift";
		Button_gift.init(exports[5].obj);
		this.registChild(Button_gift);

		player = new ShineEngine.UIObject();
		player.name = "player";
		player.init(exports[6].obj);
		this.registChild(player);

		content = new ShineEngine.UIObject();
		content.name = "content";
		content.init(exports[7].obj);
		this.registChild(content);

		Text_energyTime = new ShineEngine.UIText();
		Text_energyTime.name = "Text_energyTime";
		Text_energyTime.init(exports[8].obj);
		this.registChild(Text_energyTime);

		Image_red = new ShineEngine.UIImage();
		Image_red.name = "Image_red";
		Image_red.init(exports[9].obj);
		this.registChild(Image_red);

		// As in every block, the name string is identical to the field name, including the
		// spelling Text_gfitTime.
		Text_gfitTime = new ShineEngine.UIText();
		Text_gfitTime.name = "Text_gfitTime";
		Text_gfitTime.init(exports[10].obj);
		this.registChild(Text_gfitTime);

		sack = new ShineEngine.UIObject();
		sack.name = "sack";
		sack.init(exports[11].obj);
		this.registChild(sack);

		Effect_sack = new ShineEngine.UIObject();
		Effect_sack.name = "Effect_sack";
		Effect_sack.init(exports[12].obj);
		this.registChild(Effect_sack);

		// Spine_sack uses the UISkeletonGraphic wrapper, and this method sets no animation on it.
		Spine_sack = new ShineEngine.UISkeletonGraphic();
		Spine_sack.name = "Spine_sack";
		Spine_sack.init(exports[13].obj);
		this.registChild(Spine_sack);

		Text_sack = new ShineEngine.UIText();
		Text_sack.name = "Text_sack";
		Text_sack.init(exports[14].obj);
		this.registChild(Text_sack);

		Image_bg = new ShineEngine.UIImageLoader();
		Image_bg.name = "Image_bg";
		Image_bg.init(exports[15].obj);
		this.registChild(Image_bg);

		Image_player = new ShineEngine.UIImageLoader();
		Image_player.name = "Image_player";
		Image_player.init(exports[16].obj);
		this.registChild(Image_player);

		point = new UIElement_threeClearNodePointView();
		point.name = "point";
		point.init(exports[17].obj);
		this.registChild(point);

		verticalRank2 = new UIElement_verticalRank2();
		verticalRank2.name = "verticalRank2";
		verticalRank2.init(exports[18].obj);
		this.registChild(verticalRank2);

		Image_currencyIcon = new ShineEngine.UIImageLoader();
		Image_currencyIcon.name = "Image_currencyIcon";
		Image_currencyIcon.init(exports[19].obj);
		this.registChild(Image_currencyIcon);

		Text_cost = new ShineEngine.UIText();
		Text_cost.name = "Text_cost";
		Text_cost.init(exports[20].obj);
		this.registChild(Text_cost);

		Text = new ShineEngine.UIText();
		Text.name = "Text";
		Text.init(exports[21].obj);
		this.registChild(Text);

		rechargeRoot = new ShineEngine.UIObject();
		rechargeRoot.name = "rechargeRoot";
		rechargeRoot.init(exports[22].obj);
		this.registChild(rechargeRoot);

		recharge = new ShineEngine.UIImage();
		recharge.name = "recharge";
		recharge.init(exports[23].obj);
		this.registChild(recharge);

		Button_grand2 = new UIElement_Button_grand2();
		Button_grand2.name = "Button_grand2";
		Button_grand2.init(exports[24].obj);
		this.registChild(Button_grand2);

		completed = new ShineEngine.UIImage();
		completed.name = "completed";
		completed.init(exports[25].obj);
		this.registChild(completed);

		// Image_bg_out takes slot 26, the last one read, so any exports beyond that index are
		// ignored by this model.
		Image_bg_out = new ShineEngine.UIImageLoader();
		Image_bg_out.name = "Image_bg_out";
		Image_bg_out.init(exports[26].obj);
		this.registChild(Image_bg_out);
	}
}
