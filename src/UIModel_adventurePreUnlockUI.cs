/*
 * Binds the pre-unlock screen of an adventure. After base setup, init wraps exports 0 to 4 of the
 * root's UIElementComponent as the close button, title text, background raw-image loader, unlock
 * text and go button, naming and registering each in that order.
 */
using UnityEngine;
using ShineEngine;


public class UIModel_adventurePreUnlockUI : UIModel
{
	public UIButton Button_close;
	public UIText Text_title;
	public UIRawImageLoader Image_bg;
	public UIText Text_unlock;
	public UIButton Button_go;
	
	public override void init(GameObject obj)
	{
		base.init(obj);
		var elements=obj.transform.GetComponent<UIElementComponent>().exports;
		Button_close=new UIButton();
		Button_close.name="Button_close";
		Button_close.init(elements[0].obj);
		registChild(Button_close);
		
		Text_title=new UIText();
		Text_title.name="Text_title";
		Text_title.init(elements[1].obj);
		registChild(Text_title);
		
		Image_bg=new UIRawImageLoader();
		Image_bg.name="Image_bg";
		Image_bg.init(elements[2].obj);
		registChild(Image_bg);
		
		Text_unlock=new UIText();
		Text_unlock.name="Text_unlock";
		Text_unlock.init(elements[3].obj);
		registChild(Text_unlock);
		
		Button_go=new UIButton();
		Button_go.name="Button_go";
		Button_go.init(elements[4].obj);
		registChild(Button_go);
	}
}
