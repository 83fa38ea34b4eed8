/*
 * Binds six exported prefab nodes, in index order 0 to 5, to a close button, a scroll view of
 * UIElement_historyEmailItem, two images, a second close button and a plain object, naming,
 * initialising and registering each one as a child of this model.
 */
using ShineEngine;
using UnityEngine;

public class UIModel_historyEmailUI : UIModel
{
	public UIButton Button_close;
	public UISScrollView<UIElement_historyEmailItem> content;
	public UIImage imagePanel;
	public UIButton Button_panel_close;
	public UIImage image_show;
	public UIObject loadingRoot;

	public override void init(GameObject obj)
	{
		base.init(obj);
		ElementInfo[] exports = obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close = new UIButton();
		Button_close.name = "Button_close";
		Button_close.init(exports[0].obj);
		base.registChild(Button_close);
		content = new UISScrollView<UIElement_historyEmailItem>();
		// The factory is set before init and yields a new UIElement_historyEmailItem on each call.
		content.setCreateFunc((() => { return new UIElement_historyEmailItem(); }));
		content.name = "content";
		content.init(exports[1].obj);
		base.registChild(content);
		imagePanel = new UIImage();
		imagePanel.name = "imagePanel";
		imagePanel.init(exports[2].obj);
		base.registChild(imagePanel);
		Button_panel_close = new UIButton();
		Button_panel_close.name = "Button_panel_close";
		Button_panel_close.init(exports[3].obj);
		base.registChild(Button_panel_close);
		image_show = new UIImage();
		image_show.name = "image_show";
		image_show.init(exports[4].obj);
		base.registChild(image_show);
		loadingRoot = new UIObject();
		loadingRoot.name = "loadingRoot";
		loadingRoot.init(exports[5].obj);
		base.registChild(loadingRoot);
	}
}
