/*
 * Binds the activity portal screen model, wrapping exports 0 through 4. These are a title text, a
 * content text, a confirm button, a poster image and a nested UIElement_node_time element. Each
 * child is named, initialised on its exported object and passed to registChild.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 活动入口界面;
/// </summary>
public class UIModel_activityAddCardNumPortalUI:UIModel
{
	public UIText Text_title;
	public UIText Text_content;
	public UIButton Button_confirm;
	public UIImage Image_poster;

	public UIElement_node_time node_time;

	public override void init(GameObject obj)
	{
		base.init(obj);

		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(exports[0].obj);
		registChild(Text_title);
		
		Text_content=new UIText();
		Text_content.name="Text_content";
		Text_content.init(exports[1].obj);
		registChild(Text_content);
		
		Button_confirm=new UIButton();
		Button_confirm.name="Button_confirm";
		Button_confirm.init(exports[2].obj);
		registChild(Button_confirm);
		
		Image_poster=new UIImage();
		Image_poster.name="Image_poster";
		Image_poster.init(exports[3].obj);
		registChild(Image_poster);
		
		// The nested element at index 4 is constructed, named, initialised and registered like the
		// plain wrappers.
		node_time=new UIElement_node_time();
		node_time.name="node_time";
		node_time.init(exports[4].obj);
		registChild(node_time);
	}
}
