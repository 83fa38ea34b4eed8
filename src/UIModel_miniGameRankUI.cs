/*
 * Binds a ranking screen's prefab exports to typed fields, including a scroll view of rank items
 * and a separate rank item named self. init reads the root's UIElementComponent exports by fixed
 * position, from 0 to 17. For each slot it builds the wrapper, names it, initialises it on the
 * exported object and registers it as a child. The scroll view differs from the other children
 * only in receiving an item factory before its own init.
 */
using Game;
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using Spine;
using Spine.Unity;

public class UIModel_miniGameRankUI : UIModel
{
	public ShineEngine.UIButton Button_close;

	public ShineEngine.UIButton Button_help;

	public ShineEngine.UISScrollView<UIElement_miniGameRankItem> ranking;

	public ShineEngine.UIText Image_title;

	public ShineEngine.UIObject top;

	public ShineEngine.UIObject bottom;

	public UIElement_miniGameRankItem self;

	public ShineEngine.UIObject mail;

	public ShineEngine.UIText mailText;

	public ShineEngine.UIObject empty;

	public ShineEngine.UIObject nor;

	public UIElement_node_time node_time2;

	public ShineEngine.UIText Text_empty;

	public ShineEngine.UIButton Button_join;

	public ShineEngine.UIImageLoader Image_currencyIcon;

	public ShineEngine.UIText Text;

	public ShineEngine.UIText Text_cost;

	public ShineEngine.UIImageLoader Image_tips;

	public override void init(GameObject obj)
	{
		base.init(obj);
		// Eighteen entries are needed here, because exports[17] is the highest index read.
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new ShineEngine.UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		this.registChild(Button_close);

		Button_help = new ShineEngine.UIButton();
		Button_help.name = "Button_help";
		Button_help.init(exports[1].obj);
		this.registChild(Button_help);

		// The factory is supplied before init, so it is already set when the scroll view
		// initialises on its exported object. Each call returns a new UIElement_miniGameRankItem
		// rather than a shared instance.
		ranking = new ShineEngine.UISScrollView<UIElement_miniGameRankItem>();
		ranking.setCreateFunc(() =>
		{
		  return new UIElement_miniGameRankItem();
		});
		ranking.name = "ranking";
		ranking.init(exports[2].obj);
		this.registChild(ranking);

		Image_title = new ShineEngine.UIText();
		Image_title.name = "Image_title";
		Image_title.init(exports[3].obj);
		this.registChild(Image_title);

		top = new ShineEngine.UIObject();
		top.name = "top";
		top.init(exports[4].obj);
		this.registChild(top);

		bottom = new ShineEngine.UIObject();
		bottom.name = "bottom";
		bottom.init(exports[5].obj);
		this.registChild(bottom);

		// self has the same type that the scroll view's factory creates. It is a separate instance
		// bound directly to exports[6], not one produced by the factory.
		self = new UIElement_miniGameRankItem();
		self.name = "self";
		self.init(exports[6].obj);
		this.registChild(self);

		mail = new ShineEngine.UIObject();
		mail.name = "mail";
		mail.init(exports[7].obj);
		this.registChild(mail);

		mailText = new ShineEngine.UIText();
		mailText.name = "mailText";
		mailText.init(exports[8].obj);
		this.registChild(mailText);

		empty = new ShineEngine.UIObject();
		empty.name = "empty";
		empty.init(exports[9].obj);
		this.registChild(empty);

		nor = new ShineEngine.UIObject();
		nor.name = "nor";
		nor.init(exports[10].obj);
		this.registChild(nor);

		// node_time2 has the same UIElement_node_time type that the other screens use for
		// node_time, and the 2 appears only in the field and name string.
		node_time2 = new UIElement_node_time();
		node_time2.name = "node_time2";
		node_time2.init(exports[11].obj);
		this.registChild(node_time2);

		Text_empty = new ShineEngine.UIText();
		Text_empty.name = "Text_empty";
		Text_empty.init(exports[12].obj);
		this.registChild(Text_empty);

		Button_join = new ShineEngine.UIButton();
		Button_join.name = "Button_join";
		Button_join.init(exports[13].obj);
		this.registChild(Button_join);

		Image_currencyIcon = new ShineEngine.UIImageLoader();
		Image_currencyIcon.name = "Image_currencyIcon";
		Image_currencyIcon.init(exports[14].obj);
		this.registChild(Image_currencyIcon);

		Text = new ShineEngine.UIText();
		Text.name = "Text";
		Text.init(exports[15].obj);
		this.registChild(Text);

		Text_cost = new ShineEngine.UIText();
		Text_cost.name = "Text_cost";
		Text_cost.init(exports[16].obj);
		this.registChild(Text_cost);

		Image_tips = new ShineEngine.UIImageLoader();
		Image_tips.name = "Image_tips";
		Image_tips.init(exports[17].obj);
		this.registChild(Image_tips);
	}
}
