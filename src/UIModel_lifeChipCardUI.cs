/*
 * Binds fifteen exported objects of the root's UIElementComponent, indices 0 to 14, to typed
 * fields in declaration order. Each is created, named after its field, initialised on its exported
 * object and then registered as a child. Compared with the achievement card model, it adds a
 * slider, progress text and reward widgets after Text_theme, so every later field sits at a higher
 * index.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_lifeChipCardUI:UIModel
{
	public UIButton button_close;
	public UIImageLoader Image_theme;
	public UIText Text_theme;
	public UISlider slider_progress;
	public UIText Text_progress;
	public UIText Text_reward;
	public UIImageLoader Image_reward;
	public UIText Text_reward_num;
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
		 // The export list must hold at least 15 entries; the final read is videoComponent at
		 // index 14.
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
		 // slider_progress at export 3 pushes the card navigation fields down. For example,
		 // scroll_card_left is export 8 here but export 3 in the achievement card model, so
		 // indices cannot be copied between the two models.
		 slider_progress = new UISlider();
		 slider_progress.name = "slider_progress";
		 slider_progress.init(infos[3].obj);
		 registChild(slider_progress);
		 Text_progress = new UIText();
		 Text_progress.name = "Text_progress";
		 Text_progress.init(infos[4].obj);
		 registChild(Text_progress);
		 Text_reward = new UIText();
		 Text_reward.name = "Text_reward";
		 Text_reward.init(infos[5].obj);
		 registChild(Text_reward);
		 Image_reward = new UIImageLoader();
		 Image_reward.name = "Image_reward";
		 Image_reward.init(infos[6].obj);
		 registChild(Image_reward);
		 Text_reward_num = new UIText();
		 Text_reward_num.name = "Text_reward_num";
		 Text_reward_num.init(infos[7].obj);
		 registChild(Text_reward_num);
		 scroll_card_left = new UIObject();
		 scroll_card_left.name = "scroll_card_left";
		 scroll_card_left.init(infos[8].obj);
		 registChild(scroll_card_left);
		 scroll_card_right = new UIObject();
		 scroll_card_right.name = "scroll_card_right";
		 scroll_card_right.init(infos[9].obj);
		 registChild(scroll_card_right);
		 Button_left = new UIButton();
		 Button_left.name = "Button_left";
		 Button_left.init(infos[10].obj);
		 registChild(Button_left);
		 Button_right = new UIButton();
		 Button_right.name = "Button_right";
		 Button_right.init(infos[11].obj);
		 registChild(Button_right);
		 Text_page = new UIText();
		 Text_page.name = "Text_page";
		 Text_page.init(infos[12].obj);
		 registChild(Text_page);
		 Button_watch = new UIButton();
		 Button_watch.name = "Button_watch";
		 Button_watch.init(infos[13].obj);
		 registChild(Button_watch);
		 videoComponent = new UIElement_videoComponent();
		 videoComponent.name = "videoComponent";
		 videoComponent.init(infos[14].obj);
		 registChild(videoComponent);
	}
}
