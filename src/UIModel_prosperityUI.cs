/*
 * Binds eighteen exported elements, slots 0 to 17, to the wrappers of a screen with a bar, level
 * text, paging buttons, main and rank sections, and an lteUp group. Two of them are scroll views
 * whose item elements come from factories supplied in init; the rest are plain wrappers. Each
 * wrapper goes to registChild after its init, and every field stays null until init runs.
 */
using ShineEngine;

/// <summary>
/// 繁荣度
///</summary>
public class UIModel_prosperityUI:UIModel
{
	public UIButton Button_close;
	public UISScrollView<UIElement_prosperityItem> Prosperity_scroll;
	public UIImage Image_bar2;
	public UIText Text_bar;
	public UIButton Button_up;
	public UIText Text_level;
	public UIText Text_title;
	public UIButton Button_left;
	public UIButton Button_right;
	public UIObject Effect_bar;
	public UIObject main;
	public UIObject rank;
	public UIElement_prosperityRank self;
	public UISScrollView<UIElement_prosperityRank> Ranking_scroll;
	public UIObject lteUp;
	public UIObject Effect_lteUp;
	public UIText Text_lteUp;
	public UIImage Image_lteUp;

	public override void init(UnityEngine.GameObject obj)
	{
		base.init(obj);

		// Array position is the only link between a field and its GameObject. If the prefab's
		// exports at slots 4 and 5 were swapped, Button_up would wrap the level text's object and
		// Text_level the button's.
		ElementInfo[] es=obj.transform.GetComponent<UIElementComponent>().exports;

		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(es[0].obj);
		registChild(Button_close);

		Prosperity_scroll=new UISScrollView<UIElement_prosperityItem>();
		// The factory hands the scroll view a new UIElement_prosperityItem whenever it needs one.
		// It is set before init is called on the view.
		Prosperity_scroll.setCreateFunc(()=>new UIElement_prosperityItem());
		Prosperity_scroll.name="Prosperity_scroll";
		Prosperity_scroll.init(es[1].obj);
		registChild(Prosperity_scroll);

		Image_bar2=new UIImage();
		Image_bar2.name="Image_bar2";
		Image_bar2.init(es[2].obj);
		registChild(Image_bar2);

		Text_bar=new UIText();
		Text_bar.name="Text_bar";
		Text_bar.init(es[3].obj);
		registChild(Text_bar);

		Button_up=new UIButton();
		Button_up.name="Button_up";
		Button_up.init(es[4].obj);
		registChild(Button_up);

		Text_level=new UIText();
		Text_level.name="Text_level";
		Text_level.init(es[5].obj);
		registChild(Text_level);

		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(es[6].obj);
		registChild(Text_title);

		Button_left=new UIButton();
		Button_left.name="Button_left";
		Button_left.init(es[7].obj);
		registChild(Button_left);

		Button_right=new UIButton();
		Button_right.name="Button_right";
		Button_right.init(es[8].obj);
		registChild(Button_right);

		Effect_bar=new UIObject();
		Effect_bar.name="Effect_bar";
		Effect_bar.init(es[9].obj);
		registChild(Effect_bar);

		main=new UIObject();
		main.name="main";
		main.init(es[10].obj);
		registChild(main);

		rank=new UIObject();
		rank.name="rank";
		rank.init(es[11].obj);
		registChild(rank);

		// self has the same element type as the Ranking_scroll items, but it is bound straight to
		// export 12 rather than made by the scroll view's factory.
		self=new UIElement_prosperityRank();
		self.name="self";
		self.init(es[12].obj);
		registChild(self);

		Ranking_scroll=new UISScrollView<UIElement_prosperityRank>();
		Ranking_scroll.setCreateFunc(()=>new UIElement_prosperityRank());
		Ranking_scroll.name="Ranking_scroll";
		Ranking_scroll.init(es[13].obj);
		registChild(Ranking_scroll);

		lteUp=new UIObject();
		lteUp.name="lteUp";
		lteUp.init(es[14].obj);
		registChild(lteUp);

		Effect_lteUp=new UIObject();
		Effect_lteUp.name="Effect_lteUp";
		Effect_lteUp.init(es[15].obj);
		registChild(Effect_lteUp);

		Text_lteUp=new UIText();
		Text_lteUp.name="Text_lteUp";
		Text_lteUp.init(es[16].obj);
		registChild(Text_lteUp);

		Image_lteUp=new UIImage();
		Image_lteUp.name="Image_lteUp";
		Image_lteUp.init(es[17].obj);
		registChild(Image_lteUp);
	}
}
