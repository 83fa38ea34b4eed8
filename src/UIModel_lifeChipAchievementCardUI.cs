/*
 * Binds the ten exports of the root's UIElementComponent, indices 0 to 9, to typed fields in
 * declaration order. Each wrapper is created, named, initialised and registered in turn, so the
 * list needs at least ten entries in an order matching the fields.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_lifeChipAchievementCardUI:UIModel
{
	public UIButton button_close;
	public UIImageLoader Image_theme;
	public UIText Text_theme;
	public UIObject scroll_card_left;
	public UIObject scroll_card_right;
	public UIButton Button_left;
	public UIButton Button_right;
	public UIText Text_page;
	public UIButton Button_watch;
	public UIElement_videoComponent videoComponent;
	
	public override void init(GameObject obj)
	{
		 base.init(obj);
		 // A missing UIElementComponent makes this line throw through a null reference, and a
		 // shorter export list fails at the first index past its end.
		 ElementInfo[] infos=obj.transform.GetComponent<UIElementComponent>().exports;
		 button_close = new UIButton();
		 button_close.name = "button_close";
		 button_close.init(infos[0].obj);
		 registChild(button_close);
		 Image_theme = new UIImageLoader();
		 Image_theme.name = "Image_theme";
		 Image_theme.init(infos[1].obj);
		 registChild(Image_theme);
		 Text_theme = new UIText();
		 Text_theme.name = "Text_theme";
		 Text_theme.init(infos[2].obj);
		 registChild(Text_theme);
		 scroll_card_left = new UIObject();
		 scroll_card_left.name = "scroll_card_left";
		 scroll_card_left.init(infos[3].obj);
		 registChild(scroll_card_left);
		 scroll_card_right = new UIObject();
		 scroll_card_right.name = "scroll_card_right";
		 scroll_card_right.init(infos[4].obj);
		 registChild(scroll_card_right);
		 Button_left = new UIButton();
		 Button_left.name = "Button_left";
		 Button_left.init(infos[5].obj);
		 registChild(Button_left);
		 Button_right = new UIButton();
		 Button_right.name = "Button_right";
		 Button_right.init(infos[6].obj);
		 registChild(Button_right);
		 Text_page = new UIText();
		 Text_page.name = "Text_page";
		 Text_page.init(infos[7].obj);
		 registChild(Text_page);
		 Button_watch = new UIButton();
		 Button_watch.name = "Button_watch";
		 Button_watch.init(infos[8].obj);
		 registChild(Button_watch);
		 // videoComponent, a composite element, is the last binding and reads export 9.
		 videoComponent = new UIElement_videoComponent();
		 videoComponent.name = "videoComponent";
		 videoComponent.init(infos[9].obj);
		 registChild(videoComponent);
	}
}
