/*
 * Binds the about us screen model to its prefab. It derives from UIModel rather than UIElement but
 * uses the same binding pattern. init reads the root's exports and wraps indexes 0 through 7 in a
 * close button, three images and four texts. Each wrapper is named, initialised on its exported
 * object and registered with registChild.
 */
using UnityEngine;
using ShineEngine;

/// <summary>
/// 关于我们界面;
/// </summary>
public class UIModel_aboutUsUI:UIModel
{
	public UIButton Button_close;
	public UIImage about_scroll;
	public UIImage photo_scroll;
	public UIText photo_txt;
	public UIText about_title;
	public UIText about_name;
	public UIText about_content;
	public UIImage about_panel;

	public override void init(GameObject obj)
	{
		base.init(obj);

		// The screen has eight bound children, so exports needs at least eight entries in this
		// order; a shorter array throws IndexOutOfRangeException.
		ElementInfo[] exports=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(exports[0].obj);
		registChild(Button_close);
		
		about_scroll=new UIImage();
		about_scroll.name="about_scroll";
		about_scroll.init(exports[1].obj);
		registChild(about_scroll);
		
		photo_scroll=new UIImage();
		photo_scroll.name="photo_scroll";
		photo_scroll.init(exports[2].obj);
		registChild(photo_scroll);
		
		photo_txt=new UIText();
		photo_txt.name="photo_txt";
		photo_txt.init(exports[3].obj);
		registChild(photo_txt);
		
		about_title=new UIText();
		about_title.name="about_title";
		about_title.init(exports[4].obj);
		registChild(about_title);
		
		about_name=new UIText();
		about_name.name="about_name";
		about_name.init(exports[5].obj);
		registChild(about_name);
		
		about_content=new UIText();
		about_content.name="about_content";
		about_content.init(exports[6].obj);
		registChild(about_content);
		
		about_panel=new UIImage();
		about_panel.name="about_panel";
		about_panel.init(exports[7].obj);
		registChild(about_panel);
	}
}
